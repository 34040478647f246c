// Stand-in for Acr.UserDialogs (not served here). The phone's dialogs are replaced by lines on the
// console: toasts and loading titles are printed, and a confirmation waits for its answer (Answer).
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs
{
    public enum ToastPosition { Top, Bottom }
    public enum MaskType { None, Clear, Black, Gradient }

    public class ToastConfig
    {
        public ToastConfig(string message) { Message = message; }

        public string Message { get; set; }
        public TimeSpan Duration { get; set; } = TimeSpan.FromSeconds(2.5);
        public ToastPosition Position { get; set; }
        public System.Drawing.Color? BackgroundColor { get; set; }

        public ToastConfig SetDuration(int millis)
        {
            Duration = TimeSpan.FromMilliseconds(millis);
            return this;
        }
    }

    public class ConfirmConfig
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public string OkText { get; set; } = "Ok";
        public string CancelText { get; set; } = "Cancel";
    }

    public interface IProgressDialog : IDisposable
    {
        string Title { get; set; }
        void Show();
        void Hide();
    }

    public interface IUserDialogs
    {
        IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null);
        IDisposable Toast(ToastConfig config);
        Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null);
    }

    public class UserDialogs : IUserDialogs
    {
        TaskCompletionSource<bool> pendingConfirm;

        public static IUserDialogs Instance { get; set; } = new UserDialogs();

        /// <summary>Where the dialogs are written.</summary>
        public static Action<string> Output { get; set; } = Console.WriteLine;

        /// <summary>The confirmation that waits for an answer, or null.</summary>
        public ConfirmConfig PendingConfirm { get; private set; }

        /// <summary>
        /// The onCancel, cancelText and maskType arguments are ignored here. The library's loading
        /// dialog shows a cancel button that calls onCancel.
        /// </summary>
        public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true, MaskType? maskType = null)
        {
            var dialog = new ProgressDialog { Title = title };
            if (show)
                dialog.Show();
            return dialog;
        }

        /// <summary>
        /// Only the message is used. Duration, Position and BackgroundColor change nothing here,
        /// and disposing the returned handle hides nothing. The library shows the toast for its
        /// Duration at its Position.
        /// </summary>
        public IDisposable Toast(ToastConfig config)
        {
            Output("[toast] " + config.Message);
            return new ProgressDialog();
        }

        /// <summary>
        /// The cancelToken argument is ignored, so the task ends only through Answer. The library
        /// closes the dialog when the token is cancelled.
        /// </summary>
        public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
        {
            PendingConfirm = config;
            pendingConfirm = new TaskCompletionSource<bool>();
            Output($"[confirm] {config.Title}: {config.Message} ({config.OkText} / {config.CancelText})");
            return pendingConfirm.Task;
        }

        /// <summary>The user's answer to the pending confirmation: true for OK.</summary>
        public void Answer(bool ok)
        {
            var pending = pendingConfirm;
            PendingConfirm = null;
            pendingConfirm = null;
            pending?.TrySetResult(ok);
        }

        class ProgressDialog : IProgressDialog
        {
            string title;

            public string Title
            {
                get => title;
                set { title = value; if (IsShowing && !string.IsNullOrEmpty(value)) Output("[loading] " + value); }
            }

            public bool IsShowing { get; private set; }

            public void Show()
            {
                IsShowing = true;
                Title = title;
            }

            public void Hide() => IsShowing = false;

            public void Dispose() => Hide();
        }
    }
}
