/*
 * Code-behind for a XAML resource dictionary of styles, whose constructor loads the compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace CyroVel.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class TextInputLayoutStyles : ResourceDictionary
    {
        public TextInputLayoutStyles()
        {
            InitializeComponent();
        }
    }
}
