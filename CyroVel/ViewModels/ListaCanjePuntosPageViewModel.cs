/*
 * Shows the user's point-redemption records as order cards, with a command to start a new
 * redemption and one to download fresh records. cargaInicial reads redemptions from the local
 * store newest first, looks up each prize, works out a status text and refills OrderDetails. It
 * runs at construction, on the "CargarListaRegistroCanje" message from PremiosPageViewModel, on
 * pull-to-refresh and after CargarRegistro stores downloaded data. NuevoRegistro and
 * CargarRegistro share IsBusy, so a tap is ignored while either is running. Assigning MyOrders
 * also replaces OrderDetails through GetProducts.
 */
using System;
using Xamarin.Forms;
using CyroVel.Views;
using Acr.UserDialogs;
using System.Threading.Tasks;
using CyroVel.Models;
using System.Linq;
using CyroVel.Enum;
using Plugin.Permissions.Abstractions;
using Plugin.Permissions;
using System.Runtime.Serialization;
using System.Collections.ObjectModel;
using System.Collections.Generic;

namespace CyroVel.ViewModels
{
    [Xamarin.Forms.Internals.Preserve(AllMembers = true)]
    [DataContract]
    public class ListaCanjePuntosPageViewModel : BaseViewModel
    {
        ObservableCollection<Orders> orderDetails;
        ObservableCollection<Orders> myOrders;
        Command itemSelectedCommand;
        Command nuevoRegistroCommand;
        Command recargarRegistroCommand;
        bool isRefreshing;

        public Command<object> RefreshCommand { get; set; }
        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set
            {
                isRefreshing = value;
                OnPropertyChanged("IsRefreshing");
            }
        }

        public ListaCanjePuntosPageViewModel()
        {
                // Not awaited, so the constructor returns before the list is filled; load errors
                // appear as a toast inside cargaInicial.
                cargaInicial();
                // Removing any earlier subscription first keeps this instance from registering the
                // handler twice for the same message.
                MessagingCenter.Unsubscribe<PremiosPageViewModel>(this, "CargarListaRegistroCanje");

                MessagingCenter.Subscribe<PremiosPageViewModel>(this, "CargarListaRegistroCanje", (sender) => {
                    cargaInicial();
                });

                RefreshCommand = new Command<object>(PullToRefresh_Refreshing);
        }
        private async void PullToRefresh_Refreshing(object obj)
        {

            // IsRefreshing stays true for the whole reload so the pull-to-refresh indicator is
            // shown until cargaInicial finishes.
            IsRefreshing = true;
            await cargaInicial();

            IsRefreshing = false;
             
        }
        async Task cargaInicial()
        {
            try
            {
                // A new collection replaces the old one up front, so if a step fails the list
                // shows only the cards added before the error.
                OrderDetails = new ObservableCollection<Orders>();
                // Sorting by IdCanje descending puts the highest id first.
                IList<Canje> ListaRegistrosCanje = (await App.CanjeDataStore.GetItemAsync(false)).OrderByDescending(x => x.IdCanje).ToList();
                foreach (Canje item in ListaRegistrosCanje)
                {


                    // The checks run in order and the first match wins: not approved and no
                    // approver gives "En Verificación", not approved with an approver gives
                    // "Anulado", approved but not delivered gives "Entrega Pendiente", and
                    // approved and delivered gives "Entregado".
                    string status = "Indefinido";
                    if (!item.AprobadoCanje && !item.IdUsuarioAprueba.HasValue) status = "En Verificación";
                    else if (!item.AprobadoCanje && item.IdUsuarioAprueba.HasValue) status = "Anulado";
                    else if (item.AprobadoCanje && !item.EntregadoCanje) status = "Entrega Pendiente";
                    else if (item.EntregadoCanje) status = "Entregado";

                    

                    // One store lookup per record, keyed by the prize id as a string; the Orders
                    // fields are reused, with OrderID holding the creation date and ProductImage
                    // the point amount, e.g. 1500 becomes "1,500.00 PTS" in an English culture.
                    PremioHistorico RegistroPremioCatalogo = await App.PremioHistoricoDataStore.GetItemAsync(item.IdPremio.ToString());

                    OrderDetails.Add(
                          new Orders
                          {
                              Description = RegistroPremioCatalogo.DescripcionPremio,
                              Name = RegistroPremioCatalogo.NombrePremio,
                              OrderID = item.Creado.ToString("dd/MM/yyyy"),
                              Status = status,
                              ProductImage = item.CantidadPuntosCanje.ToString("N2")  + " PTS"
                          });
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a prize lookup coming back empty, ends the loop and shows
                // its message.
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
        }

        /// <summary>
        /// Serialized under the name "orders".
        /// </summary>
        [DataMember(Name = "orders")]
        public ObservableCollection<Orders> MyOrders
        {
            get { return myOrders; }
            set
            {
                if (myOrders == value)
                    return;
                SetProperty(ref myOrders, value);
                // Each new value is also copied into OrderDetails, which the list displays.
                GetProducts(MyOrders);

            }
        }

        public ObservableCollection<Orders> OrderDetails
        {
            get { return orderDetails; }
            private set
            {
                // Assigning the same instance again raises no change notification.
                if (orderDetails == value)
                    return;
                SetProperty(ref orderDetails, value);
            }
        }
        public Command ItemSelectedCommand
        {
            // Created on first read and reused after that.
            get { return itemSelectedCommand ?? (itemSelectedCommand = new Command(ItemSelected)); }
        }
        public Command NuevoRegistroCommand
        {
            get { return nuevoRegistroCommand ?? (nuevoRegistroCommand = new Command(NuevoRegistro)); }
        }
        public Command RecargarRegistroCommand
        {
            get { return recargarRegistroCommand ?? (recargarRegistroCommand = new Command(CargarRegistro)); }
        }
        /// <summary>
        /// Selecting an item currently has no effect.
        /// </summary>
        void ItemSelected(object attachedObject)
        {
        }
        async void NuevoRegistro()
        {
                // IsBusy drops repeated taps while a command is already running.
                if (!IsBusy)
                {
                    IsBusy = true;
                    Toast toast = new Toast();
                    /* validar catalogo activo */
                    IList<Catalogo> catalogoActivo = await App.CatalogoDataStore.GetItemAsync(false);
                    // With no active catalogue the user is told why, IsBusy is released and no
                    // navigation happens.
                    if (catalogoActivo.Count == 0)
                    {
                        toast.mensaje = "No hay catálogo acitvo, consultar con administración";
                        toast.color = Color.IndianRed;
                        mensajeToast(toast);
                        IsBusy = false;
                    }else
                    {
                        // The loading dialog is hidden in finally whether navigation succeeds or
                        // throws.
                        var progress = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
                        try
                        {


                            await Shell.Current.GoToAsync("//NavigationTileCardPage/ListaCanjePuntosPage/PremiosPage2");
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
        async void CargarRegistro()
        {
                if (!IsBusy)
                {
                    
                        // Set before the first await, so a second tap during the download is
                        // ignored.
                        IsBusy = true;
                        Toast toast = new Toast();
                        var progress = UserDialogs.Instance.Loading("Actualizando tus registros...", null, null, true);
                        try
                        {
                        /* bajar productos canjeados */
                        respuestaWebApi = await App.Conexion.ServicioAsync($"Seguridad/mostrarRegistrosPorDependiente/{((App)App.Current).UsuarioLog.IdEncargadoSucursal}", TipoEnvio.GET, null,TipoTiempo.Minutos, 10);
                        if (respuestaWebApi.code == 200)
                        {

                            // Points, point details and redemptions are stored in that order, then
                            // "CargarDashBoard2" is sent so subscribers can reload.
                            await App.RegistroPuntoDataStore.AddItemAsync(respuestaWebApi.data.RegistroPunto, true);
                            await App.RegistroPuntoDetalleDataStore.AddItemAsync(respuestaWebApi.data.RegistroPuntoDetalle, true);
                            await App.CanjeDataStore.AddItemAsync(respuestaWebApi.data.Canje, true);
                            MessagingCenter.Send(this, "CargarDashBoard2");
                        }
                        else
                        {
                            // A non-200 reply shows the server's message in orange, but the list
                            // is still reloaded below from what is stored locally.
                            toast.mensaje = respuestaWebApi.message;
                            toast.color = Color.OrangeRed;
                            mensajeToast(toast);
                        }

                        
                        // Runs on both success and error replies, so the list always reflects the
                        // local store after a download attempt that did not throw.
                        await cargaInicial();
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
        void GetProducts(ObservableCollection<Orders> items)
        {
            // Null or empty input leaves OrderDetails as a fresh empty collection; otherwise it
            // becomes the same instance as items, so later changes to items show in the list.
            OrderDetails = new ObservableCollection<Orders>();

            if (items != null && items.Count > 0)
            {
                OrderDetails = items;
            }
        }

    }
}
