/*
 * Drives the password-recovery screens. SendClicked posts the entered email to
 * Seguridad/EnviarCorreo and, on code 200, keeps it in App.correo before opening the code-entry
 * page. ValidateCodeClicked sends that stored email with the typed code to
 * Seguridad/ValidarCodigo, then opens the reset page. ResetClicked sends the email with the new
 * password to Seguridad/RestablecerClave. The later steps read App.correo rather than the email
 * field, so they depend on SendClicked having succeeded first. SignUpClicked is a separate path
 * that downloads catalogs into local data stores before opening sign-up, and all four handlers
 * share the inherited IsBusy flag and report results through toasts.
 */
using System;
using Xamarin.Forms;
using CyroVel.Models;
using Acr.UserDialogs;
using Xamarin.Essentials;
using CyroVel;
using System.Threading.Tasks;
using CyroVel.Validators;
using CyroVel.Validators.Rules;
namespace CyroVel.ViewModels
{
    /// <summary>
    /// Keeps every member from being stripped by the Xamarin linker, since the commands and
    /// properties are reached only through bindings.
    /// </summary>
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]

    public class ForgotPasswordViewModel : LoginViewModel
    {
        /// <summary>
        /// The two item rules reject an empty entry in either box, while the pair rule reports a
        /// mismatch between them with its own message.
        /// </summary>
        public ForgotPasswordViewModel()
        {
            SignUpCommand = new Command(SignUpClicked);
            SendCommand = new Command(SendClicked);
            ValidateCodeCommand = new Command(ValidateCodeClicked);
            ResetCommand = new Command(ResetClicked);
            Password.Item1.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Contraseña requerida" });
            Password.Item2.Validations.Add(new IsNotNullOrEmptyRule<string> { ValidationMessage = "Escriba la contraseña otra vez" });
            Password.Validations.Add(new MatchPairValidationRule<string> { ValidationMessage = "La contraseña no coincide" });
        }

        /// <summary>
        /// Item1 holds the new password that is sent to the server, while Item2 serves only to
        /// confirm it.
        /// </summary>
        public ValidatablePair<string> Password { get; } = new ValidatablePair<string>();
        public Command ResetCommand { get; set; }

        public Command SendCommand { get; set; }
        public Command ValidateCodeCommand { get; set; }
        public Command SignUpCommand { get; set; }

        /// <summary>
        /// The email check comes before the busy guard, so an invalid email is rejected even while
        /// another request is running.
        /// </summary>
        async void SendClicked(object obj)
        {
            if (!IsEmailFieldValid()) return;

            if (IsBusy)
                return;

            IsBusy = true;
            // The last argument shows the dialog at once, and the finally block hides it on every
            // path.
            var progress = UserDialogs.Instance.Loading(null, null, null, true);
            try
            {
                progress.Title = "Enviando correo...";
                // ConfigureAwait(true) resumes on the captured UI context, so the toasts and Shell
                // navigation that follow run on the UI thread.
                await Task.Delay(300).ConfigureAwait(true);

                DataJson usuario = new DataJson();
                // The email travels in the name field with IdTipoUsuario 1, the same payload shape
                // used by all three Seguridad calls.
                usuario.User.Add(new User { name = this.Email.Value, IdTipoUsuario = 1 });

                var respuestaWebApi = await App.Conexion.ServicioAsync("Seguridad/EnviarCorreo", Enum.TipoEnvio.POST, usuario,Enum.TipoTiempo.Minutos,10);

                // Only code 200 counts as success, and only then is the email stored on App for
                // the code and reset steps. Other codes show the server message in OrangeRed,
                // while exceptions show in IndianRed.
                if (respuestaWebApi.code == 200)
                {
                    ((App)App.Current).correo = this.Email.Value;

                    Toast toast = new Toast();
                    toast.mensaje = "Gestión realizada con éxito. Revisa tu bandeja de entrada o en correo no deseado";
                    mensajeToast(toast);

                    // The absolute route places the code-entry page above the login and
                    // forgot-password pages.
                    await Shell.Current.GoToAsync("//SimpleLoginPage/SimpleForgotPasswordPage/IngresoCodigoPage");
                }
                else
                {
                    Toast toast = new Toast();
                    toast.mensaje = respuestaWebApi.message;
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);
                }
            }
            catch (Exception ex)
            {
                Toast toast = new Toast();
                toast.mensaje = ex.Message;
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }
            finally
            {
                progress.Hide();
                IsBusy = false;
            }
        }

        /// <summary>
        /// Fetches Catalogos/1 into the inherited respuestaWebApi member rather than a local, then
        /// fills the country, zone, commerce and branch stores in that order.
        /// </summary>
        async void SignUpClicked(object obj)
        {
            if (IsBusy)
                return;

            IsBusy = true;
            Toast toast = new Toast();
            var progress = UserDialogs.Instance.Loading("Actualizando los catálogos, casi listo...", null, null, true);
            try
            {
                respuestaWebApi = await App.Conexion.ServicioAsync("Catalogos/1", Enum.TipoEnvio.GET, null, Enum.TipoTiempo.Minutos, 10);
                if (respuestaWebApi.code == 200)
                {
                    // If any store call throws, the catch shows the message, and neither the
                    // remaining stores nor the sign-up navigation are reached.
                    await App.PaisDataStore.AddItemAsync(respuestaWebApi.data.Pais,true);
                    await App.ZonaDataStore.AddItemAsync(respuestaWebApi.data.Zona,true);
                    await App.ComercioDataStore.AddItemAsync(respuestaWebApi.data.Comercio,true);
                    await App.SucursalDataStore.AddItemAsync(respuestaWebApi.data.Sucursal, true);

                    progress.Title =  "Preparando todo...";
                    await Task.Delay(300).ConfigureAwait(true);

                    await Shell.Current.GoToAsync("//SimpleLoginPage/SimpleSignUpPage");
                }
                else
                {
                    toast.mensaje = respuestaWebApi.message;
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);
                }
            }
            catch (Exception ex)
            {
                toast.mensaje = ex.Message;
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }
            finally
            {
                progress.Hide();
                IsBusy = false;
            }
        }

        /// <summary>
        /// The code is typed into the inherited Name field, and an invalid entry is rejected before
        /// the busy check.
        /// </summary>
        async void ValidateCodeClicked(object obj)
        {
            if (!IsNameFieldValid())
            {
                IsBusy = false;
                return;
            }
            if (IsBusy)
                return;

            IsBusy = true;
            var progress = UserDialogs.Instance.Loading(null, null, null, true);
            try
            {
                progress.Title = "Validando código...";
                await Task.Delay(300).ConfigureAwait(true);

                DataJson usuario = new DataJson();
                // The code rides in the pass field, next to the email stored by SendClicked.
                usuario.User.Add(new User { name = ((App)App.Current).correo, IdTipoUsuario = 1, pass = this.Name.Value});

                var respuestaWebApi = await App.Conexion.ServicioAsync("Seguridad/ValidarCodigo", Enum.TipoEnvio.POST, usuario, Enum.TipoTiempo.Minutos, 10);

                if (respuestaWebApi.code == 200)
                {
                    Toast toast = new Toast();
                    // A 200 reply can still reject the code: when ResultadoOperacion is false, a
                    // warning toast appears and the user stays on the page.
                    if (respuestaWebApi.data.ResultadoOperacion)
                    {
                        toast.mensaje = "Código válido";
                        mensajeToast(toast);
                        // A null UsuarioLog means the flow began at login, so the reset page opens
                        // under that route. Otherwise it opens under SettingsPage.
                        if (((App)App.Current).UsuarioLog == null)
                        {
                            await Shell.Current.GoToAsync("//SimpleLoginPage/SimpleForgotPasswordPage/SimpleResetPasswordPage");
                        }
                        else
                        {
                            await Shell.Current.GoToAsync("//SettingsPage/SimpleResetPasswordPage");
                        }
                    }
                    else
                    {
                        toast.mensaje = "Código no válido, intente nuevamente";
                        toast.color = Color.OrangeRed;
                        mensajeToast(toast);
                    }
                }
                else
                {
                    Toast toast = new Toast();
                    toast.mensaje = respuestaWebApi.message;
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);
                }
            }
            catch (Exception ex)
            {
                Toast toast = new Toast();
                toast.mensaje = ex.Message;
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }
            finally
            {
                progress.Hide();
                IsBusy = false;
            }
        }

        /// <summary>
        /// Runs only when the password pair validates and no other request is in progress.
        /// </summary>
        async void ResetClicked(object obj)
        {
            if (!Password.Validate() || IsBusy)
                return;

            IsBusy = true;
            Toast toast = new Toast();
            var progress = UserDialogs.Instance.Loading("Cambiando contraseña...", null, null, true);
            try
            {
                DataJson usuario = new DataJson();
                // Only Item1 is sent, because the confirmation has already been checked against it
                // by the pair rule.
                usuario.User.Add(new User { name = ((App)App.Current).correo, IdTipoUsuario = 1, pass = Password.Item1.Value });

                respuestaWebApi = await App.Conexion.ServicioAsync("Seguridad/RestablecerClave", Enum.TipoEnvio.POST, usuario, Enum.TipoTiempo.Minutos, 10);
                if (respuestaWebApi.code == 200)
                {
                    toast.mensaje = "Contraseña actualizada con éxito";
                    mensajeToast(toast);
                    // Returns to the root the flow started from, using the same UsuarioLog test as
                    // ValidateCodeClicked.
                    await Shell.Current.GoToAsync(((App)App.Current).UsuarioLog == null ? "//SimpleLoginPage" : "//SettingsPage");
                }
                else
                {
                    toast.mensaje = respuestaWebApi.message;
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);
                }
            }
            catch (Exception ex)
            {
                toast.mensaje = ex.Message;
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }
            finally
            {
                progress.Hide();
                IsBusy = false;
            }
        }
    }
}
