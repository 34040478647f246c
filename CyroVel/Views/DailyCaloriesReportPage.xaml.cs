/*
 * Code-behind for a Xamarin.Forms page whose XAML is compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [Preserve(AllMembers = true)]
    public partial class DailyCaloriesReportPage : ContentPage
    {
        public DailyCaloriesReportPage()
        {
            // Builds the page's content from its XAML; named elements stay null until this runs.
            InitializeComponent();
        }
    }
}
