using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CyroVel.ViewModels
{
    /// <summary>
    /// View model of the page shown when a permission the app needs is not granted.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LocationDeniedPageViewModel : BaseViewModel
    {
        public static LocationDeniedPageViewModel BindingContext => new LocationDeniedPageViewModel();

        public LocationDeniedPageViewModel()
        {
            GoBackCommand = new Command(async () => await Shell.Current.Navigation.PopModalAsync(true));
        }

        public string ImagePath { get; } = "LocationDenied.svg";

        public string Header { get; } = "Permiso denegado";

        public string Content { get; } = "Para usar esta función, permite el acceso en la configuración de tu dispositivo.";

        public Command GoBackCommand { get; }
    }
}
