using Xamarin.Forms;
using Syncfusion.SfGauge.XForms;
using Xamarin.Forms.Xaml;

namespace CyroVel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistroPuntosPage : ContentPage
    {
        public RegistroPuntosPage()
        {
            InitializeComponent();
        }
    }
}
