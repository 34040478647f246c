/*
 * Code-behind for a XAML resource dictionary compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BoxViewStyles : ResourceDictionary
    {
        public BoxViewStyles()
        {
            // Fills the dictionary with the entries declared in its XAML.
            InitializeComponent();
        }
    }
}
