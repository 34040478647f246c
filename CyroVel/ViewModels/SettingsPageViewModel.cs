/*
 * Backs the settings screen with one command per option, each bound to an async handler that
 * checks the shared IsBusy flag, shows an Acr.UserDialogs loading indicator, and reports any
 * exception as an IndianRed toast through mensajeToast. Most handlers only navigate, either by an
 * absolute Shell route under SettingsPage or by pushing LocationDeniedPage modally. The
 * password-change handler first asks for confirmation, then posts the logged-in user's email to
 * the Seguridad/EnviarCorreo service and moves to the code entry page on a 200 reply. Logout also
 * asks for confirmation, then clears the App's logged-in user and rebuilds the root shell.
 */
using Acr.UserDialogs;
using Newtonsoft.Json;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using CyroVel.Models;
using CyroVel.Views;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace CyroVel.ViewModels
{
    /// <summary>
    /// Tells the Xamarin linker to keep every member, so members referenced only from XAML bindings
    /// are not stripped from linked builds.
    /// </summary>
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class SettingsPageViewModel : BaseViewModel
    {
        public SettingsPageViewModel()
        {
            
            // Each command wraps one handler below; TermsCommand runs TermsServiceClicked and
            // PolicyCommand runs PrivacyPolicyClicked.
            EditProfileCommand = new Command(EditProfileClicked);
            ChangePasswordCommand = new Command(ChangePasswordClicked);
            LinkAccountCommand = new Command(LinkAccountClicked);
            HelpCommand = new Command(HelpClicked);
            TermsCommand = new Command(TermsServiceClicked);
            PolicyCommand = new Command(PrivacyPolicyClicked);
            FAQCommand = new Command(FAQClicked);
            LogoutCommand = new Command(LogoutClicked);
            
        }

       

        public Command EditProfileCommand { get; set; }
        public Command ChangePasswordCommand { get; set; }
        public Command LinkAccountCommand { get; set; }
        public Command HelpCommand { get; set; }
        public Command TermsCommand { get; set; }
        public Command PolicyCommand { get; set; }
        public Command FAQCommand { get; set; }
        public Command LogoutCommand { get; set; }


        async void EditProfileClicked(object obj)
        {
            // IsBusy, inherited from BaseViewModel, is shared by every handler here, so while one
            // runs, a tap on this or another option returns at once. It is set before the first
            // await, so the check and the set happen together and a double tap cannot navigate
            // twice.
            if (IsBusy) return;
            IsBusy = true;

            Toast mensajeSalida = new Toast();
            // The final true shows the indicator immediately. It is hidden in finally, so a failed
            // navigation never leaves it on screen.
            var progressDialog = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
            try
            {
                // The leading // makes this an absolute Shell route, so SimpleSignUpPage_MOD is
                // reached through SettingsPage whatever the current stack is.
                await Shell.Current.GoToAsync("//SettingsPage/SimpleSignUpPage_MOD");
            }
            catch (Exception e)
            {
                // A failure is shown to the user as a toast with the exception text instead of
                // escaping the async void handler.
                mensajeSalida.mensaje = e.Message;
                mensajeSalida.color = Color.IndianRed;
                mensajeToast(mensajeSalida);
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;

            }
        }

        async void ChangePasswordClicked(object obj)
        {
            if (IsBusy) return;
            IsBusy = true;

            Toast mensajeSalida = new Toast();
            // The confirmation is awaited before the loading dialog exists, so cancelling here
            // needs no Hide.
            var opcion = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
            {
                Title = "Confirme",
                Message = "¿Desea cambiar contraseña? Se enviará un código al correo registrado",
                CancelText = "Cancelar",
                OkText = "Sí, continuar"

            });

            // This early return skips the finally below, so IsBusy must be reset by hand or every
            // option would stay locked.
            if (!opcion)
            {
                IsBusy = false;
                return;
            }

            var progressDialog = UserDialogs.Instance.Loading(null);
            try
            {
                // The dialog starts without a title and gets one here, then a 300 ms pause runs
                // before the request is built.
                progressDialog.Title = "Enviando correo...";
                await Task.Delay(300);

                var resultadosJson = new DataJson();
                // The logged-in user comes from the App instance. The request carries that user's
                // email as name, with IdTipoUsuario 1, inside DataJson's User list.
                var CurrentUser = ((App)Application.Current).UsuarioLog;

                resultadosJson.User.Add(new CyroVel.Models.User() { name = CurrentUser.EmailUsuario, IdTipoUsuario = 1 });

                // Sends the payload as a POST. Only a code of 200 counts as success.
                RespuestaWebApi respuesta = await App.Conexion.ServicioAsync("Seguridad/EnviarCorreo", CyroVel.Enum.TipoEnvio.POST, resultadosJson);

                // On success the email is kept on the App as correo before navigating to
                // IngresoCodigoPage, and the toast uses the Toast's default color.
                if (respuesta.code == 200)
                {
                    ((App)Application.Current).correo = CurrentUser.EmailUsuario;
                    mensajeSalida.mensaje = "Gestión realizada con éxito. Revisa tu bandeja de entrada o en correo no deseado";
                    mensajeToast(mensajeSalida);
                    await Shell.Current.GoToAsync("//SettingsPage/IngresoCodigoPage");
                }
                else
                {
                    // Any code other than 200 shows the service's own message in OrangeRed, which
                    // sets it apart from the IndianRed used for exceptions.
                    mensajeSalida.mensaje = respuesta.message;
                    mensajeSalida.color = Color.OrangeRed;
                    mensajeToast(mensajeSalida);
                }
                CurrentUser = null;
            }
            catch (Exception e)
            {


                // This also catches a null UsuarioLog, which fails when its email is read.
                mensajeSalida.mensaje = e.Message;
                mensajeSalida.color = Color.IndianRed;
                mensajeToast(mensajeSalida);
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;

            }
        }


        async void LinkAccountClicked(object obj)
        {
            if (IsBusy) return;
            IsBusy = true;

            var progressDialog = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
            try
            {
                // Opens LocationDeniedPage modally with animation instead of through a Shell
                // route; PrivacyPolicyClicked and FAQClicked push the same page.
                await Shell.Current.Navigation.PushModalAsync(new LocationDeniedPage(), true);
            }
            catch (Exception ex)
            {
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;

            }
        }

        async void TermsServiceClicked(object obj)
        {
            if (IsBusy) return;
            IsBusy = true;

            Toast mensajeSalida = new Toast();
            var progressDialog = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
            try
            {
                await Shell.Current.GoToAsync("//SettingsPage/SimpleAboutUsPage");
            }
            catch (Exception e)
            {
                mensajeSalida.mensaje = e.Message;
                mensajeSalida.color = Color.IndianRed;
                mensajeToast(mensajeSalida);
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;

            }
        }
        async void PrivacyPolicyClicked(object obj)
        {
            if (IsBusy) return;
            IsBusy = true;

            var progressDialog = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
            try
            {
                await Shell.Current.Navigation.PushModalAsync(new LocationDeniedPage(), true);
            }
            catch (Exception ex)
            {
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;

            }

        }

        async void FAQClicked(object obj)
        {

            if (IsBusy) return;
            IsBusy = true;

            var progressDialog = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
            try
            {
                await Shell.Current.Navigation.PushModalAsync(new LocationDeniedPage(), true);
            }
            catch (Exception ex)
            {
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;

            }
        }

        async void HelpClicked(object obj)
        {
            if (IsBusy) return;
            IsBusy = true;

            Toast mensajeSalida = new Toast();
            var progressDialog = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
            try
            {
                await Shell.Current.GoToAsync("//SettingsPage/ConsultaPage");

            }
            catch (Exception e)
            {
                mensajeSalida.mensaje = e.Message;
                mensajeSalida.color = Color.IndianRed;
                mensajeToast(mensajeSalida);
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;

            }

        }

        async void LogoutClicked(object obj)
        {
            if (IsBusy) return;
            IsBusy = true;

            Toast mensajeSalida = new Toast();
            var opcion = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
            {
                Title = "Confirme",
                Message = "¿Desea cerrar sesión?",
                CancelText = "Cancelar",
                OkText = "Sí, cerrar"
            });

            // IsBusy is reset by hand here, as in ChangePasswordClicked, because the finally block
            // is not reached yet.
            if (!opcion)
            {
                IsBusy = false;
                return;
            }

            var progressDialog = UserDialogs.Instance.Loading("Cerrando sesión...");
            try
            {
                ((App)Application.Current).UsuarioLog = null;

                // UsuarioLog was cleared just above; a new AppShell then replaces the root page,
                // which discards every page navigated to from the old shell.
                Application.Current.MainPage = new AppShell();

                mensajeSalida.mensaje = "Sesión cerrada";
                mensajeToast(mensajeSalida);
            }
            catch (Exception e)
            {
                mensajeSalida.mensaje = e.Message;
                mensajeSalida.color = Color.IndianRed;
                mensajeToast(mensajeSalida);
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;
            }
        }

        
    }

}
