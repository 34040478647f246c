/*
 * Sets up the app's Shell navigation. After the XAML-defined shell is built, the constructor maps
 * route strings to page types so pages can be opened by route. Each route starts with a parent
 * page name, grouping the login, home-tile and settings flows. Several page types are reachable
 * under more than one route.
 */
using CyroVel.Views;
using Xamarin.Forms;

namespace CyroVel
{
    public partial class AppShell : Xamarin.Forms.Shell
    {
        public AppShell()
        {
            // Builds the shell from XAML before any extra routes are registered.
            InitializeComponent();

            //Rutas de Login (SimpleLoginPage)
            Routing.RegisterRoute("SimpleLoginPage/SimpleSignUpPage", typeof(UsuarioPage));
            Routing.RegisterRoute("SimpleLoginPage/SimpleForgotPasswordPage", typeof(SimpleForgotPasswordPage));
            // Code entry and reset both sit directly under the forgot-password route rather than
            // under each other.
            Routing.RegisterRoute("SimpleLoginPage/SimpleForgotPasswordPage/IngresoCodigoPage", typeof(IngresoCodigoPage));
            Routing.RegisterRoute("SimpleLoginPage/SimpleForgotPasswordPage/SimpleResetPasswordPage", typeof(SimpleResetPasswordPage));

            Routing.RegisterRoute("NavigationTileCardPage/ListaRegistroPuntosPage", typeof(ListaRegistroPuntosPage));
            Routing.RegisterRoute("NavigationTileCardPage/ListaRegistroPuntosPage/RegistroPuntosPage", typeof(RegistroPuntosPage));

            //Rutas de ActionsPage (NavigationTileCardPage)
            Routing.RegisterRoute("NavigationTileCardPage/CatalogoPage", typeof(CatalogoPage));
            Routing.RegisterRoute("NavigationTileCardPage/PremiosPage", typeof(PremiosPage));
            Routing.RegisterRoute("NavigationTileCardPage/ListaCanjePuntosPage", typeof(ListaCanjePuntosPage));
            // PremiosPage gets a second route under the redemption list, so the same page type
            // opens from two places.
            Routing.RegisterRoute("NavigationTileCardPage/ListaCanjePuntosPage/PremiosPage2", typeof(PremiosPage));

            //Rutas de ConfigurationPage (SettingsPage)
            Routing.RegisterRoute("SettingsPage/SimpleSignUpPage_MOD", typeof(UsuarioPage));
            Routing.RegisterRoute("SettingsPage/SimpleAboutUsPage", typeof(SimpleAboutUsPage));
            Routing.RegisterRoute("SettingsPage/ConsultaPage", typeof(ConsultaPage));
            // Settings reuses the code-entry and reset-password pages from the login flow under
            // its own prefix.
            Routing.RegisterRoute("SettingsPage/IngresoCodigoPage", typeof(IngresoCodigoPage));
            Routing.RegisterRoute("SettingsPage/SimpleResetPasswordPage", typeof(SimpleResetPasswordPage));
        }
    }
}
