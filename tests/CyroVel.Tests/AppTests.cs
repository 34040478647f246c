// The app's jobs, run through the real App, AppShell, pages and view models against the local Web API
// replacement (started in-process on a free port) and a temporary SQLite file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Acr.UserDialogs;
using CyroVel.Host;
using CyroVel.Models;
using CyroVel.ViewModels;
using CyroVel.Views;
using Xamarin.Forms;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xunit;

namespace CyroVel.Tests
{
    /// <summary>
    /// End-to-end checks that drive a fresh App through Shell navigation and wait on pages and
    /// toasts. The server data, the local store and the files under Dir are shared and persist
    /// across tests, so each sign-up uses a new address and no test assumes it runs first.
    /// </summary>
    public class AppTests
    {
        /// <summary>
        /// Every text passed to UserDialogs.Output lands here. All reads and writes lock the list
        /// because dialogs may be raised off the test thread. Start clears it, so Toasted only sees
        /// messages from the current test.
        /// </summary>
        static readonly List<string> Toasts = new List<string>();
        /// <summary>
        /// Holds everything written to the console, including what the in-process server prints.
        /// CodeFor searches it for reset codes. It is never cleared, so matches from earlier tests
        /// remain in it.
        /// </summary>
        static readonly StringWriter Output = new StringWriter();
        /// <summary>
        /// One temporary folder for the whole run. It holds the server's data under "api", the
        /// app's local data (through XDG_DATA_HOME), and the photos the tests write.
        /// </summary>
        static readonly string Dir = Directory.CreateTempSubdirectory("cyrovel-tests").FullName;

        /// <summary>
        /// Runs once, before the first test. The environment variables and the console redirect
        /// must be in place before the server is built and before any App reads its settings.
        /// </summary>
        static AppTests()
        {
            // Binding to port 0 lets the OS choose a free port. The listener is stopped again so
            // the server can bind that same port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();
            // Redirected before the server starts, so the codes it prints reach Output. It is
            // synchronized because server threads and the test thread write concurrently.
            Console.SetOut(TextWriter.Synchronized(Output));
            Environment.SetEnvironmentVariable("CYROVEL_BASE_URL", url + "/");
            // On Unix, .NET resolves LocalApplicationData from XDG_DATA_HOME, so the preferences
            // file lands inside Dir instead of the real user folder.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Dir);
            // Wait blocks until the server is listening, so the first App's requests cannot hit an
            // unbound port.
            WebApi.Server.Build(url, Path.Combine(Dir, "api")).StartAsync().Wait();
            UserDialogs.Output = text => { lock (Toasts) Toasts.Add(text); };
            // Init is done once here; each test then attaches its own App through Start.
            FormsPlatform.Init();
        }

        /// <summary>
        /// Gives the page a user would see. The topmost modal page wins. Otherwise it is a page
        /// pushed on the current section, or else the section's root content, which is created if
        /// it does not exist yet.
        /// </summary>
        static Page Current
        {
            get
            {
                var section = Shell.Current.CurrentItem.CurrentItem;
                // A Stack count above one means a page has been pushed over the root content of
                // the section.
                return Shell.Current.Navigation.ModalStack.LastOrDefault() ?? (section.Stack.Count > 1 ? section.Stack.Last()
                    : ((IShellContentController)section.CurrentItem).GetOrCreateContent());
            }
        }

        /// <summary>
        /// Polls every 50 ms for at most 200 rounds, about ten seconds. It then asserts done() once
        /// more, so the condition is evaluated a final time and any side effect in it runs again.
        /// The message in what is shown on failure.
        /// </summary>
        static void Until(Func<bool> done, string what)
        {
            for (int i = 0; i < 200 && !done(); i++) Thread.Sleep(50);
            Assert.True(done(), what);
        }

        /// <summary>
        /// Uses a substring match over every toast since the last Start, so an earlier toast with
        /// the same text still counts within a test.
        /// </summary>
        static bool Toasted(string text) { lock (Toasts) return Toasts.Any(t => t.Contains(text)); }

        /// <summary>
        /// The caller must first trigger the action that asks for a confirmation. This waits until
        /// one is pending and then taps OK or cancel.
        /// </summary>
        static void Answer(bool ok)
        {
            Until(() => ((UserDialogs)UserDialogs.Instance).PendingConfirm != null, "a confirmation is asked");
            ((UserDialogs)UserDialogs.Instance).Answer(ok);
        }

        /// <summary>
        /// Attaching a new App resets navigation to the login page. The server data and the local
        /// files are not reset.
        /// </summary>
        static LoginPageViewModel Start()
        {
            lock (Toasts) Toasts.Clear();
            FormsPlatform.Attach(new App());
            Until(() => Current is SimpleLoginPage, "the login page opens");
            return (LoginPageViewModel)Current.BindingContext;
        }

        /// <summary>
        /// With no arguments, logs in as the seeded demo account. Any login that does not reach the
        /// home report fails after the polling timeout.
        /// </summary>
        static void Login(string email = "demo@cyrovel.test", string password = "Demo1234")
        {
            var login = Start();
            login.Email.Value = email;
            login.Password.Value = password;
            login.LoginCommand.Execute(null);
            Until(() => Current is DailyCaloriesReportPage, "the home report opens");
        }

        /// <summary>
        /// Blocks until the Shell route is done, then casts whatever page is current. If the route
        /// lands elsewhere, the cast throws. Routes starting with "//" replace the stack, and each
        /// further segment pushes a page over the one before.
        /// </summary>
        static T Open<T>(string route)
        {
            Shell.Current.GoToAsync(route).Wait();
            return (T)Current.BindingContext;
        }

        /// <summary>
        /// The server prints a line holding "para", the address and the code. The address is
        /// escaped because its dots are regex wildcards. LastOrDefault takes the newest code, so a
        /// second request for the same address wins. The lambda assigns code as a side effect of
        /// polling.
        /// </summary>
        static string CodeFor(string email)
        {
            string code = null;
            Until(() => (code = Regex.Matches(Output.ToString(), $"para {Regex.Escape(email)}: (\\S+)").LastOrDefault()?.Groups[1].Value) != null, "the code is printed");
            return code;
        }

        /// <summary>
        /// First shows that a wrong code is refused, then enters the printed one. On the reset
        /// page, a mismatched confirmation is checked right after the command with no waiting, so
        /// the refusal must leave the page open. Only the matching pair is expected to succeed.
        /// </summary>
        static void EnterCodeAndReset(string email, string password)
        {
            Until(() => Current is IngresoCodigoPage, "the code page opens");
            var code = (ForgotPasswordViewModel)Current.BindingContext;
            code.Name.Value = "000000";
            code.ValidateCodeCommand.Execute(null);
            Until(() => Toasted("Código no válido"), "a wrong code is refused");
            code.Name.Value = CodeFor(email);
            code.ValidateCodeCommand.Execute(null);
            Until(() => Current is SimpleResetPasswordPage, "the reset page opens");
            var reset = (ForgotPasswordViewModel)Current.BindingContext;
            reset.Password.Item1.Value = password;
            // Prefixing "Otra" makes the confirmation differ from the password.
            reset.Password.Item2.Value = "Otra" + password;
            reset.ResetCommand.Execute(null);
            Assert.IsType<SimpleResetPasswordPage>(Current);
            reset.Password.Item2.Value = password;
            reset.ResetCommand.Execute(null);
            Until(() => Toasted("Contraseña actualizada"), "the password is changed");
        }

        /// <summary>
        /// The photo path is queued before TomarFotoCommand runs, and the picker hands it back
        /// once. The lists cascade: after the country is chosen, zones and shops load, and the
        /// branches appear only after those choices. The test therefore waits for each list before
        /// picking its first entry.
        /// </summary>
        static UsuarioPageViewModel SignUpForm()
        {
            Start().SignUpCommand.Execute(null);
            Until(() => Current is UsuarioPage, "the sign-up page opens");
            var form = (UsuarioPageViewModel)Current.BindingContext;
            var photo = Path.Combine(Dir, "yo.jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            Xamarin.Essentials.MediaPicker.NextFile = photo;
            form.TomarFotoCommand.Execute(null);
            form.NombreUsuario = "Ana Pérez";
            // A new GUID per call keeps sign-ups from clashing in the shared server data.
            form.EmailUsuario = $"ana{Guid.NewGuid():N}@cyrovel.test";
            // The chained assignment gives the password and its confirmation the same value.
            form.ClaveUsuario = form.ConfirmarClaveUsuario = "Clave123";
            Until(() => form.Paises?.Count > 0, "the countries are listed");
            form.Pais = form.Paises[0];
            Until(() => form.Zonas?.Count > 0 && form.Comercios?.Count > 0, "zones and shops are listed");
            form.Zona = form.Zonas[0];
            form.Comercio = form.Comercios[0];
            Until(() => form.Sucursales?.Count > 0, "the branches are listed");
            form.Sucursal = form.Sucursales[0];
            return form;
        }

        /// <summary>
        /// Success means both the toast and the return to the login page. The generated address is
        /// returned so the caller can log in with "Clave123".
        /// </summary>
        static string SignUp()
        {
            var form = SignUpForm();
            form.SubmitCommand.Execute(null);
            Until(() => Toasted("Registro creado con exito!") && Current is SimpleLoginPage, "the user is created");
            return form.EmailUsuario;
        }

        /// <summary>
        /// Creates a new user, logs in with it and opens the settings tab, so each settings test
        /// works on its own account.
        /// </summary>
        static SettingsPageViewModel SignedUpSettings()
        {
            var email = SignUp();
            Login(email, "Clave123");
            return Open<SettingsPageViewModel>("//SettingsPage");
        }

        [Fact]
        public void SignUp_CreatesAUserWhoCanLogIn() => Login(SignUp(), "Clave123");

        [Fact]
        public void SignUp_WithMismatchedPasswordsIsNotSent()
        {
            var form = SignUpForm();
            // Only the confirmation changes, so the refusal can only come from the mismatch.
            form.ConfirmarClaveUsuario = "Otra1234";
            form.SubmitCommand.Execute(null);
            Until(() => Toasted("La contraseña no coincide"), "the mismatch is shown");
            Assert.IsType<UsuarioPage>(Current);
        }

        [Fact]
        public void ForgotPassword_SendsCodeValidatesItAndResets()
        {
            var email = SignUp();
            Start().ForgotPasswordCommand.Execute(null);
            Until(() => Current is SimpleForgotPasswordPage, "the forgot-password page opens");
            var forgot = (ForgotPasswordViewModel)Current.BindingContext;
            forgot.Email.Value = email;
            forgot.SendCommand.Execute(null);
            EnterCodeAndReset(email, "Nueva123");
            Until(() => Current is SimpleLoginPage, "back at the login page");
            Login(email, "Nueva123");
        }

        [Fact]
        public void ChangePassword_FromSettingsWithTheMailedCode()
        {
            var settings = SignedUpSettings();
            // The address is read from the logged user because SignedUpSettings does not return
            // it.
            var email = ((App)Application.Current).UsuarioLog.EmailUsuario;
            settings.ChangePasswordCommand.Execute(null);
            // Changing the password first asks for a confirmation. Answering yes leads into the
            // code-entry flow.
            Answer(true);
            EnterCodeAndReset(email, "Cambio123");
            Until(() => Current is SettingsPage, "back at the settings");
            Login(email, "Cambio123");
        }

        [Fact]
        public void EditProfile_UpdatesTheLoggedUser()
        {
            SignedUpSettings().EditProfileCommand.Execute(null);
            Until(() => Current is UsuarioPage, "the profile form opens");
            var form = (UsuarioPageViewModel)Current.BindingContext;
            // The edit form loads the logged user asynchronously; a non-null Sucursal marks the
            // end of that load.
            Until(() => form.Sucursal != null, "the form is filled");
            form.NombreUsuario = "Ana Editada";
            form.FechaNacimiento2 = new DateTime(1991, 2, 2);
            form.SubmitCommand.Execute(null);
            Until(() => Toasted("Registro actualizado con exito!") && Current is SettingsPage, "the profile is saved");
            Assert.Equal("Ana Editada", ((App)Application.Current).UsuarioLog.NombreUsuario);
            Assert.Equal(new DateTime(1991, 2, 2), ((App)Application.Current).UsuarioLog.FechaNacimientoUsuario.Date);
        }

        [Fact]
        public void Catalog_ListsTheActiveCatalogDetails()
        {
            Login();
            var tiles = Open<NavigationViewModel>("//NavigationTileCardPage");
            // The first tile is expected to open the catalog.
            tiles.ItemTappedCommand.Execute(tiles.NavigationList[0]);
            Until(() => Current is CatalogoPage, "the catalog tile opens the catalog");
            var catalog = (CatalogoPageViewModel)Current.BindingContext;
            Until(() => catalog.RelatedStories?.Count == 2, "the catalog is listed");
            // ItemId 999 names a catalog the server does not hold. The load fails with a null
            // reference, and its message is shown as a toast.
            Open<CatalogoPageViewModel>("//NavigationTileCardPage/CatalogoPage?ItemId=999");
            Until(() => Toasted("Object reference not set"), "a missing catalog is reported");
        }

        [Fact]
        public void Registrations_ListTheUsersDocuments()
        {
            Login();
            var list = Open<ListaRegistroPuntosPageViewModel>("//NavigationTileCardPage/ListaRegistroPuntosPage");
            Until(() => list.OrderDetails?.Any(o => o.Description == "F-0001") == true, "the seeded registration is listed");
        }

        [Fact]
        public void ExpiredToken_ReturnsToLogin()
        {
            Login();
            var list = Open<ListaRegistroPuntosPageViewModel>("//NavigationTileCardPage/ListaRegistroPuntosPage");
            ((App)Application.Current).access_token = "caducado";
            // The reload runs with a token the server rejects, which should end the session.
            list.RecargarRegistroCommand.Execute(null);
            Until(() => Toasted("Su sesión ha expirado") && Current is SimpleLoginPage, "the session ends");
            // The connection is expected to report code 900 for a service path the server does not
            // have.
            Assert.Equal(900, App.Conexion.ServicioAsync("Seguridad/NoExiste").Result.code);
        }

        [Fact]
        public void Inquiry_NeedsATypeAndIsRegistered()
        {
            Login();
            Open<SettingsPageViewModel>("//SettingsPage").HelpCommand.Execute(null);
            Until(() => Current is ConsultaPage, "the inquiry page opens");
            var inquiry = (ConsultaPageViewModel)Current.BindingContext;
            inquiry.DescripcionConsulta = "¿Cuándo vencen mis puntos?";
            inquiry.SubmitCommand.Execute(null);
            Until(() => Toasted("Debe seleccionar un tipo de consulta"), "the type is required");
            Until(() => inquiry.TipoConsultas?.Count > 0, "the types are listed");
            inquiry.TipoConsulta = inquiry.TipoConsultas[0];
            inquiry.SubmitCommand.Execute(null);
            Until(() => Toasted("Tu consulta ha sido registrada!") && Current is SettingsPage, "the inquiry is sent");
        }

        [Fact]
        public void LocationDeniedPage_OpensFromSettingsAndGoesBack()
        {
            Login();
            Open<SettingsPageViewModel>("//SettingsPage").LinkAccountCommand.Execute(null);
            Until(() => Current is LocationDeniedPage, "the location page opens");
            ((LocationDeniedPageViewModel)Current.BindingContext).GoBackCommand.Execute(null);
            Until(() => Current is SettingsPage, "back at the settings");
        }

        [Fact]
        public void DeniedCamera_IsRequestedAgainAtStart()
        {
            var device = CrossPermissions.Current;
            // CrossPermissions.Current is shared, so the finally block restores Granted for the
            // tests that follow.
            device.SetStatus(Permission.Camera, PermissionStatus.Denied);
            try
            {
                // Cleared so only requests made by this Start count.
                device.Requested.Clear();
                Start();
                Until(() => device.Requested.Contains(Permission.Camera), "the camera is asked for");
            }
            finally { device.SetStatus(Permission.Camera, PermissionStatus.Granted); }
        }

        [Fact]
        public void Logout_ClosesTheSession()
        {
            Login();
            Open<SettingsPageViewModel>("//SettingsPage").LogoutCommand.Execute(null);
            Answer(true);
            Until(() => Toasted("Sesión cerrada") && Current is SimpleLoginPage, "the session is closed");
            Assert.Null(((App)Application.Current).UsuarioLog);
        }

        [Fact]
        public void LocalStore_KeepsWhatLoginReceivedAndReplacesOnReload()
        {
            Login();
            // Login is expected to fill these local tables from the server.
            Assert.NotEmpty(App.ZonaDataStore.GetItemAsync(false).Result);
            Assert.NotEmpty(App.TipoDocumentoDataStore.GetItemAsync(false).Result);
            Assert.NotEmpty(App.TipoProductoDataStore.GetItemAsync(false).Result);
            Assert.NotEmpty(App.TipoConsultaDataStore.GetItemAsync(false).Result);
            Assert.Equal("demo@cyrovel.test", App.UsuarioDataStore.GetItemAsync(false).Result.Single().EmailUsuario);
            var tipos = App.TipoConsultaDataStore.GetItemAsync(false).Result;
            // Passing true replaces the stored rows, so one entry remains afterwards.
            App.TipoConsultaDataStore.AddItemAsync(tipos.Take(1).ToList(), true).Wait();
            Assert.Single(App.TipoConsultaDataStore.GetItemAsync(false).Result);
            // A query that matches no rows yields null, not an empty list.
            Assert.Null(App.ComercioDataStore.ExecuteItemQueryAsync("SELECT * FROM Comercio WHERE 0 = 1").Result);
        }

        [Fact]
        public void Login_OpensHomeReportWithApprovedPointsLessApprovedRedemptions()
        {
            Login();
            var report = (DailyCaloriesReportPageViewModel)Current.BindingContext;
            Until(() => report.PuntosAcumulados > 0, "points are shown");
            // The seeded account is expected to show 400 points.
            Assert.Equal(400, report.PuntosAcumulados);
            // With the document types deleted, the view model built next fails while loading. The
            // index error is reported as a toast.
            App.TipoDocumentoDataStore.DeleteItemAsync(App.TipoDocumentoDataStore.GetItemAsync(false).Result).Wait();
            // Built directly instead of through navigation; its constructor starts the load.
            new DailyCaloriesReportPageViewModel();
            Until(() => Toasted("Index was out of range"), "a failed load is reported");
        }

        [Fact]
        public void Login_WithWrongPasswordStaysOnLoginPage()
        {
            var login = Start();
            login.Email.Value = "demo@cyrovel.test";
            login.Password.Value = "Wrong123";
            login.LoginCommand.Execute(null);
            Until(() => Toasted("[toast]"), "the refusal is shown");
            Assert.IsType<SimpleLoginPage>(Current);
        }

        [Fact]
        public void Login_WithEmptyFieldsOrABadEmailIsNotSent()
        {
            var login = Start();
            login.Email.Value = "";
            login.LoginCommand.Execute(null);
            Assert.False(login.Email.IsValid);
            Assert.False(login.Password.IsValid);
            login.Email.Value = "demo.cyrovel.test";
            login.Password.Value = "Demo1234";
            login.LoginCommand.Execute(null);
            Assert.Equal("Correo no válido", login.Email.Errors.Single());
            Assert.IsType<SimpleLoginPage>(Current);
        }

        [Fact]
        public void Redeem_RefusesPrizeAboveThePointsAndRegistersOneWithin()
        {
            Login();
            var prizes = Open<PremiosPageViewModel>("//NavigationTileCardPage/PremiosPage");
            Until(() => prizes.NavigationList?.Count == 3, "the prizes are listed");
            // Exactly one prize is expected to cost more than 1000 points, which is above the 400
            // the account holds.
            prizes.ItemTappedCommand.Execute(prizes.NavigationList.Single(p => p.ItemRating > 1000));
            Answer(true);
            Until(() => Toasted("No tienes puntos suficientes"), "a prize above the points is refused");
            // A prize of 300 fits within 400 points, so this redemption goes through.
            prizes.ItemTappedCommand.Execute(prizes.NavigationList.Single(p => p.ItemRating == 300));
            Answer(true);
            Until(() => Current is ListaCanjePuntosPage, "the redemptions list opens");
        }

        [Fact]
        public void RegisterPoints_WithPhotoIsListedAndItsPhotoKept()
        {
            Login();
            var form = Open<RegistroPuntosPageViewModel>("//NavigationTileCardPage/ListaRegistroPuntosPage/RegistroPuntosPage");
            Until(() => form.Productos?.Count > 0 && form.TipoDocumentos?.Count > 0, "the form's lists are loaded");
            form.TipoDocumento = form.TipoDocumentos[0];
            form.NumeroDocumento = "T-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            form.Producto = form.Productos[0];
            form.CantidadProducto = 2;
            form.AgregarCommand.Execute(null);
            var photo = Path.Combine(Dir, "factura.jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            Xamarin.Essentials.MediaPicker.NextFile = photo;
            // Picks the gallery option, so the photo comes from MediaPicker.NextFile through the
            // pick path.
            FormsPlatform.ActionSheetAnswer = a => "Buscar en Galería";
            form.TomarFotoCommand.Execute(null);
            // The photo pick gives no visible signal to wait on, so a fixed pause lets it finish
            // before submitting.
            Thread.Sleep(300);
            form.SubmitCommand.Execute(null);
            Answer(true);
            Until(() => Current is ListaRegistroPuntosPage, "the registrations list opens");
            // Exactly one stored registration photo is expected in the server's folder.
            Assert.Single(Directory.GetFiles(Path.Combine(Dir, "api", "public", "registro_puntos")));
            // With the catalog rows deleted, opening the form again makes its load fail on an
            // empty sequence.
            App.CatalogoDataStore.DeleteItemAsync(App.CatalogoDataStore.GetItemAsync(false).Result).Wait();
            Open<RegistroPuntosPageViewModel>("//NavigationTileCardPage/ListaRegistroPuntosPage/RegistroPuntosPage");
            Until(() => Toasted("Sequence contains no elements"), "a failed load is reported");
        }
    }
}
