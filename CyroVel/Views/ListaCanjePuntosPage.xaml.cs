/*
 * Code-behind of the redemption list page; each new page instance gets its own
 * ListaCanjePuntosPageViewModel as its binding context.
 */
using CyroVel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaCanjePuntosPage : ContentPage
    {
        public ListaCanjePuntosPage()
        {
            InitializeComponent();
            BindingContext = new ListaCanjePuntosPageViewModel();
        }
    }
}
