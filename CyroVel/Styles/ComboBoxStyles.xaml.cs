/*
 * Backs a compiled XAML resource dictionary whose entries are loaded at construction.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Styles
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ComboBoxStyles : ResourceDictionary
    {
        public ComboBoxStyles()
        {
            // Fills this dictionary from its paired XAML markup.
            InitializeComponent();
        }
    }
}
