/*
 * Login page whose constructor builds its layout from the XAML markup; it holds private references
 * to email and password entries, their validation labels and a forgot-password button.
 */
using Syncfusion.ListView.XForms;
using CyroVel.Controls;
using CyroVel.Services;
using CyroVel.Views.Templates;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class SimpleLoginPage : ContentPage
    {
        private BorderlessEntry EmailEntry;
        private BorderlessEntry PasswordEntry;
        private Label PasswordValidationLabel;
        private Label EmailValidationLabel;
        private Syncfusion.XForms.Buttons.SfButton ForgotPasswordButton;

        public SimpleLoginPage()
        {
            // Builds the page's controls from the XAML, which the XamlCompilation attribute
            // compiles at build time.
            InitializeComponent();
        }
    }
}
