/*
 * Xamarin.Forms page code-behind that builds its compiled XAML layout, then binds it to a new view
 * model.
 */
using CyroVel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ListaRegistroPuntosPage : ContentPage
    {
        public ListaRegistroPuntosPage()
        {
            InitializeComponent();
            // Each page instance gets its own view model, so no binding state is shared between
            // pages.
            BindingContext = new ListaRegistroPuntosPageViewModel();
        }
    }
}
