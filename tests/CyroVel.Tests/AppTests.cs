// The app's jobs, run through the real App, AppShell, pages and view models against the local Web API
// replacement (started in-process on a free port) and a temporary SQLite file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Acr.UserDialogs;
using CyroVel.Host;
using CyroVel.ViewModels;
using CyroVel.Views;
using Xamarin.Forms;
using Xunit;

namespace CyroVel.Tests
{
    public class AppTests
    {
        static readonly List<string> Toasts = new List<string>();
        static readonly string Dir = Directory.CreateTempSubdirectory("cyrovel-tests").FullName;

        static AppTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}";
            listener.Stop();
            Environment.SetEnvironmentVariable("CYROVEL_BASE_URL", url + "/");
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Dir);
            WebApi.Server.Build(url, Path.Combine(Dir, "api")).StartAsync().Wait();
            UserDialogs.Output = text => { lock (Toasts) Toasts.Add(text); };
            FormsPlatform.Init();
        }

        static Page Current
        {
            get
            {
                var section = Shell.Current.CurrentItem.CurrentItem;
                return Shell.Current.Navigation.ModalStack.LastOrDefault() ?? (section.Stack.Count > 1 ? section.Stack.Last()
                    : ((IShellContentController)section.CurrentItem).GetOrCreateContent());
            }
        }

        static void Until(Func<bool> done, string what)
        {
            for (int i = 0; i < 200 && !done(); i++) Thread.Sleep(50);
            Assert.True(done(), what);
        }

        static bool Toasted(string text) { lock (Toasts) return Toasts.Any(t => t.Contains(text)); }

        static void Answer(bool ok)
        {
            Until(() => ((UserDialogs)UserDialogs.Instance).PendingConfirm != null, "a confirmation is asked");
            ((UserDialogs)UserDialogs.Instance).Answer(ok);
        }

        static LoginPageViewModel Start()
        {
            lock (Toasts) Toasts.Clear();
            FormsPlatform.Attach(new App());
            Until(() => Current is SimpleLoginPage, "the login page opens");
            return (LoginPageViewModel)Current.BindingContext;
        }

        static void Login(string email = "demo@cyrovel.test", string password = "Demo1234")
        {
            var login = Start();
            login.Email.Value = email;
            login.Password.Value = password;
            login.LoginCommand.Execute(null);
            Until(() => Current is DailyCaloriesReportPage, "the home report opens");
        }

        [Fact]
        public void Login_OpensHomeReportWithApprovedPointsLessApprovedRedemptions()
        {
            Login();
            var report = (DailyCaloriesReportPageViewModel)Current.BindingContext;
            Until(() => report.PuntosAcumulados > 0, "points are shown");
            Assert.Equal(400, report.PuntosAcumulados);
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
        public void Login_WithEmptyFieldsIsNotSent()
        {
            var login = Start();
            login.Email.Value = "";
            login.LoginCommand.Execute(null);
            Assert.False(login.Email.IsValid);
            Assert.False(login.Password.IsValid);
            Assert.IsType<SimpleLoginPage>(Current);
        }

        [Fact]
        public void Redeem_RefusesPrizeAboveThePointsAndRegistersOneWithin()
        {
            Login();
            Shell.Current.GoToAsync("//NavigationTileCardPage/PremiosPage").Wait();
            var prizes = (PremiosPageViewModel)Current.BindingContext;
            Until(() => prizes.NavigationList?.Count == 3, "the prizes are listed");
            prizes.ItemTappedCommand.Execute(prizes.NavigationList.Single(p => p.ItemRating > 1000));
            Answer(true);
            Until(() => Toasted("No tienes puntos suficientes"), "a prize above the points is refused");
            prizes.ItemTappedCommand.Execute(prizes.NavigationList.Single(p => p.ItemRating == 300));
            Answer(true);
            Until(() => Current is ListaCanjePuntosPage, "the redemptions list opens");
        }

        [Fact]
        public void RegisterPoints_WithPhotoIsListedAndItsPhotoKept()
        {
            Login();
            Shell.Current.GoToAsync("//NavigationTileCardPage/ListaRegistroPuntosPage/RegistroPuntosPage").Wait();
            var form = (RegistroPuntosPageViewModel)Current.BindingContext;
            Until(() => form.Productos?.Count > 0 && form.TipoDocumentos?.Count > 0, "the form's lists are loaded");
            form.TipoDocumento = form.TipoDocumentos[0];
            form.NumeroDocumento = "T-" + Guid.NewGuid().ToString("N").Substring(0, 6);
            form.Producto = form.Productos[0];
            form.CantidadProducto = 2;
            form.AgregarCommand.Execute(null);
            var photo = Path.Combine(Dir, "factura.jpg");
            File.WriteAllBytes(photo, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            Xamarin.Essentials.MediaPicker.NextFile = photo;
            FormsPlatform.ActionSheetAnswer = a => "Buscar en Galería";
            form.TomarFotoCommand.Execute(null);
            Thread.Sleep(300);
            form.SubmitCommand.Execute(null);
            Answer(true);
            Until(() => Current is ListaRegistroPuntosPage, "the registrations list opens");
            Assert.Single(Directory.GetFiles(Path.Combine(Dir, "api", "public", "registro_puntos")));
        }
    }
}
