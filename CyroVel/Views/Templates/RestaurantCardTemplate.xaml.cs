/*
 * Card grid that builds itself from its compiled XAML; Preserve keeps its members from being
 * removed by the linker.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views.Templates
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestaurantCardTemplate : Grid
    {
        public RestaurantCardTemplate()
        {
            InitializeComponent();
        }
    }
}
