/*
 * Builds a XAML-compiled page and gives it a NavigationViewModel as binding context.
 */
using CyroVel.ViewModels;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NavigationTileCardPage
    {
        public NavigationTileCardPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model for its bindings.
            BindingContext = new NavigationViewModel();        
        }
    }
}
