/*
 * Computes the user's point balance, builds one selectable card for each document type, and shows
 * the selected card's point totals per product type as stacked segments on a gauge. cargaInicial
 * reads everything from the App data stores and runs again whenever RegistroPuntosPageViewModel,
 * ListaRegistroPuntosPageViewModel or PremiosPageViewModel sends its message. SessionCommand
 * switches the selected card, refilters the loaded totals and calls UpdateGauge, which rebuilds
 * Pointers and ScaleEndValue from SelectedCalorieItems. CanjearPremioCommand opens the prizes
 * page, but only when a catalogue exists.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.Forms;
using Syncfusion.Licensing;
using Xamarin.Forms.Internals;
using System.Linq;
using Acr.UserDialogs;
using CyroVel.Resources.Fonts;
using Xamarin.Forms.Xaml;
using Syncfusion.SfGauge.XForms;
using Xamarin.Essentials;
using SkiaSharp;
using SkiaSharp.Extended.Svg;
using CyroVel.Models;
using static Syncfusion.SfGauge.XForms.RangeCap;
using Syncfusion.XForms.Buttons;

namespace CyroVel.ViewModels
{
    /// <summary>
    /// Preserve keeps all members through the Xamarin linker, since bindings reach them only by
    /// reflection.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class DailyCaloriesReportPageViewModel : BaseViewModel
    {
        ObservableCollection<Calorie> selectedCalorieItems;
        ObservableCollection<Pointer> pointers;
        Command _CanjearPremioCommand;

        double scaleEndValue;
        int cantidadTiposDocumentos;
        decimal puntosAcumulados;
        public DailyCaloriesReportPageViewModel()
        {
            cargaInicial();
            // Each pair drops any subscription this instance already has for the message before
            // adding it, so one message causes one full reload.
            MessagingCenter.Unsubscribe<RegistroPuntosPageViewModel>(this, "CargarDashBoard");
            MessagingCenter.Subscribe<RegistroPuntosPageViewModel>(this, "CargarDashBoard", (sender) => { cargaInicial(); });
            MessagingCenter.Unsubscribe<ListaRegistroPuntosPageViewModel>(this, "CargarDashBoard2");
            MessagingCenter.Subscribe<ListaRegistroPuntosPageViewModel>(this, "CargarDashBoard2", (sender) => { cargaInicial(); });
            MessagingCenter.Unsubscribe<PremiosPageViewModel>(this, "CargarDashBoard3");
            MessagingCenter.Subscribe<PremiosPageViewModel>(this, "CargarDashBoard3", (sender) => { cargaInicial(); });
        }
       
        /// <summary>
        /// Being async void, the constructor does not wait for this, so the bound properties fill
        /// in after the page appears. Any exception from an awaited query or from the steps below
        /// is caught and shown as a red toast.
        /// </summary>
        async void cargaInicial()
        {
            try
            {
                Pointers = new ObservableCollection<Pointer>();
                // Sums the points of approved registrations only; the join to TipoDocumento also
                // leaves out registrations whose document type has no row.
                var sql = "SELECT SUM(RPD.CantidadPuntos) CantidadPuntos FROM RegistroPunto RP " +
                            "INNER JOIN RegistroPuntoDetalle RPD ON RP.IdRegistroPunto = RPD.IdRegistroPunto" +
                            " INNER JOIN TipoDocumento TD ON RP.IdTipoDocumento = TD.IdTipoDocumento WHERE RP.AprobadoRegistroPunto = 1";
                var sqlItem = await App.RegistroPuntoDataStore.ExecuteItemQueryAsync(sql);
                // Balance is registered points minus approved redemptions, e.g. 500 registered
                // with approved redemptions of 120 and 80 gives 300. When the query returns no
                // item the balance is set to zero and redemptions are not read.
                if (sqlItem != null)
                {
                    var puntosCanje = (await App.CanjeDataStore.GetItemAsync()).Where(y=>y.AprobadoCanje == true).Sum(x => x.CantidadPuntosCanje);
                    PuntosAcumulados = sqlItem.CantidadPuntos - puntosCanje;
                }
                else
                {
                    PuntosAcumulados = Decimal.Zero;
                }

                
                var tiposDocumentosLista = await App.TipoDocumentoDataStore.GetItemAsync();
                CardItems = new List<CaloriesCard>();
                foreach (var doc in tiposDocumentosLista)
                {
                    // The icon is read by reflection from the static field of IconFont2 named in
                    // IconoTipoDocumento; a name with no matching field makes GetField return null
                    // and the load ends in the catch. Count == 0 is true only on the first pass,
                    // so only the first card starts selected.
                    CardItems.Add(new CaloriesCard { ID = doc.IdTipoDocumento, Icon = typeof(IconFont2).GetField(doc.IconoTipoDocumento).GetValue(null).ToString(), Session = doc.NombreTipoDocumento, IsSelected = CardItems.Count == 0 });
                }
                CantidadTiposDocumentos = CardItems.Count();

                // Groups approved points by document type and product type. The aliases load the
                // product type name into NumeroDocumento and its colour into FotoRegistroPunto, so
                // the row fits the RegistroPunto item type.
                var sqlCategorias = "SELECT RP.IdTipoDocumento, TP.NombreTipoProducto NumeroDocumento, TP.ColorTipoProducto FotoRegistroPunto, SUM(RPD.CantidadPuntos) " +
                        "CantidadPuntos FROM RegistroPunto RP INNER JOIN RegistroPuntoDetalle RPD ON RP.IdRegistroPunto = RPD.IdRegistroPunto INNER JOIN ProductoHistorico P ON RPD.IdProducto = P.IdProducto INNER JOIN TipoProducto TP " +
                        "ON P.IdTipoProducto = TP.IdTipoProducto WHERE RP.AprobadoRegistroPunto = 1 GROUP BY RP.IdTipoDocumento, TP.NombreTipoProducto, TP.ColorTipoProducto";
                var sqlItems = await App.RegistroPuntoDataStore.ExecuteListQueryAsync(sqlCategorias);
                ListaCategorias = new ObservableCollection<Calorie>();
                foreach (var lista in sqlItems)
                {
                    Calorie calorie = new Calorie();
                   
                    // Maps each row to a Calorie: Quantity holds the points, Nutrient the product
                    // type name, Indicator the hex colour and ID the document type used for
                    // filtering.
                    calorie.Quantity = (double)lista.CantidadPuntos;
                    calorie.Nutrient = lista.NumeroDocumento;
                    calorie.Indicator = lista.FotoRegistroPunto;
                    calorie.ID = lista.IdTipoDocumento;
                    ListaCategorias.Add(calorie);

                }
                // With no document types, CardItems[0] throws and the load ends in the catch with
                // a toast.
                SelectedSessionCaloriesCard = CardItems[0];
                SelectedCalorieItems = new ObservableCollection<Calorie>(ListaCategorias.Where(x=>x.ID==CardItems[0].ID).ToList());
                // SessionCommand is assigned only here, so it stays null until the first load gets
                // this far.
                SessionCommand = new Command(SessionButtonClicked);
               
                UpdateGauge();
            }
            catch (Exception ex)
            {
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
        }
        public List<CaloriesCard> CardItems { get; private set; }

        
        public ObservableCollection<Calorie> BreakfastCalories { get; private set; }
        public ObservableCollection<Calorie> ListaCategorias { get; private set; }
        public ObservableCollection<Calorie> LunchCalories { get; private set; }
        public ObservableCollection<Calorie> DinnerCalories { get; private set; }
        public ObservableCollection<Calorie> SnackCalories { get; private set; }
        public ObservableCollection<Calorie> SelectedCalorieItems
        {
            get { return selectedCalorieItems; }
            private set
            {
                SetProperty(ref selectedCalorieItems, value);
            }
        }
        public CaloriesCard SelectedSessionCaloriesCard { get; set; }
        public ObservableCollection<Pointer> Pointers
        {
            get { return pointers; }
            private set
            {
                SetProperty(ref pointers, value);
            }
        }

        public double ScaleEndValue
        {
            get { return scaleEndValue; }
            set
            {
                SetProperty(ref scaleEndValue, value);
            }
        }

        public int CantidadTiposDocumentos
        {
            get { return cantidadTiposDocumentos; }
            set
            {
                SetProperty(ref cantidadTiposDocumentos, value);
            }
        }
        public decimal PuntosAcumulados
        {
            get { return puntosAcumulados; }
            set
            {
                SetProperty(ref puntosAcumulados, value);
            }
        }

        /// <summary>
        /// obj must be the tapped CaloriesCard. The previous card is cleared before the new one is
        /// marked, so only one card is selected at a time.
        /// </summary>
        void SessionButtonClicked(object obj)
        {
            SelectedSessionCaloriesCard.IsSelected = false;

            CaloriesCard card = obj as CaloriesCard;
            card.IsSelected = true;
            SelectedSessionCaloriesCard = card;
            SelectedCalorieItems = new ObservableCollection<Calorie>(ListaCategorias.Where(x => x.ID == SelectedSessionCaloriesCard.ID).ToList());
            UpdateGauge();
            // The gauge is still rebuilt when the card has no totals; the toast only tells the
            // user there are no points yet for that document type.
            if (SelectedCalorieItems.Count == 0)
            {
                var toast = new Toast();
                toast.mensaje = "Aún no tienes puntos en " + SelectedSessionCaloriesCard.Session + "!";
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }


        }

       

        /// <summary>
        /// Lays the segments end to end in list order: quantities 100 and 50 give ranges 0–100 and
        /// 100–150, and ScaleEndValue becomes 150.
        /// </summary>
        void UpdateGauge()
        {
            // Empties the collection the gauge currently holds before it is swapped for the new
            // one below.
            Pointers.Clear();
            var pointersArray = new ObservableCollection<Pointer>();
            double totalCalories = 0;
            var protein = new RangePointer();
            for (int i = 0; i < SelectedCalorieItems.Count; i++)
            {
                var rangePointer = new RangePointer
                {
                    RangeStart = totalCalories,
                    Value = totalCalories + SelectedCalorieItems[i].Quantity,
                    Offset = 0.9,
                    Thickness = 12,
                    EnableAnimation = false,
                    Color = Color.FromHex(SelectedCalorieItems[i].Indicator)
                };
                // An item named "Protein" is drawn thicker and farther out, widened by 3 on each
                // side with caps at both ends, and is kept aside so it can be added last.
                if (SelectedCalorieItems[i].Nutrient == "Protein")
                {
                    rangePointer.Offset = 0.93;
                    rangePointer.Thickness = 18;
                    rangePointer.RangeStart -= 3;
                    rangePointer.Value += 3;
                    rangePointer.RangeCap = RangeCap.Both;
                    protein = rangePointer;
                }
                else
                {
                    pointersArray.Add(rangePointer);
                }

                totalCalories += SelectedCalorieItems[i].Quantity;
            }

            ScaleEndValue = totalCalories;
            Pointers = pointersArray;

            // Added last so it draws over the other segments. With no "Protein" item, the default
            // RangePointer created above is still added.
            Pointers.Add(protein);
        }
        async void NuevoRegistro()
        {
            // IsBusy blocks a second run while one is in progress, e.g. on a double tap, and each
            // exit path below sets it back to false.
            if (IsBusy)
                return;
            IsBusy = true;
            var toast = new Toast();
            var catalogos = await App.CatalogoDataStore.GetItemAsync();
            // With no catalogue the user gets a toast and stays on this page.
            if (catalogos.Count == 0)
            {
                toast.mensaje = "No hay catálogo acitvo, consultar con administración";
                toast.color = Color.IndianRed;
                mensajeToast(toast);
                IsBusy = false;
                return;
            }
            var loader = UserDialogs.Instance.Loading("Preparando todo...", null, null, true);
            try
            {
                // An absolute Shell route, so the prizes page opens under the tile navigation page
                // whatever the current stack.
                await Shell.Current.GoToAsync("//NavigationTileCardPage/PremiosPage");
            }
            catch (Exception ex)
            {
                toast.mensaje = ex.Message;
                toast.color = Color.IndianRed;
                mensajeToast(toast);
            }
            finally
            {
                loader.Hide();
                IsBusy = false;
            }
        }

        public Command SessionCommand { get; set; }
        /// <summary>
        /// Created on first access and reused after that.
        /// </summary>
        public Command CanjearPremioCommand => _CanjearPremioCommand ?? (_CanjearPremioCommand = new Command(NuevoRegistro));


    }


}
