/*
 * Supplies the about page's title, the app's version and a fixed description.
 */
namespace CyroVel.ViewModels.About
{
    /// <summary>
    /// View model for the about us page.
    /// </summary>
    public class AboutUsViewModel : BaseViewModel
    {
        public AboutUsViewModel()
        {
            Title = "Acerca de";
            ProductVersion = typeof(AboutUsViewModel).Assembly.GetName().Version.ToString(3);
            ProductDescription = "CyroVel premia tus ventas: registra tus facturas y tickets, acumula puntos y canjéalos por premios del catálogo.";
        }

        public string ProductVersion { get; }

        public string ProductDescription { get; }
    }
}
