/*
 * Builds the catalog page from its compiled XAML and binds it to a new view model.
 */
using CyroVel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CatalogoPage : ContentPage
    {
        public CatalogoPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model, and child elements inherit it as their
            // binding context.
            BindingContext = new CatalogoPageViewModel();
        }
    }
}
