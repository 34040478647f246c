/*
 * Lists the prizes from the local prize store and redeems one when it is tapped. Each Premio is
 * copied into a Restaurant, with its point cost both in ItemRating and as text in Offer. A tap
 * asks for confirmation and posts a Canje to the web API. On code 200 it stores the returned
 * redemption, sends two MessagingCenter messages and opens the redemption list. IsBusy blocks
 * another redemption until the current one ends.
 */
using System;
using System.Collections.ObjectModel;
using Acr.UserDialogs;
using CyroVel.Enum;
using CyroVel.Models;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CyroVel.ViewModels
{
    /// <summary>
    /// Prizes of the stored catalogue; a tapped prize is redeemed against the user's points.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class PremiosPageViewModel : BaseViewModel
    {
        private ObservableCollection<Restaurant> navigationList;
        private Command<object> itemTappedCommand;

        public PremiosPageViewModel()
        {
            // cargaInicial is async void, so the constructor returns before the prizes load, and
            // NavigationList stays null until then.
            cargaInicial();
        }

        public ObservableCollection<Restaurant> NavigationList { get => navigationList; private set => SetProperty(ref navigationList, value); }

        public Command<object> ItemTappedCommand => itemTappedCommand ?? (itemTappedCommand = new Command<object>(CanjearPremio));

        async void cargaInicial()
        {
            var lista = new ObservableCollection<Restaurant>();
            foreach (Premio premio in await App.PremioDataStore.GetItemAsync(false))
            {
                // N2 uses two decimals and the group separators of the current culture, so 1500
                // points shows as "1,500.00 PTS" under an English culture.
                lista.Add(new Restaurant
                {
                    ID = premio.IdPremio,
                    Name = premio.NombrePremio,
                    Description = premio.DescripcionPremio,
                    RestaurantImage = premio.ImagenPremio,
                    ItemRating = premio.CantidadPuntosPremio,
                    Offer = premio.CantidadPuntosPremio.ToString("N2") + " PTS"
                });
            }
            // Assigning the finished collection raises one change for the whole list instead of
            // one per prize.
            NavigationList = lista;
        }

        async void CanjearPremio(object obj)
        {
            if (!(obj is Restaurant premio) || IsBusy)
                return;
            IsBusy = true;

            Toast toast = new Toast();
            var opcion = await UserDialogs.Instance.ConfirmAsync(new ConfirmConfig()
            {
                Title = "Confirme",
                Message = $"¿Desea canjear {premio.Name} por {premio.Offer}?",
                CancelText = "Cancelar",
                OkText = "Sí, canjear"
            });
            // A declined confirmation clears IsBusy here, because the try and finally below are
            // not reached.
            if (!opcion)
            {
                IsBusy = false;
                return;
            }

            // The loading dialog stays up until the finally block hides it, however the request
            // ends.
            var progress = UserDialogs.Instance.Loading("Enviando tu canje...", null, null, true);
            try
            {
                dataJson = new DataJson();
                dataJson.Canje.Add(new Canje
                {
                    IdPremio = premio.ID,
                    IdEncargadoSucursal = ((App)Application.Current).UsuarioLog.IdEncargadoSucursal,
                    CantidadPuntosCanje = premio.ItemRating,
                    Creado = DateTime.Now
                });

                // Sends the redemption to the Canje endpoint and allows up to 10 minutes.
                respuestaWebApi = await App.Conexion.ServicioAsync("Canje", TipoEnvio.POST, dataJson, TipoTiempo.Minutos, 10);
                if (respuestaWebApi.code == 200)
                {
                    await App.CanjeDataStore.AddItemAsync(respuestaWebApi.data.Canje);
                    MessagingCenter.Send(this, "CargarDashBoard3");
                    MessagingCenter.Send(this, "CargarListaRegistroCanje");
                    toast.mensaje = "Tu canje ha sido registrado!";
                    mensajeToast(toast);
                    await Shell.Current.GoToAsync("//NavigationTileCardPage/ListaCanjePuntosPage");
                }
                else
                {
                    // Any other code shows the server's message in an OrangeRed toast and leaves
                    // the user on this page.
                    toast.mensaje = respuestaWebApi.message;
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);
                }
            }
            catch (Exception ex)
            {
                toast.mensaje = ex.Message;
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }
            finally
            {
                progress.Hide();
                IsBusy = false;
            }
        }
    }
}
