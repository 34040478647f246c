/*
 * Shared base for the app's view models. It raises PropertyChanged through SetProperty, holds the
 * IsBusy and Title values, shows bottom toasts built from a Toast model, makes random 15-character
 * strings and pops the navigation stack on back. Property setters in derived classes go through
 * SetProperty, so a notification fires only when the stored value really changes. Each instance
 * gets its own dataJson and respuestaWebApi objects, which ConsultaPageViewModel replaces with the
 * request payload and the web API reply.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using CyroVel.Services;
using Xamarin.Forms;
using Acr.UserDialogs;
using CyroVel.Models;

namespace CyroVel.ViewModels
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        public DataJson dataJson = new DataJson();
        public RespuestaWebApi respuestaWebApi = new RespuestaWebApi();

        /// <summary>
        /// Resolved from DependencyService on every read rather than cached in a field.
        /// </summary>
        public IDataStore<Item> DataStore => DependencyService.Get<IDataStore<Item>>();
        
        public void mensajeToast(Toast Resultado)
        {
            var toastConfig = new ToastConfig(Resultado.mensaje);
            toastConfig.SetDuration(Resultado.duracion);
            toastConfig.Position = ToastPosition.Bottom;
            toastConfig.BackgroundColor = Resultado.color;
            UserDialogs.Instance.Toast(toastConfig);
        }

        /// <summary>
        /// Draws bytes from a cryptographic generator and maps each one to one of the 62 letters
        /// and digits in chars.
        /// </summary>
        public string cadenaAleatoria()
        {
            const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
            var stringChars = new char[15];

            using (var random = RandomNumberGenerator.Create())
            {
                var buffer = new byte[1];
                // The counter advances only when a character is stored, so a rejected byte simply
                // draws again.
                for (int i = 0; i < stringChars.Length; )
                {
                    random.GetBytes(buffer);
                    // Bytes 248 to 255 are dropped because 248 is 4 × 62, so only the range 0 to
                    // 247 spreads evenly over the 62 characters. Keeping the rest would favour the
                    // first eight characters. A byte of 70 gives 70 % 62 = 8, which is 'I'.
                    if (buffer[0] >= 248)
                        continue;
                    stringChars[i++] = chars[buffer[0] % chars.Length];
                }
            }

            return new string(stringChars);
        }

        bool isBusy = false;
        public bool IsBusy
        {
            get { return isBusy; }
            set { SetProperty(ref isBusy, value); }
        }

        string title = string.Empty;
        public string Title
        {
            get { return title; }
            set { SetProperty(ref title, value); }
        }

        /// <summary>
        /// Returns false without notifying when the default equality comparer finds the value
        /// unchanged. Otherwise it stores the value, runs onChanged before raising PropertyChanged
        /// and returns true. propertyName defaults to the name of the calling property.
        /// </summary>
        protected bool SetProperty<T>(ref T backingStore, T value,
            [CallerMemberName]string propertyName = "",
            Action onChanged = null)
        {
            if (EqualityComparer<T>.Default.Equals(backingStore, value))
                return false;

            backingStore = value;
            onChanged?.Invoke();
            OnPropertyChanged(propertyName);
            return true;
        }

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
        {
            // Copying the event to a local makes the null check and the invocation use the same
            // delegate snapshot.
            var changed = PropertyChanged;
            if (changed == null)
                return;

            changed.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        private Command<object> backButtonCommand;

        /// <summary>
        /// Created lazily on first read and reused afterwards.
        /// </summary>
        public Command<object> BackButtonCommand =>
            backButtonCommand ?? (backButtonCommand = new Command<object>(BackButtonClicked));

        private void BackButtonClicked(object obj)
        {
            // On UWP a page is popped only when more than one is on the stack. On other platforms
            // one page is enough. The method returns without waiting for the pop to finish.
            if (Device.RuntimePlatform == Device.UWP && Application.Current.MainPage.Navigation.NavigationStack.Count > 1)
            {
                Application.Current.MainPage.Navigation.PopAsync();
            }
            else if (Device.RuntimePlatform != Device.UWP && Application.Current.MainPage.Navigation.NavigationStack.Count > 0)
            {
                Application.Current.MainPage.Navigation.PopAsync();
            }
        }
    }
}
