/*
 * Builds a page from compiled XAML and hides its Cuenta element whenever the running App has a
 * UsuarioLog set.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleResetPasswordPage : ContentPage
    {
        public SimpleResetPasswordPage()
        {
            InitializeComponent();

            if (((App)Application.Current).UsuarioLog != null)
            {
                // Cuenta exists only once InitializeComponent has loaded the XAML, so this step
                // must come after it.
                Cuenta.IsVisible = false;
            }
        }
    }
}
