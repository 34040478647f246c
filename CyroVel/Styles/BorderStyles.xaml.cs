/*
 * A resource dictionary whose XAML is compiled at build time and whose resources are loaded when
 * an instance is constructed.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace CyroVel.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [global::Xamarin.Forms.Internals.PreserveAttribute(AllMembers=true)]
    public partial class BorderStyles : global::Xamarin.Forms.ResourceDictionary
    {
    	
    	public BorderStyles()
    	{
    		// Fills this dictionary with the resources declared in its paired XAML markup.
    		this.InitializeComponent();
    	}
    }
}
