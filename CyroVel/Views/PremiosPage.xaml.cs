/*
 * Compiled XAML page whose constructor loads its markup, then binds it to a new
 * PremiosPageViewModel.
 */
using CyroVel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PremiosPage : ContentPage
    {
        public PremiosPage()
        {
            InitializeComponent();

            // Each page instance gets its own view model, so state is not shared between pages.
            BindingContext = new PremiosPageViewModel();
        }
    }
}
