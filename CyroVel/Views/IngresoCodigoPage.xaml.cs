/*
 * Builds the code-entry page from its compiled XAML and hides the Cuenta element when the app
 * already holds a logged-in user.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CyroVel.Behaviors;
using CyroVel.Controls;

using CyroVel.ViewModels;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IngresoCodigoPage : ContentPage
    {
        /// <summary>
        /// Inicializa la instancia
        /// de la página.
        /// </summary>
        public IngresoCodigoPage()
        {
            // Must run before Cuenta is used, because it creates the named XAML elements.
            InitializeComponent();

            // Cuenta stays visible when UsuarioLog is null.
            if (((App)Application.Current).UsuarioLog != null)
            {
                Cuenta.IsVisible = false;
            }
         
        }
    }
}
