// Stand-in for the phone's Xamarin.Forms platform (Forms.Init of a device head): the platform services,
// system resources and alert answers that Forms needs to run the real App on this machine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CyroVel.Host
{
    public class FormsPlatform : IPlatformServices
    {
        /// <summary>Answers an alert (title, message) with accept (true) or cancel (false).</summary>
        public static Func<AlertArguments, bool> AlertAnswer = a => false;
        /// <summary>Picks a button of an action sheet.</summary>
        public static Func<ActionSheetArguments, string> ActionSheetAnswer = a => a.Cancel;

        public static void Init()
        {
            Device.PlatformServices = new FormsPlatform();
            Device.Info = new HostDeviceInfo();
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResources>();
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(FormsPlatform), Page.AlertSignalName, (page, a) => a.SetResult(AlertAnswer(a)));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(typeof(FormsPlatform), Page.ActionSheetSignalName, (page, a) => a.SetResult(ActionSheetAnswer(a)));
        }

        /// <summary>Marks the app's main page (and each new one) as shown on screen, as a device renderer does, so that its alerts are sent.</summary>
        public static void Attach(Application app)
        {
            void Enable() { if (app.MainPage != null) app.MainPage.IsPlatformEnabled = true; }
            app.PropertyChanged += (s, e) => { if (e.PropertyName == nameof(Application.MainPage)) Enable(); };
            Enable();
        }

        public bool IsInvokeRequired => false;
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        public string RuntimePlatform => "Linux";

        /// <summary>
        /// Runs the action at once on the calling thread, unlike a device platform, which queues it
        /// to the UI thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();
        public Ticker CreateTicker() => new HostTicker();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));
        public string GetMD5Hash(string input) => GetHash(input);
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch { NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Large => 20, _ => 14 };
        /// <summary>
        /// Every named colour gives Color.Default, where a device returns the system colour.
        /// </summary>
        public Color GetNamedColor(string name) => Color.Default;
        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => await new HttpClient().GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => new Store();
        public void OpenUriAction(Uri uri) => Console.WriteLine($"[browser] {uri}");
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
        }
        public void QuitApplication() { }
        /// <summary>
        /// Every native view measures 100 by 40 whatever its content or constraints, where a device
        /// measures the real control.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 40));

        /// <summary>The app's isolated storage (Forms keeps its image cache there), in a folder of the temp directory.</summary>
        class Store : IIsolatedStorageFile
        {
            static readonly string Root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "cyrovel-store")).FullName;
            static string Full(string path) => Path.Combine(Root, path);
            public Task CreateDirectoryAsync(string path) => Task.FromResult(Directory.CreateDirectory(Full(path)));
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTime(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }

        class HostTicker : Ticker
        {
            /// <summary>
            /// Both overrides do nothing, so the ticker never fires and Forms animations do not
            /// advance as they do on a device.
            /// </summary>
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }

        class HostDeviceInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(360, 640);
            public override double ScalingFactor => 3;
        }

        class SystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }
    }
}
