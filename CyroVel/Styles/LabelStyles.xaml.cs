/*
 * A XAML-defined resource dictionary, compiled at build time, with all members kept from linker
 * removal.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace CyroVel.Styles
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LabelStyles : ResourceDictionary
	{
		public LabelStyles ()
		{
			// Fills the dictionary from its paired XAML; without this call it stays empty.
			InitializeComponent ();
		}
	}
}
