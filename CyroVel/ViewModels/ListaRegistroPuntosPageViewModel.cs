/*
 * Builds the list of point registrations shown on this page from the local data stores and handles
 * the page's actions on that list. A SQL query totals each registration's detail points, and each
 * row becomes an Orders item whose fields carry the document type, number, date, derived status
 * and point total as text. The list is rebuilt on construction, on pull-to-refresh, on a
 * "CargarListaRegistroPuntos" message from RegistroPuntosPageViewModel, and after a server sync.
 * The item, new-record and sync commands share the IsBusy flag, so only one of them runs at a time
 * and a tap made while another runs is ignored.
 */
using Acr.UserDialogs;
using CyroVel.Enum;
using CyroVel.Models;
using CyroVel.Views;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace CyroVel.ViewModels
{
    [Preserve(AllMembers = true)]
    [DataContract]
    public class ListaRegistroPuntosPageViewModel : BaseViewModel
    {
        #region Public Properties
        ObservableCollection<Orders> orderDetails;
        ObservableCollection<Orders> myOrders;
        Command itemSelectedCommand;
        Command nuevoRegistroCommand;
        Command recargarRegistroCommand;

        public Command<object> RefreshCommand { get; set; }
        bool isRefreshing;
        public bool IsRefreshing
        {
            get { return isRefreshing; }
            set
            {
                isRefreshing = value;
                OnPropertyChanged(nameof(IsRefreshing));
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The initial load is started without being awaited, so OrderDetails is filled some time
        /// after the constructor returns.
        /// </summary>
        public ListaRegistroPuntosPageViewModel()
        {
            cargaInicial();

            MessagingCenter.Unsubscribe<RegistroPuntosPageViewModel>(this, "CargarListaRegistroPuntos");
            // Any RegistroPuntosPageViewModel sending this message makes this instance rebuild its
            // list from the local stores.
            MessagingCenter.Subscribe<RegistroPuntosPageViewModel>(this, "CargarListaRegistroPuntos", sender =>
            {
                cargaInicial();
            });

            RefreshCommand = new Command<object>(this.PullToRefresh_Refreshing );
        }

        /// <summary>
        /// IsRefreshing stays true until the reload completes, so the refresh indicator covers the
        /// whole query.
        /// </summary>
        private async void PullToRefresh_Refreshing(object obj)
        {
            IsRefreshing = true;

            await cargaInicial();
            
            IsRefreshing = false;
        }

        /// <summary>
        /// Replaces OrderDetails with a new empty collection before querying, so bound views show
        /// an empty list until the rows arrive. The inner joins drop any registration that has no
        /// detail rows or no matching document type. Rows come newest date first, with ties ordered
        /// by descending IdRegistroPunto.
        /// </summary>
        private async Task cargaInicial()
        {
            OrderDetails = new ObservableCollection<Orders>();
            string sql = "SELECT RP.IdRegistroPunto, RP.IdTipoDocumento, RP.NumeroDocumento, RP.FechaDocumento, RP.AprobadoRegistroPunto, RP.IdUsuarioAprueba, RP.Observaciones, SUM(RPD.CantidadPuntos) CantidadPuntos, TD.NombreTipoDocumento " +
                "FROM RegistroPunto RP " +
                "INNER JOIN RegistroPuntoDetalle RPD ON RP.IdRegistroPunto = RPD.IdRegistroPunto " +
                "INNER JOIN TipoDocumento TD ON RP.IdTipoDocumento = TD.IdTipoDocumento " +
                "GROUP BY RP.IdRegistroPunto, RP.IdTipoDocumento, RP.NumeroDocumento, RP.FechaDocumento, RP.AprobadoRegistroPunto, RP.IdUsuarioAprueba, RP.Observaciones, TD.NombreTipoDocumento " +
                "ORDER BY RP.FechaDocumento DESC, RP.IdRegistroPunto DESC";
            
            List<RegistroPunto> itemRegistroPunto = await App.RegistroPuntoDataStore.ExecuteListQueryAsync(sql);
            foreach (var item in itemRegistroPunto)
            {
                string estado = "Indefinido";
                // Status comes from the approval flag and the approver: not approved with no
                // approver gives "En Verificación", not approved with an approver gives "Anulado",
                // and approved gives "Cargado".
                if (!item.AprobadoRegistroPunto && item.IdUsuarioAprueba == null)
                {
                    estado = "En Verificación";
                }else if (!item.AprobadoRegistroPunto && item.IdUsuarioAprueba != null)
                {
                    estado = "Anulado";
                }else if (item.AprobadoRegistroPunto)
                {
                    estado = "Cargado";
                }
                // Orders fields are reused for other data: OrderID holds the date as dd/MM/yyyy
                // and ProductImage holds the points text. For example, 1234.5 points with the "N2"
                // format under en-US culture becomes "1,234.50 PTS".
                OrderDetails.Add(new Orders() { ID = item.IdRegistroPunto, Description = item.NumeroDocumento, Name = item.NombreTipoDocumento, OrderID = item.FechaDocumento.ToString("dd/MM/yyyy"), Status = estado, ProductImage = item.CantidadPuntos.ToString("N2") + " PTS" });
            }
        }

        /// <summary>
        /// Setting a different collection also replaces OrderDetails through GetProducts. Assigning
        /// the same instance again does nothing.
        /// </summary>
        [DataMember(Name = "orders")]
        public ObservableCollection<Orders> MyOrders
        {
            get
            {
                return myOrders;
            }
            set
            {
                if (myOrders == value)
                {
                    return;
                }

                SetProperty(ref myOrders, value);
                GetProducts(MyOrders);
            }
        }

        public ObservableCollection<Orders> OrderDetails
        {
            get
            {
                return orderDetails;
            }

            private set
            {
                if (orderDetails == value)
                {
                    return;
                }

                SetProperty(ref orderDetails, value);
            }
        }

        /// <summary>
        /// Each command is created on first access and the same instance is returned after that.
        /// </summary>
        public Command ItemSelectedCommand
        {
            get
            {
                return itemSelectedCommand ?? (itemSelectedCommand = new Command(ItemSelected));
            }
        }

        public Command NuevoRegistroCommand
        {
            get
            {
                return nuevoRegistroCommand ?? (nuevoRegistroCommand = new Command(NuevoRegistro));
            }
        }

        public Command RecargarRegistroCommand
        {
            get
            {
                return recargarRegistroCommand ?? (recargarRegistroCommand = new Command(CargarRegistro));
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Shows the detail lines of the tapped registration. It loads that registration's detail
        /// rows, then looks up each product by IdProducto, one awaited call per row. A failed cast,
        /// a failed query or a failed product lookup ends up in the catch and is shown as a red
        /// toast.
        /// </summary>
        async void ItemSelected(object attachedObject)
        {
            if (IsBusy)
                return;
            IsBusy = true;

            try
            {
                Orders myItem = (Orders)attachedObject;

                string sql = $"SELECT * FROM RegistroPuntoDetalle WHERE IdRegistroPunto = {myItem.ID}";
                List<RegistroPuntoDetalle> listaRegistroPuntoDetalle = await App.RegistroPuntoDetalleDataStore.ExecuteListQueryAsync(sql);

                List<string> items = new List<string>();
                foreach (var registroPuntoDetalle in listaRegistroPuntoDetalle)
                {
                    var producto = await App.ProductoHistoricoDataStore.GetItemAsync(registroPuntoDetalle.IdProducto.ToString());
                    items.Add("Producto: " + producto.NombreProducto + " \nPuntos: " + registroPuntoDetalle.CantidadPuntos.ToString("N2") + " PTS\n");
                }

                // The action sheet is given no cancel or destroy button, and its lines are the
                // product and point texts built above.
                var opcion = await Application.Current.MainPage.DisplayActionSheet(myItem.Name + " - " + myItem.Description, null, null, items.ToArray());
            }
            catch (Exception ex)
            {
                Toast toast = new Toast();
                toast.mensaje = ex.Message;
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }
            finally
            {
                IsBusy = false;
            }
        }
        
        /// <summary>
        /// Navigates to the registration form only when the catalog call with false returns at
        /// least one item.
        /// </summary>
        async void NuevoRegistro()
        {
            if (IsBusy)
                return;
            IsBusy = true;

            Toast toast = new Toast();
            var itemCatalogo = await App.CatalogoDataStore.GetItemAsync(false);

            if (itemCatalogo.Count == 0)
            {                    
                toast.mensaje = "No hay catálogo acitvo, consultar con administración";
                toast.color = Color.IndianRed;
                mensajeToast(toast);
           
                // This early return happens before the try/finally, so IsBusy has to be cleared
                // here by hand or every later command would be ignored.
                IsBusy = false;
                return;
            }
            // The loading dialog opens only after the catalog check, and the finally block always
            // hides it, even when navigation throws.
            var progress = UserDialogs.Instance.Loading("Preparando todo...");

            try
            {
                await Shell.Current.GoToAsync("//NavigationTileCardPage/ListaRegistroPuntosPage/RegistroPuntosPage");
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
        
        /// <summary>
        /// Downloads the current user's registrations, details and exchanges, keyed by the
        /// logged-in user's IdEncargadoSucursal, and saves them into the local stores.
        /// </summary>
        async void CargarRegistro()
        {
            if (IsBusy)
                return;
            IsBusy = true;

            Toast toast = new Toast();
            var progress = UserDialogs.Instance.Loading("Actualizando tus registros...");
            try
            {
                respuestaWebApi = await App.Conexion.ServicioAsync("Seguridad/mostrarRegistrosPorDependiente/" + ((App)Application.Current).UsuarioLog.IdEncargadoSucursal, TipoEnvio.GET, null, TipoTiempo.Minutos, 10);
                // Only a 200 code writes the three data sets and sends "CargarDashBoard2". Any
                // other code shows the server's message in an orange toast.
                if (respuestaWebApi.code == 200)
                {
                    await App.RegistroPuntoDataStore.AddItemAsync(respuestaWebApi.data.RegistroPunto, true);
                   await App.RegistroPuntoDetalleDataStore.AddItemAsync(respuestaWebApi.data.RegistroPuntoDetalle, true);
                    await App.CanjeDataStore.AddItemAsync(respuestaWebApi.data.Canje, true);
                    MessagingCenter.Send(this, "CargarDashBoard2");
                }
                else
                {
                    toast.mensaje = respuestaWebApi.message;
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast); 
                }
                // The list is rebuilt from the local stores whether or not the server call
                // succeeded.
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

        /// <summary>
        /// A null or empty argument leaves OrderDetails as a new empty collection. Otherwise
        /// OrderDetails becomes the same instance that was passed in, not a copy.
        /// </summary>
        private void GetProducts(ObservableCollection<Orders> items)
        {
            OrderDetails = new ObservableCollection<Orders>();

            if (items != null && items.Count > 0)
            {
                OrderDetails = items;
            }
        }
        #endregion
    }
}
