/*
 * Code-behind for a XAML resource dictionary whose markup is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Syncfusion.XForms.Graphics;

namespace CyroVel.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class GradientViewStyles : ResourceDictionary
    {
        public GradientViewStyles()
        {
			// Fills this dictionary with the resources declared in its paired XAML.
			InitializeComponent();
		}
	}
}
