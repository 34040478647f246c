/*
 * Builds the page's XAML layout, then binds it to a static view-model context.
 */
using CyroVel.ViewModels;
using Xamarin.Forms;

namespace CyroVel.Views
{
    public partial class LocationDeniedPage : ContentPage
    {
        public LocationDeniedPage()
        {
            InitializeComponent();
            // Set after InitializeComponent so the XAML-created elements exist to inherit it.
            BindingContext = LocationDeniedPageViewModel.BindingContext;
        }
    }
}
