/*
 * Backs a page where a user registers loyalty points. The user picks a document type, number and
 * date, attaches one photo, and builds a list of products whose points are looked up per product
 * and summed. On submit, after validation and a confirmation dialog, the photo is posted first,
 * and the file name the server returns goes into the registration record. The record and its
 * detail rows are then posted, the response is saved to the local data stores, other screens are
 * notified through MessagingCenter, and the app navigates to the list page. State shared by the
 * handlers includes `IsBusy`, the photo holder `dataJsonFoto`, the added-item list
 * `itemsAgregados`, the displayed copy `ListaGenericaItems` and the running `CantidadPuntos`
 * total.
 */
namespace CyroVel.ViewModels
{
    using Acr.UserDialogs;
    using Plugin.Permissions;
    using CyroVel.Enum;
    using CyroVel.Models;
    using CyroVel.Services;
    using CyroVel.Validators;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading.Tasks;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    /// <summary>
    /// Registro punto page view model.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class RegistroPuntosPageViewModel : LoginViewModel
    {
        #region Fields
        /// <summary>
        /// Backing field for `Date`, which starts at the moment the view model is created.
        /// </summary>
        private DateTime date = DateTime.Now;

        /// <summary>
        /// One registration record, created in the constructor and filled in from the form fields
        /// on each successful photo upload before being posted.
        /// </summary>
        private RegistroPunto registroPunto;

        private List<RegistroPuntoDetalle> registroPuntoDetalle;
        /// <summary>
        /// Backing field for the row currently selected in the product list; `BorrarButtonClicked`
        /// reads its `Correlativo` to know which row to remove.
        /// </summary>
        private ListaGenerica itemListaSeleccionado;
        private ObservableCollection<ListaGenerica> listaGenericaItems;
        /// <summary>
        /// Master list of every product row added so far. `ListaGenericaItems` is rebuilt from it
        /// on each add, so a row must be removed from both lists or it would reappear on the next
        /// add.
        /// </summary>
        private ObservableCollection<ListaGenerica> itemsAgregados = new ObservableCollection<ListaGenerica>();
        /// <summary>
        /// Random file name of the current photo, regenerated each time a photo is taken or picked.
        /// </summary>
        private string nombre;
        #endregion

        /// <summary>
        /// Bound to the selected row of the added-products list; assigning the same instance again
        /// returns early without raising a change notification.
        /// </summary>
        public ListaGenerica ItemListaSeleccionado
        {
            get => itemListaSeleccionado;
            set
            {
                if (itemListaSeleccionado == value)
                    return;

                SetProperty(ref itemListaSeleccionado, value);
            }
        }

        /// <summary>
        /// The collection shown on screen; it stays null until the first product is added, and only
        /// this class replaces it.
        /// </summary>
        public ObservableCollection<ListaGenerica> ListaGenericaItems
        {
            get => listaGenericaItems;
            private set { SetProperty(ref listaGenericaItems, value); }
        }

        #region Properties

        private decimal _CantidadProducto;

        /// <summary>
        /// Quantity of the product about to be added. The setter rounds up, so 2.3 is stored as 3,
        /// which lets `SubmitButtonClicked` cast it to `int` later without dropping a fraction.
        /// </summary>
        public decimal CantidadProducto
        {
            get
            {
                return _CantidadProducto;

            }
            set
            {
                if (_CantidadProducto == value)
                {
                    return;
                }
                // The equality test above runs on the unrounded value, so setting 2.3 while 3 is
                // stored still reaches `SetProperty`, which then receives the same value 3.
                SetProperty(ref _CantidadProducto, Math.Ceiling(value));
            }
        }

        private decimal _CantidadPuntos;

        /// <summary>
        /// Sum of the `Total` of all added rows; it is recomputed after each add and each removal,
        /// and it must be non-zero to pass validation.
        /// </summary>
        public decimal CantidadPuntos
        {
            get
            {
                return _CantidadPuntos;

            }
            set
            {
                if (_CantidadPuntos == value)
                {
                    return;
                }
                SetProperty(ref _CantidadPuntos, value);
            }
        }

        private DateTime _FechaDocumento = DateTime.Now;

        /// <summary>
        /// Document date; the submit path sends `FechaDocumento2` instead of this value.
        /// </summary>
        public DateTime FechaDocumento
        {
            get
            {
                return _FechaDocumento;

            }
            set
            {
                if (_FechaDocumento == value)
                {
                    return;
                }
                SetProperty(ref _FechaDocumento, value);
            }
        }
        private DateTime _FechaDocumento2 = DateTime.Now;

        /// <summary>
        /// Date copied into `registroPunto.FechaDocumento` when the registration is posted.
        /// </summary>
        public DateTime FechaDocumento2
        {
            get
            {
                return _FechaDocumento2;

            }
            set
            {
                if (_FechaDocumento2 == value)
                {
                    return;
                }
                SetProperty(ref _FechaDocumento2, value);
            }
        }

        private TipoDocumento _TipoDocumento;

        /// <summary>
        /// Selected document type; validation requires it, and its `IdTipoDocumento` is copied into
        /// the record.
        /// </summary>
        public TipoDocumento TipoDocumento
        {
            get
            {
                return _TipoDocumento;

            }
            set
            {
                if (_TipoDocumento == value)
                    return;
                SetProperty(ref _TipoDocumento, value);
            }
        }

        private ObservableCollection<TipoDocumento> _TipoDocumentos;

        /// <summary>
        /// Document types loaded from the local store by `CargaInicial`.
        /// </summary>
        public ObservableCollection<TipoDocumento> TipoDocumentos
        {
            get
            {
                return _TipoDocumentos;

            }
            set
            {
                if (_TipoDocumentos == value)
                    return;
                SetProperty(ref _TipoDocumentos, value);
            }
        }

        private string _NumeroDocumento;

        /// <summary>
        /// Document number; validation rejects null, empty or whitespace-only text.
        /// </summary>
        public string NumeroDocumento
        {
            get
            {
                return _NumeroDocumento;

            }
            set
            {
                if (_NumeroDocumento == value)
                {
                    return;
                }
                SetProperty(ref _NumeroDocumento, value);
            }
        }
        private string _Observaciones;

        /// <summary>
        /// Free-text notes copied as-is into the record; they may be null.
        /// </summary>
        public string Observaciones
        {
            get
            {
                return _Observaciones;

            }
            set
            {
                if (_Observaciones == value)
                {
                    return;
                }
                SetProperty(ref _Observaciones, value);
            }
        }
        private Producto _Producto;

        /// <summary>
        /// Product chosen for the next add; it is reset to null after a successful add so that the
        /// same row is not added twice by accident.
        /// </summary>
        public Producto Producto
        {
            get
            {
                return _Producto;

            }
            set
            {
                if (_Producto == value)
                    return;
                SetProperty(ref _Producto, value);
            }
        }

        private ObservableCollection<Producto> _Productos;

        /// <summary>
        /// Products loaded by `CargaInicial` through a raw SQL query, ordered by name.
        /// </summary>
        public ObservableCollection<Producto> Productos
        {
            get
            {
                return _Productos;

            }
            set
            {
                if (_Productos == value)
                    return;
                SetProperty(ref _Productos, value);
            }
        }

        private ImageSource _Foto;

        public ImageSource Foto
        {
            get
            {
                // While no photo is set, the string converts implicitly to an `ImageSource` naming
                // the placeholder image "sinImagen", so the preview is never empty.
                return _Foto ?? "sinImagen";
            }
            set
            {
                if (_Foto == value)
                    return;
                SetProperty(ref _Foto, value);
            }
        }

        /// <summary>
        /// `MaxDate` and `MinDate` are plain auto-properties with no change notification; they are
        /// assigned inside the asynchronous `CargaInicial`.
        /// </summary>
        public DateTime MaxDate { get; set; }
        public DateTime MinDate { get; set; }
        #endregion

        public ValidatableObject<string> FirstName { get; set; }

        public ValidatableObject<string> LastName { get; set; }

        public DateTime Date
        {
            get => date;
            set
            {
                if (date == value)
                    return;

                SetProperty(ref date, value);
            }
        }
        public string Gender { get; set; }

        public string PhoneNumber { get; set; }

        public string Address { get; set; }

        public string City { get; set; }

        public Command SubmitCommand { get; set; }
        public Command AgregarCommand { get; set; }
        public Command BorrarCommand { get; set; }
        public Command TomarFotoCommand { get; set; }

        private CyroVel.Models.DataJson dataJsonFoto = new CyroVel.Models.DataJson();

        /// <summary>
        /// `CargaInicial` is an `async void` started without being awaited, so the constructor
        /// returns, and the commands exist, before the catalog, document types and products have
        /// finished loading.
        /// </summary>
        public RegistroPuntosPageViewModel()
        {
            InitializeProperties();
            AddValidationRules();

            // The record object is created once here and reused on every submit attempt.
            registroPunto = new RegistroPunto();
            registroPuntoDetalle = new List<RegistroPuntoDetalle>();
            CargaInicial();
            SubmitCommand = new Command(SubmitButtonClicked);
            AgregarCommand = new Command(AgregarButtonClicked);
            BorrarCommand = new Command(BorrarButtonClicked);
            TomarFotoCommand = new Command(AccionFotoButtonClicked);
        }

        /// <summary>
        /// Loads the date limits and the pick lists in sequence from the local data stores. Any
        /// failure, including an empty catalog list, stops the remaining loads and is shown as a
        /// red toast.
        /// </summary>
        async void CargaInicial()
        {
            try
            {
                List<Catalogo> catalogoFecha = await App.CatalogoDataStore.GetItemAsync(false);

                // `Min` over an empty list throws `InvalidOperationException`, which the catch
                // below turns into a toast; in that case the document types and products are not
                // loaded.
                MinDate = catalogoFecha.Min(x => x.FechaInicio);
                MaxDate = DateTime.Now.Date;
                string query = "";

                List<TipoDocumento> lista = await App.TipoDocumentoDataStore.GetItemAsync(false);
                TipoDocumentos = new ObservableCollection<TipoDocumento>(lista);

                // SQLite `||` concatenation builds `DescripcionProducto` as the product name, then
                // " - ", then the code, for example a name plus " - " plus "A12".
                query = "SELECT IdProducto, IdTipoProducto, CodigoProducto, NombreProducto  || ' - ' || CodigoProducto AS DescripcionProducto, ImagenProduto, NombreProducto FROM Producto ORDER BY NombreProducto";
                List<Producto> listaProducto = await App.ProductoDataStore.ExecuteListQueryAsync(query);

                Productos = new ObservableCollection<Producto>(listaProducto);
            }
            catch (Exception ex)
            {
                mensajeToast(new Toast { mensaje = ex.Message, color = Color.IndianRed });
            }
        }

        /// <summary>
        /// Ares the fields valid.
        /// </summary>
        /// <returns><c>true</c>, if fields valid was ared, <c>false</c> otherwise.</returns>
        public bool AreFieldsValid()
        {
            // Checks run in a fixed order and stop at the first failure, so only one message is
            // shown at a time. For example, with no document type and no photo, only the
            // document-type message appears.
            var isValid = true;
            string mensaje = "";

            if (TipoDocumento == null)
            {
                isValid = false;
                mensaje = "Debe seleccionar un tipo de documento";
            }
            else if (string.IsNullOrWhiteSpace(NumeroDocumento))
            {
                isValid = false;
                mensaje = "Debe ingresar un número de documento";
            }
            else if (dataJsonFoto.Foto.Count() == 0)
            {
                isValid = false;
                mensaje = "Debe subir una foto del documento";
            }
            else if (ListaGenericaItems == null || ListaGenericaItems.Count() == 0)
            {
                isValid = false;
                mensaje = "Debe ingresar al menos un producto para registrar puntos";
            }
            else if (CantidadPuntos == 0)
            {
                isValid = false;
                mensaje = "La cantidad de puntos a resitrar debe de ser mayor a cero";
            }

            // Failures are reported here as an orange-red toast, so callers only need the boolean
            // result.
            if (!isValid)
            {
                Toast toast = new Toast
                {
                    mensaje = mensaje,
                    color = Color.OrangeRed,
                };
                mensajeToast(toast);
            }

            return isValid;
        }

        /// <summary>
        /// Initializes the properties.
        /// </summary>
        void InitializeProperties()
        {
        }

        /// <summary>
        /// Adds the validation rules.
        /// </summary>
        void AddValidationRules()
        {
        }

        /// <summary>
        /// Validation runs before the busy check, so a tap while a previous submit is still running
        /// can still show validation toasts but sends nothing.
        /// </summary>
        private async void SubmitButtonClicked(object obj)
        {
            if (AreFieldsValid())
            {
                // `IsBusy` is set before the confirmation dialog so that a second tap cannot open
                // a second dialog or start a second send. It is cleared in the `finally` below, or
                // in the `else` branch when the user cancels.
                if (!IsBusy)
                {
                    IsBusy = true;

                    ConfirmConfig confirmConfig = new ConfirmConfig();
                    confirmConfig.Title = "Confirme";
                    // Shows the total with two decimals and picks the unit label: 1 gives "1.00
                    // PT", while 15 gives "15.00 PTS".
                    confirmConfig.Message = "Está a punto de registrar " + CantidadPuntos.ToString("N2") + " " +(CantidadPuntos == 1 ? "PT" : "PTS") + ".\n\nLa información proporcionada será validada y revisada para proceder a ser aprobados. Si se determina que dicha información es falsa puede incurrir en una penalización que convella desde anulación de puntos hasta la cancelación del beneficio de acumular puntos. \n\n¿Desea continuar?";
                    confirmConfig.CancelText = "No, deseo revisar nuevamente";
                    confirmConfig.OkText = "Sí, la información es real";
                    if (await UserDialogs.Instance.ConfirmAsync(confirmConfig).ConfigureAwait(true))
                    {
                        Toast toast = new Toast();
                        // The loading dialog stays up through both posts and is hidden in
                        // `finally`, whatever the outcome.
                        IProgressDialog loader = UserDialogs.Instance.Loading("Enviando registro de puntos...", null, null, true);
                        try
                        {

                            // The photo is posted first, with a timeout value of 10 and the
                            // minutes unit. The record is only built if this call returns code
                            // 200, because it needs the stored file name from the response.
                            respuestaWebApi = await App.Conexion.ServicioAsync("Seguridad/FotoRegistroPunto", CyroVel.Enum.TipoEnvio.POST, dataJsonFoto, CyroVel.Enum.TipoTiempo.Minutos, 10);

                            if (respuestaWebApi.code == 200)
                            {
                                // A fresh payload is created on each attempt, so rows from an
                                // earlier failed submit are not sent again.
                                dataJson = new DataJson();
                                registroPunto.IdTipoDocumento = TipoDocumento.IdTipoDocumento;
                                registroPunto.FechaDocumento = FechaDocumento2;
                                registroPunto.NumeroDocumento = NumeroDocumento;
                                registroPunto.Observaciones = Observaciones;
                                // The server path is the fixed folder prefix followed by the
                                // `fotoPersona` value returned by the photo upload.
                                registroPunto.FotoRegistroPunto = "public/registro_puntos/" + respuestaWebApi.data.fotoPersona;
                                registroPunto.IdEncargadoSucursal = ((App)App.Current).UsuarioLog.IdEncargadoSucursal;
                                dataJson.RegistroPunto.Add(registroPunto);

                                // Each displayed row becomes one detail line. `SubTotal` holds the
                                // rounded-up quantity, so the `int` cast keeps its whole value,
                                // and `Total` carries the row's points.
                                foreach (var data in listaGenericaItems)
                                {
                                    dataJson.RegistroPuntoDetalle.Add(new RegistroPuntoDetalle
                                    {
                                        IdProducto = (int)data.ID,
                                        CantidadProducto = (int)data.SubTotal,
                                        CantidadPuntos = data.Total,
                                    });
                                }
                                // Second post, with the header record and the detail rows
                                // together; on success the server echoes the saved rows, and those
                                // are the ones stored locally.
                                respuestaWebApi = await App.Conexion.ServicioAsync("RegistroPunto", CyroVel.Enum.TipoEnvio.POST, dataJson, CyroVel.Enum.TipoTiempo.Minutos, 10);
                                if (respuestaWebApi.code == 200)
                                {
                                    // The server's copies of the rows are saved, not the locally
                                    // built objects.
                                    await App.RegistroPuntoDataStore.AddItemAsync(respuestaWebApi.data.RegistroPunto, false);
                                    await App.RegistroPuntoDetalleDataStore.AddItemAsync(respuestaWebApi.data.RegistroPuntoDetalle, false);

                                    // enviar un mensaje a todos que los registros de puntos de actualice
                                    MessagingCenter.Send<RegistroPuntosPageViewModel>(this, "CargarListaRegistroPuntos");
                                    // Both messages are sent with this view model as the sender,
                                    // so any subscriber listening for these names with this sender
                                    // type reloads its data.
                                    MessagingCenter.Send<RegistroPuntosPageViewModel>(this, "CargarDashBoard");

                                    toast.mensaje = "Tus puntos han sido registrados!";
                                    mensajeToast(toast);
                                    // Absolute Shell route to the list of registrations; the user
                                    // leaves this form only after a full success.
                                    await Shell.Current.GoToAsync("//NavigationTileCardPage/ListaRegistroPuntosPage");
                                }
                                else
                                {
                                    // A rejection of the second post is shown with the server's
                                    // message; the photo from the first post has already been
                                    // uploaded.
                                    toast.mensaje = respuestaWebApi.message;
                                    toast.color = Color.OrangeRed;
                                    mensajeToast(toast);
                                }
                            }
                            else
                            {
                                toast.mensaje = respuestaWebApi.message;
                                toast.color = Color.OrangeRed;
                                mensajeToast(toast);
                            }
                        }
                        catch (Exception exception)
                        {
                            // Exceptions from either post or from the local saves end up here; the
                            // previous `respuestaWebApi` value is left in place.
                            toast.mensaje = exception.Message;
                            toast.color = Color.IndianRed;
                            mensajeToast(toast);
                        }
                        finally
                        {
                            loader.Hide();
                            IsBusy = false;
                        }
                    }
                    else
                    {
                        IsBusy = false;
                    }
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and then removes the selected row from both the displayed list and
        /// the master list, matching on `Correlativo`, before recomputing the points total.
        /// </summary>
        private async void BorrarButtonClicked(object obj)
        {
            ConfirmConfig confirmConfig = new ConfirmConfig();
            confirmConfig.Title = "Confirme";
            confirmConfig.Message = "¿Realmente desea quitar este producto? No podrá revertir este cambio";
            confirmConfig.CancelText = "Cancelar";
            confirmConfig.OkText = "Quitar producto";
            if (await UserDialogs.Instance.ConfirmAsync(confirmConfig).ConfigureAwait(true))
            {
                try
                {
                    // If no row is selected, or nothing has been added yet, the resulting
                    // exception is caught by the empty `catch` below and nothing changes.
                    int ID = itemListaSeleccionado.Correlativo;

                    // Matching on `Correlativo` rather than on the product ID removes only one
                    // row, even when the same product was added more than once.
                    ListaGenericaItems.Remove(ListaGenericaItems.Where(x => x.Correlativo == ID).FirstOrDefault());
                    itemsAgregados.Remove(itemsAgregados.Where(x => x.Correlativo == ID).FirstOrDefault());
                    // Recomputed from what remains. For example, removing a 15-point row from a
                    // 20-point list leaves 5; an empty list gives 0.
                    CantidadPuntos = ListaGenericaItems.Sum(x => x.Total);
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Counter that gives each added row a unique `Correlativo`. It only increases and is never
        /// reset, so numbers are not reused after a removal.
        /// </summary>
        int siguienteCorrelativo = 0;

        /// <summary>
        /// Checks that a product and a non-zero quantity are chosen, looks up the points per unit
        /// for the product, appends a row, and rebuilds the displayed list and the total.
        /// </summary>
        private async void AgregarButtonClicked(object obj)
        {

            if (Producto == null)
            {
                Toast toast = new Toast
                {
                    mensaje = "Debe seleccionar un producto",
                    color = Color.OrangeRed,
                };
                mensajeToast(toast);
            }
            else if (CantidadProducto == 0)
            {
                Toast toast = new Toast
                {
                    mensaje = "La cantidad debe ser mayor a cero",
                    color = Color.OrangeRed,
                };
                mensajeToast(toast);
            }
            else
            {

                // The busy guard stops overlapping lookups from adding the same selection twice.
                if (!IsBusy)
                {
                    IsBusy = true;
                    try
                    {
                        // The catalog detail is looked up with the product ID as a string; a
                        // failed lookup is shown as a toast, and nothing is added.
                        var catalogoDetalle = await App.CatalogoDetalleDataStore.GetItemAsync(Producto.IdProducto.ToString());
                        // Points equal the catalog points per unit times the rounded quantity; for
                        // example, 5 points per unit times 3 units gives 15.
                        decimal puntos = catalogoDetalle.PuntosCatalagoDetalle * CantidadProducto;

                        itemsAgregados.Add(new ListaGenerica
                        {
                            Correlativo = siguienteCorrelativo,
                            ID = Producto.IdProducto,
                            Titulo = Producto.NombreProducto,
                            Descripcion = "COD: " + Producto.CodigoProducto,
                            Descripcion2 = "CANT: " + CantidadProducto.ToString(),

                            SubTotal = CantidadProducto,
                            TotalValor = puntos.ToString("N2"),
                            Total = puntos,
                            Color = "#E28304",
                        });
                        // Incremented only after the row is added, so a failed lookup does not use
                        // up a number.
                        siguienteCorrelativo++;

                        // A new collection is created from the master list instead of adding to
                        // the bound one, which replaces the whole displayed list.
                        ListaGenericaItems = new ObservableCollection<ListaGenerica>(itemsAgregados);
                        CantidadPuntos = ListaGenericaItems.Sum(x => x.Total);
                        // Clearing the product and the quantity readies the form for the next row.
                        Producto = null;
                        CantidadProducto = 0;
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

        async Task SolicitudVerificacionPermisos()
        {
            Utils utils = new Utils();
            await utils.ValidaPermiso(Plugin.Permissions.Abstractions.Permission.Camera);
        }

        /// <summary>
        /// Offers camera or gallery and passes the same argument on; the chosen handler is `async
        /// void`, so it is started but not awaited.
        /// </summary>
        private async void AccionFotoButtonClicked(object obj)
        {

            string accion = await Application.Current.MainPage.DisplayActionSheet("¿Qué desea hacer?", "Cancelar", null, "Tomar Foto", "Buscar en Galería");

            // `DisplayActionSheet` returns the tapped button's text, and null when the sheet is
            // dismissed without a choice; both the cancel text and null do nothing.
            if (accion != "Cancelar" && accion != null)
            {
                if (accion == "Tomar Foto")
                {
                    TomarFotoButtonClicked(obj);
                }
                else
                {
                    BuscarFotoButtonClicked(obj);
                }
            }

        }
        /// <summary>
        /// Captures a photo with the camera and replaces any earlier one, keeping a single open
        /// stream for both the upload payload and the preview.
        /// </summary>
        private async void TomarFotoButtonClicked(object obj)
        {
            if (!IsBusy)
            {
                try
                {
                    IsBusy = true;

                    var result = await MediaPicker.CapturePhotoAsync().ConfigureAwait(true);
                    if (result != null)
                    {
                        System.IO.Stream stream = await result.OpenReadAsync();

                        // Earlier streams are disposed and the list is cleared so that
                        // `dataJsonFoto` never holds more than one photo, which is what validation
                        // and the upload expect.
                        dataJsonFoto.Foto.ForEach(f => f.fileStream?.Dispose());
                        dataJsonFoto.Foto.Clear();

                        nombre = cadenaAleatoria() + ".jpg";

                        // The stream opened above is cast to `FileStream`; if the cast fails, the
                        // catch below handles it like any other error.
                        dataJsonFoto.Foto.Add(new CyroVel.Models.Foto
                        {
                            fileStream = (System.IO.FileStream)stream,
                            name = nombre,
                        });
                        // The preview factory returns the same stream object that is stored for
                        // the upload.
                        Foto = ImageSource.FromStream(() => stream);
                    }
                }
                catch (Exception e)
                {
                    // Any failure triggers a check of the camera permission; only a `Denied`
                    // status leads to the settings prompt, and every other status shows the raw
                    // exception message instead.
                    var permissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
                    if (permissionStatus == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
                    {
                        var mensaje = "Permiso de Cámara";
                        var mensaje2 = "Suma Puntos lo utiliza para tomar foto del documento que garantice la carga de registro de puntos.\n\nPara un correcto funcionamiento favor de permitir utilizar este permiso";
                        // If `Application.Current` or its `MainPage` is null, the null-conditional
                        // gives null, the type pattern fails, and no alert is shown. Otherwise
                        // settings open only when the user taps the first button.
                        if (Application.Current?.MainPage?.DisplayAlert(mensaje, mensaje2, "Ir a configuración", "Más tarde") is Task<bool> taskAlert && await taskAlert)
                            CrossPermissions.Current.OpenAppSettings();
                    }
                    else
                    {
                        Toast toast = new Toast
                        {
                            mensaje = e.Message,
                            color = Color.IndianRed,
                        };
                        mensajeToast(toast);
                    }
                }
                finally
                {
                    IsBusy = false;
                }
            }
        }
        /// <summary>
        /// Same flow as `TomarFotoButtonClicked`, but the photo is picked from the gallery, and
        /// failures are checked against the photos permission instead of the camera permission.
        /// </summary>
        private async void BuscarFotoButtonClicked(object obj)
        {
            if (!IsBusy)
            {
                try
                {
                    IsBusy = true;

                    var result = await MediaPicker.PickPhotoAsync().ConfigureAwait(true);
                    if (result != null)
                    {
                        System.IO.Stream stream = await result.OpenReadAsync();

                        // Replacing the previous photo here keeps the single-photo rule that
                        // `AreFieldsValid` and the upload depend on.
                        dataJsonFoto.Foto.ForEach(f => f.fileStream?.Dispose());
                        dataJsonFoto.Foto.Clear();

                        nombre = cadenaAleatoria() + ".jpg";

                        dataJsonFoto.Foto.Add(new CyroVel.Models.Foto
                        {
                            fileStream = (System.IO.FileStream)stream,
                            name = nombre,
                        });
                        // As with the camera path, the preview and the upload share one stream
                        // instance.
                        Foto = ImageSource.FromStream(() => stream);
                    }
                }
                catch (Exception e)
                {
                    // On failure, the photos permission status decides between the settings prompt
                    // and a plain error toast.
                    var permissionStatus = await CrossPermissions.Current.CheckPermissionStatusAsync<PhotosPermission>();
                    if (permissionStatus == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
                    {
                        var mensaje = "Permiso de Fotos";
                        var mensaje2 = "Suma Puntos lo utiliza para buscar en la galería de imágenes la foto del documento que garantice la carga de registro de puntos.\n\nPara un correcto funcionamiento favor de permitir utilizar este permiso";
                        if (Application.Current?.MainPage?.DisplayAlert(mensaje, mensaje2, "Ir a configuración", "Más tarde") is Task<bool> taskAlert && await taskAlert)
                            CrossPermissions.Current.OpenAppSettings();
                    }
                    else
                    {
                        Toast toast = new Toast
                        {
                            mensaje = e.Message,
                            color = Color.IndianRed,
                        };
                        mensajeToast(toast);
                    }
                }
                finally
                {
                    // Cleared on every path, including when the picker is cancelled and `result`
                    // is null.
                    IsBusy = false;
                }
            }
        }
    }
}
