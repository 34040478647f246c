/*
 * Code-behind for an about page that loads its compiled XAML layout and gives the page a new view
 * model to bind against.
 */
using CyroVel.ViewModels.About;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SimpleAboutUsPage
    {
        public SimpleAboutUsPage()
        {
            InitializeComponent();

            // Each page instance creates its own view model, assigned after InitializeComponent
            // has built the XAML elements.
            BindingContext = new AboutUsViewModel();
        }
    }
}
