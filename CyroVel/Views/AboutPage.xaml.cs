/*
 * Code-behind that builds the about page from its XAML layout.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    public partial class AboutPage : ContentPage
    {
        public AboutPage()
        {
            // Also creates the AboutViewModel that the title and button bind to.
            InitializeComponent();
        }
    }
}
