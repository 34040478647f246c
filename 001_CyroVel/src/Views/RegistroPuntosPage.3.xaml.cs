using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using CyroVel.Data;
using CyroVel.Models;
using Acr.UserDialogs;

namespace CyroVel.Views
{
    [Preserve(AllMembers = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistroPuntosPage : ContentPage
    {
        public RegistroPuntosPage()
        {
        }
    }
}
