/*
 * Backs a resource dictionary whose entries are declared in its paired XAML, compiled at build
 * time.
 */
using Xamarin.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Xamarin.Essentials;
using Syncfusion.ListView.XForms;

namespace CyroVel.Styles
{
    [Xamarin.Forms.Xaml.XamlCompilation(Xamarin.Forms.Xaml.XamlCompilationOptions.Compile)]
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public partial class ListViewStyles : ResourceDictionary
    {
        public ListViewStyles()
        {
            // Loads the XAML entries; without this call the dictionary would hold none of them.
            InitializeComponent();
        }
    }
}
