/*
 * Code-behind for a compiled XAML resource dictionary whose members are kept from removal by the
 * linker.
 */
using Xamarin.Forms;
using Syncfusion.XForms.Buttons;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xamarin.Essentials;

namespace CyroVel.Styles
{
	[Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class RadioButtonStyles : ResourceDictionary
    {
        public RadioButtonStyles ()
		{
			// Fills the dictionary from its XAML, so its entries exist once construction ends.
			InitializeComponent ();
		}
    }
}
