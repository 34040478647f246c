/*
 * Code-behind for a resource dictionary whose entries are defined in its build-compiled XAML.
 */
using CyroVel.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EntryStyles : ResourceDictionary
    {
        public EntryStyles()
        {
            // Required so the XAML-declared resources are added to this dictionary.
            InitializeComponent();
        }
    }
}
