/*
 * Code-behind for a Grid view whose layout is defined in compiled XAML and whose members the
 * linker keeps.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
namespace CyroVel.Views.Templates
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class NavigationTileTemplate : Grid
    {
        public NavigationTileTemplate()
        {
            // Loads the children declared in the XAML; without this call the Grid stays empty.
            InitializeComponent();
        }
    }
}
