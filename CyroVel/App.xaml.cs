/*
 * Sets up the app's shared state when Xamarin.Forms starts. The constructor registers an API
 * connection and one data store per model type with DependencyService, starts the local SQLite
 * service initializing in the background, and then shows the shell. The static properties resolve
 * those registrations by their interfaces, so pages and view models can reach any store through
 * App without holding references. Any of these accessors must be used only after the constructor
 * has run its registrations.
 */
using CyroVel.DataStores;
using CyroVel.Services;
using Syncfusion.Licensing;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

[assembly: XamlCompilation(XamlCompilationOptions.Compile)]
namespace CyroVel
{
    public partial class App : Application
    {
        /// <summary>
        /// Per-instance session values; other code reaches them through Application.Current cast to
        /// App, not statically like the stores below.
        /// </summary>
        public Models.Usuario UsuarioLog { get; set; }
        public string access_token { get; set; }

        public string correo { get; set; }


        /// <summary>
        /// Each accessor calls DependencyService.Get on every access rather than caching. By
        /// default that returns one shared global instance per registered type, so repeated calls
        /// give the same store object.
        /// </summary>
        public static IConexionAPI Conexion => DependencyService.Get<IConexionAPI>();
        public static IDataStore<Models.Canje> CanjeDataStore => DependencyService.Get<IDataStore<Models.Canje>>();
        public static IDataStore<Models.Catalogo> CatalogoDataStore => DependencyService.Get<IDataStore<Models.Catalogo>>();
        public static IDataStore<Models.CatalogoDetalle> CatalogoDetalleDataStore => DependencyService.Get<IDataStore<Models.CatalogoDetalle>>();
        public static IDataStore<Models.Comercio> ComercioDataStore => DependencyService.Get<IDataStore<Models.Comercio>>();
        public static IDataStore<Models.EncargadoPais> EncargadoPaisDataStore => DependencyService.Get<IDataStore<Models.EncargadoPais>>();
        public static IDataStore<Models.EncargadoProducto> EncargadoProductoDataStore => DependencyService.Get<IDataStore<Models.EncargadoProducto>>();
        public static IDataStore<Models.EncargadoSucursal> EncargadoSucursalDataStore => DependencyService.Get<IDataStore<Models.EncargadoSucursal>>();
        public static IDataStore<Models.EncargadoZona> EncargadoZonaDataStore => DependencyService.Get<IDataStore<Models.EncargadoZona>>();
        public static IDataStore<Models.Pais> PaisDataStore => DependencyService.Get<IDataStore<Models.Pais>>();
        public static IDataStore<Models.Premio> PremioDataStore => DependencyService.Get<IDataStore<Models.Premio>>();
        public static IDataStore<Models.PremioHistorico> PremioHistoricoDataStore => DependencyService.Get<IDataStore<Models.PremioHistorico>>();
        public static IDataStore<Models.Producto> ProductoDataStore => DependencyService.Get<IDataStore<Models.Producto>>();
        public static IDataStore<Models.ProductoHistorico> ProductoHistoricoDataStore => DependencyService.Get<IDataStore<Models.ProductoHistorico>>();
        public static IDataStore<Models.RegistroPunto> RegistroPuntoDataStore => DependencyService.Get<IDataStore<Models.RegistroPunto>>();
        public static IDataStore<Models.RegistroPuntoDetalle> RegistroPuntoDetalleDataStore => DependencyService.Get<IDataStore<Models.RegistroPuntoDetalle>>();
        public static IDataStore<Models.Sucursal> SucursalDataStore => DependencyService.Get<IDataStore<Models.Sucursal>>();
        public static IDataStore<Models.TipoDocumento> TipoDocumentoDataStore => DependencyService.Get<IDataStore<Models.TipoDocumento>>();
        public static IDataStore<Models.TipoUsuario> TipoUsuarioDataStore => DependencyService.Get<IDataStore<Models.TipoUsuario>>();
        public static IDataStore<Models.TipoProducto> TipoProductoDataStore => DependencyService.Get<IDataStore<Models.TipoProducto>>();
        public static IDataStore<Models.Usuario> UsuarioDataStore => DependencyService.Get<IDataStore<Models.Usuario>>();
        public static IDataStore<Models.Zona> ZonaDataStore => DependencyService.Get<IDataStore<Models.Zona>>();
        public static IDataStore<Models.TipoConsulta> TipoConsultaDataStore => DependencyService.Get<IDataStore<Models.TipoConsulta>>();
        public static IDataStore<Models.Consulta> ConsultaDataStore => DependencyService.Get<IDataStore<Models.Consulta>>();

        /// <summary>
        /// Read once when the type is initialized, so a later change to the environment variable
        /// has no effect; the fallback ends in a slash because ImageServerPath appends to it
        /// directly.
        /// </summary>
        public static string baseUrl { get; } = System.Environment.GetEnvironmentVariable("CYROVEL_BASE_URL") ?? "https://app.example/";
        public static string ImageServerPath { get; } = $"{baseUrl}public/images/";
        /// <summary>
        /// One shared instance for the whole process; the constructor starts its initialization.
        /// </summary>
        public static BaseService SQLite { get; } = new BaseService();
        public App()
        {
            InitializeComponent();

            // Registered right after InitializeComponent and before MainPage is built, so it is in
            // place before any page is created.
            SyncfusionLicenseProvider.RegisterLicense("YOUR-SYNCFUSION-LICENSE-KEY");



            // Each registration binds a concrete class so that Get on its interface, such as
            // IConexionAPI or IDataStore of the model, finds it. These must precede the first
            // accessor call, which AppShell may trigger.
            DependencyService.Register<ConexionAPI>();
            DependencyService.Register<CanjeDataStore>();
            DependencyService.Register<CatalogoDataStore>();
            DependencyService.Register<CatalogoDetalleDataStore>();
            DependencyService.Register<ComercioDataStore>();
            DependencyService.Register<EncargadoPaisDataStore>();
            DependencyService.Register<EncargadoProductoDataStore>();
            DependencyService.Register<EncargadoSucursalDataStore>();
            DependencyService.Register<EncargadoZonaDataStore>();
            DependencyService.Register<PaisDataStore>();
            DependencyService.Register<PremioDataStore>();
            DependencyService.Register<PremioHistoricoDataStore>();
            DependencyService.Register<ProductoDataStore>();
            DependencyService.Register<ProductoHistoricoDataStore>();
            DependencyService.Register<RegistroPuntoDataStore>();
            DependencyService.Register<RegistroPuntoDetalleDataStore>();
            DependencyService.Register<SucursalDataStore>();
            DependencyService.Register<TipoDocumentoDataStore>();
            DependencyService.Register<TipoUsuarioDataStore>();
            DependencyService.Register<TipoProductoDataStore>();
            DependencyService.Register<UsuarioDataStore>();
            DependencyService.Register<ZonaDataStore>();
            DependencyService.Register<ConsultaDataStore>();
            DependencyService.Register<TipoConsultaDataStore>();
            // Initialization runs on a pool thread and is not awaited, so the shell below is
            // created while the database may still be opening; code that touches SQLite early
            // cannot assume it has finished.
            _ = Task.Factory.StartNew(async () => await SQLite.Initialize()).ConfigureAwait(true);
            MainPage = new AppShell();
        }

        /// <summary>
        /// The lifecycle hooks are left empty, so starting, sleeping and resuming do no work of
        /// their own.
        /// </summary>
        protected override void OnStart()
        {
        }

        protected override void OnSleep()
        {
        }

        protected override void OnResume()
        {
        }
    }
}
