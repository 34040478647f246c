/*
 * Backs the login screen: it holds an email and a required password, validates them, and runs
 * three commands that call the web API through App.Conexion, copy the returned data into the App
 * data stores and navigate with Shell. Login posts the credentials and keeps the returned user on
 * the App instance. It then loads that user's point records and the full catalog set, and only
 * then remembers the email and opens the daily report page. Sign-up loads a smaller catalog set
 * before opening the sign-up page, and forgot-password only navigates. These three handlers share
 * the IsBusy flag, so a second tap is ignored while one runs, and each shows a loading dialog that
 * its finally block hides.
 */
using System;
using System.Threading.Tasks;
using CyroVel.Models;
using CyroVel.Services;
using CyroVel.Validators;
using CyroVel.Validators.Rules;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Acr.UserDialogs;
using Plugin.Permissions.Abstractions;

namespace CyroVel.ViewModels
{
    /// <summary>
    /// Preserve with AllMembers keeps the linker from stripping members that are reached only
    /// through bindings.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LoginPageViewModel : LoginViewModel
    {
        #region Private Variables

        /// <summary>
        /// Backing field for Password; InitializeProperties creates it, so it is non-null once the
        /// constructor has run.
        /// </summary>
        private ValidatableObject<string> password;

        #endregion

        #region Constructors

        public LoginPageViewModel()
        {
            // Must run before AddValidationRules, which adds to Password.Validations and would hit
            // a null Password otherwise.
            InitializeProperties();
            AddValidationRules();


            LoginCommand = new Command(LoginClicked);
            SignUpCommand = new Command(SignUpClicked);
            ForgotPasswordCommand = new Command(ForgotPasswordClicked);
            SocialMediaLoginCommand = new Command(SocialLoggedIn);

            // Prefills the email with the value saved after the last fully successful login; an
            // empty string is used when nothing has been saved.
            Email.Value = Preferences.Get("user", "");

            // CargaInicial is async void, so the constructor returns without waiting for the
            // permission check to finish.
            CargaInicial();
        }

        #endregion

        #region Methods

        private async void CargaInicial()
        {
            await SolicitudVerificacionPermisos();

        }
        private async Task SolicitudVerificacionPermisos()
        {
            Utils utilidades = new Utils();
            // Only the camera permission is checked here.
            await utilidades.ValidaPermiso(Permission.Camera);
        }
        #endregion

        #region Properties

        public ValidatableObject<string> Password
        {
            get
            {
                return password;
            }
            set
            {
                // Skips SetProperty when the same instance is assigned again, so no change
                // notification is raised for it.
                if (password == value)
                    return;
                SetProperty(ref password, value, nameof(Password), null);
            }
        }

        #endregion

        #region Commands

        public Command LoginCommand { get; set; }
        public Command SignUpCommand { get; set; }
        public Command ForgotPasswordCommand { get; set; }
        public Command SocialMediaLoginCommand { get; set; }
        #endregion

        #region Methods

        public bool AreFieldsValid()
        {
            // Both Validate calls are stored in locals before being combined, so the password is
            // still validated when the email already fails; a direct && between the calls would
            // skip the second.
            bool isValidUser = Email.Validate();
            bool isValidPassword = Password.Validate();

            return isValidUser && isValidPassword;
        }

        private void InitializeProperties()
        {
            Password = new ValidatableObject<string>();
        }

        private void AddValidationRules()
        {
            // This is the only password rule: a null or empty value fails with the Spanish
            // "password required" message.
            Password.Validations.Add(new IsNotNullOrEmptyRule<string>
            {
                ValidationMessage = "Contraseña requerida",
            });
        }
        private async void LoginClicked(object obj)
        {
            // Validation comes before the busy check, so the fields are validated even on a tap
            // that is then dropped because a login is already running.
            if (!AreFieldsValid())
                return;

            // IsBusy is checked and set before the first await, so a second tap on the UI thread
            // cannot start a parallel login.
            if (IsBusy)
                return;
            IsBusy = true;

            Toast mensaje = new Toast();
            IProgressDialog progressDialog = UserDialogs.Instance.Loading("Comprobando tus datos...", null, null, true);
            try
            {
                dataJson = new DataJson();
                // The request body carries one User built from the email and password fields.
                dataJson.User.Add(new User() { name = Email.Value, pass = Password.Value });

                respuestaWebApi = await App.Conexion.ServicioAsync("Seguridad/Credenciales", Enum.TipoEnvio.POST, dataJson, Enum.TipoTiempo.Minutos, 10);
                // Only code 200 counts as success; any other code shows this first response's
                // message in the outer else.
                if (respuestaWebApi.code == 200)
                {
                    ((App)Application.Current).UsuarioLog = respuestaWebApi.data.UsuarioLog;

                    // The user from the response is kept on the App instance just above and also
                    // stored here; the next request reads IdEncargadoSucursal back from App.
                    await App.UsuarioDataStore.AddItemAsync(new System.Collections.Generic.List<Usuario>() { respuestaWebApi.data.UsuarioLog }, true);
                    progressDialog.Title = "Cargando tu información...";
                    // After each title change, the 300 ms pause keeps the new text visible at
                    // least that long. ConfigureAwait(true) resumes on the captured context for
                    // the UI calls that follow.
                    await Task.Delay(300).ConfigureAwait(true);
                    respuestaWebApi = await App.Conexion.ServicioAsync(string.Format("Seguridad/mostrarRegistrosPorDependiente/{0}", (App.Current as App).UsuarioLog.IdEncargadoSucursal), Enum.TipoEnvio.GET, null, Enum.TipoTiempo.Minutos, 10);
                    // If this records request does not return 200, nothing is shown and the
                    // catalog request still runs.
                    if (respuestaWebApi.code == 200)
                    {

                        await App.RegistroPuntoDataStore.AddItemAsync(respuestaWebApi.data.RegistroPunto, true);
                        await App.RegistroPuntoDetalleDataStore.AddItemAsync(respuestaWebApi.data.RegistroPuntoDetalle, true);
                        await App.CanjeDataStore.AddItemAsync(respuestaWebApi.data.Canje, true);
                    }

                    progressDialog.Title = "Actualizando los catálogos, casi listo...";
                    await Task.Delay(300).ConfigureAwait(true);
                    respuestaWebApi = await App.Conexion.ServicioAsync("Catalogos", Enum.TipoEnvio.GET, null, Enum.TipoTiempo.Minutos, 10);
                    // This last request decides the outcome. On 200, every catalog store is filled
                    // and the app navigates; otherwise the toast shows this response's message.
                    if (respuestaWebApi.code == 200)
                    {

                        await App.CatalogoDataStore.AddItemAsync(respuestaWebApi.data.Catalogo, true);
                        await App.CatalogoDetalleDataStore.AddItemAsync(respuestaWebApi.data.CatalogoDetalle, true);
                        await App.ComercioDataStore.AddItemAsync(respuestaWebApi.data.Comercio, true);
                        await App.PaisDataStore.AddItemAsync(respuestaWebApi.data.Pais, true);
                        await App.ZonaDataStore.AddItemAsync(respuestaWebApi.data.Zona, true);
                        await App.PremioDataStore.AddItemAsync(respuestaWebApi.data.Premio, true);
                        await App.PremioHistoricoDataStore.AddItemAsync(respuestaWebApi.data.PremioHistorico, true);
                        await App.ProductoDataStore.AddItemAsync(respuestaWebApi.data.Producto, true);
                        await App.ProductoHistoricoDataStore.AddItemAsync(respuestaWebApi.data.ProductoHistorico, true);
                        await App.SucursalDataStore.AddItemAsync(respuestaWebApi.data.Sucursal, true);
                        await App.TipoDocumentoDataStore.AddItemAsync(respuestaWebApi.data.TipoDocumento, true);
                        await App.TipoUsuarioDataStore.AddItemAsync(respuestaWebApi.data.TipoUsuario, true);
                        await App.TipoProductoDataStore.AddItemAsync(respuestaWebApi.data.TipoProducto, true);
                        await App.TipoConsultaDataStore.AddItemAsync(respuestaWebApi.data.TipoConsulta, true);

                        progressDialog.Title = "¡Listos\u00A0para\u00A0empezar!";
                        await Task.Delay(300).ConfigureAwait(true);
                        // The email is saved only here, after every step succeeded, so a failed
                        // login keeps the previously saved value for the next prefill.
                        Preferences.Set("user", Email.Value);
                        await Shell.Current.GoToAsync("//DailyCaloriesReportPage");
                    }
                    else
                    {
                        mensaje.mensaje = respuestaWebApi.message;
                        mensaje.color = Color.OrangeRed;
                        mensajeToast(mensaje);
                    }
                }
                else
                {
                    mensaje.mensaje = respuestaWebApi.message;
                    mensaje.color = Color.OrangeRed;
                    mensajeToast(mensaje);
                }

            }
            catch (Exception e)
            {
                // An exception from any step shows its own message in IndianRed, while non-200
                // responses use OrangeRed.
                mensaje.mensaje = e.Message;
                mensaje.color = Color.IndianRed;
                mensajeToast(mensaje);
            }
            finally
            {
                // Runs on every path, so the dialog closes and the commands accept taps again even
                // after an exception.
                progressDialog.Hide();
                IsBusy = false;
            }
        }

        private async void SignUpClicked(object obj)
        {
            if (IsBusy)
                return;
            IsBusy = true;

            Toast mensaje = new Toast();
            IProgressDialog progressDialog = UserDialogs.Instance.Loading("Actualizando los catálogos, casi listo...", null, null, true);
            try
            {
                // Sign-up loads a reduced catalog through the "Catalogos/1" route and stores only
                // the Pais, Zona, Comercio and Sucursal lists.
                respuestaWebApi = await App.Conexion.ServicioAsync("Catalogos/1", Enum.TipoEnvio.GET, null, Enum.TipoTiempo.Minutos, 10);
                if (respuestaWebApi.code == 200)
                {
                    await App.PaisDataStore.AddItemAsync(respuestaWebApi.data.Pais, true);
                    await App.ZonaDataStore.AddItemAsync(respuestaWebApi.data.Zona, true);
                    await App.ComercioDataStore.AddItemAsync(respuestaWebApi.data.Comercio, true);
                    await App.SucursalDataStore.AddItemAsync(respuestaWebApi.data.Sucursal, true);
                    progressDialog.Title = "Preparando todo...";
                    await Task.Delay(300).ConfigureAwait(true);
                    // The route pushes SimpleSignUpPage on top of SimpleLoginPage.
                    await Shell.Current.GoToAsync("//SimpleLoginPage/SimpleSignUpPage");
                }
                else
                {
                    mensaje.mensaje = respuestaWebApi.message;
                    mensaje.color = Color.OrangeRed;
                    mensajeToast(mensaje);
                }

            }
            catch (Exception e)
            {
                mensaje.mensaje = e.Message;
                mensaje.color = Color.IndianRed;
                mensajeToast(mensaje);
            }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;
            }

        }

        private async void ForgotPasswordClicked(object obj)
        {
            if (IsBusy)
                return;
            IsBusy = true;

            var progressDialog = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
            try
            {
                // Any navigation exception is dropped without a message; finally still hides the
                // dialog and clears IsBusy.
                await Shell.Current.GoToAsync("//SimpleLoginPage/SimpleForgotPasswordPage");
            }
            catch (Exception) { }
            finally
            {
                progressDialog.Hide();
                IsBusy = false;
            }
        }
        private void SocialLoggedIn(object obj)
        {

        }
        #endregion
    }
}
