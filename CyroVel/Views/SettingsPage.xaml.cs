/*
 * Code-behind of the settings page; each instance gets a new SettingsPageViewModel as its binding
 * context.
 */
using CyroVel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage
    {
        public SettingsPage()
        {
            InitializeComponent();
            BindingContext = new SettingsPageViewModel();
        }
    }
}
