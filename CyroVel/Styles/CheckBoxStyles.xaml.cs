/*
 * Loads this XAML-compiled resource dictionary of check-box styles; the constructor only calls
 * InitializeComponent.
 */
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CheckBoxStyles : ResourceDictionary
    {
        public CheckBoxStyles()
        {
            InitializeComponent();
        }
    }
}
