/*
 * Builds the four tiles of the actions page and navigates when one is tapped. The tapped tile is
 * identified by its position in NavigationList, so the order of the items in the constructor
 * decides each tile's route. While a navigation is running, IsBusy makes further taps do nothing.
 * Any exception is shown as an IndianRed toast.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using CyroVel.Models;
using Xamarin.Forms;


namespace CyroVel.ViewModels
{
    /// <summary>
    /// Tiles of the actions page (NavigationTileCardPage); a tapped tile opens its route.
    /// </summary>
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    public class NavigationViewModel : BaseViewModel
    {
        private Command<object> itemTappedCommand;

        public NavigationViewModel()
        {
            NavigationList = new ObservableCollection<NavigationModel>
            {
                new NavigationModel { ItemName = "Catálogo", ItemDescription = "Productos participantes y sus puntos", ItemImage = "catalogo.png" },
                new NavigationModel { ItemName = "Premios", ItemDescription = "Canjea tus puntos por premios", ItemImage = "premios.png" },
                new NavigationModel { ItemName = "Registro de puntos", ItemDescription = "Registra tus facturas y tickets", ItemImage = "registro.png" },
                new NavigationModel { ItemName = "Canjes", ItemDescription = "Estado de tus canjes", ItemImage = "canjes.png" },
            };
        }

        public ObservableCollection<NavigationModel> NavigationList { get; }

        /// <summary>
        /// The command is created on first read and reused afterwards.
        /// </summary>
        public Command<object> ItemTappedCommand => itemTappedCommand ?? (itemTappedCommand = new Command<object>(NavigateToNextPage));

        private async void NavigateToNextPage(object selectedItem)
        {
            if (!(selectedItem is NavigationModel item) || IsBusy)
                return;
            IsBusy = true;
            try
            {
                // IndexOf returns -1 for an item that is not in the list; that matches no case, so
                // nothing happens.
                switch (NavigationList.IndexOf(item))
                {
                    case 0:
                        var hoy = DateTime.Now;
                        // Picks the first stored catalogue with FechaInicio <= now <= FechaFin,
                        // both ends inclusive; for example, a catalogue running from the 1st to
                        // the 31st matches on the 15th.
                        var catalogo = (await App.CatalogoDataStore.GetItemAsync(false)).FirstOrDefault(x => x.FechaInicio <= hoy && x.FechaFin >= hoy);
                        if (catalogo == null)
                        {
                            mensajeToast(new Toast { mensaje = "No hay catálogo acitvo, consultar con administración", color = Color.IndianRed });
                            // Returning here still runs the finally block, so IsBusy is cleared.
                            return;
                        }
                        // The catalogue's id goes into the route as the ItemId query parameter.
                        await Shell.Current.GoToAsync($"//NavigationTileCardPage/CatalogoPage?ItemId={catalogo.IdCatalogo}");
                        break;
                    case 1:
                        await Shell.Current.GoToAsync("//NavigationTileCardPage/PremiosPage");
                        break;
                    case 2:
                        await Shell.Current.GoToAsync("//NavigationTileCardPage/ListaRegistroPuntosPage");
                        break;
                    case 3:
                        await Shell.Current.GoToAsync("//NavigationTileCardPage/ListaCanjePuntosPage");
                        break;
                }
            }
            catch (Exception ex)
            {
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
            finally
            {
                IsBusy = false;
            }
        }
    }
}
