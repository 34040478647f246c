/*
 * Code-behind for a Xamarin.Forms page whose XAML layout is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CyroVel.ViewModels;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleForgotPasswordPage : ContentPage
    {
        public SimpleForgotPasswordPage()
        {
            // Builds the XAML-defined controls, so they exist only after this call.
            InitializeComponent();
        }
    }
}
