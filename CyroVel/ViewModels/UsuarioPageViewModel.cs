/*
 * Backs a user registration and profile edit form: it holds the entered name, email, password,
 * birth date and photo, plus a cascading country, zone, merchant and branch selection. Setting
 * Pais loads that country's zones and the merchants with a branch there, and setting Zona or
 * Comercio reloads the branches that match both, so each choice clears the choices below it. When
 * App.UsuarioLog is set, the form runs in edit mode: it prefills the fields and walks the chain to
 * the logged user's branch. Submit validates the fields, uploads a newly captured photo first,
 * then registers or updates the user and navigates according to the server's answer.
 */
using Acr.UserDialogs;
using Plugin.Permissions.Abstractions;
using CyroVel.Enum;
using CyroVel.Models;
using CyroVel.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
namespace CyroVel.ViewModels
{
    /// <summary>
    /// Keeps all members from being stripped by the Xamarin linker, since the XAML bindings reach
    /// them only by name.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class UsuarioPageViewModel : BaseViewModel
    {
        /// <summary>
        /// Request objects built on submit. They live for the whole view model, so a second submit
        /// refills and resends the same instances.
        /// </summary>
        Usuario usuario;
        EncargadoSucursal encargadoSucursal;

        public Command SubmitCommand { get; set; }
        public Command TomarFotoCommand { get; set; }

        public DateTime MaxDate { get; set; }
        public DateTime MinDate { get; set; }

        /// <summary>
        /// Null until a photo is captured or edit mode loads the stored image URL.
        /// </summary>
        private ImageSource _Foto = null;
        public ImageSource Foto
        {
            // With no photo, the getter falls back to the string sinImagen, which converts
            // implicitly to an ImageSource for a bundled placeholder.
            get { return _Foto ?? "sinImagen"; }
            set
            {
                if (_Foto == value)
                    return;

                SetProperty(ref _Foto, value);
            }
        }

        string nombre;
        /// <summary>
        /// Holds at most one captured photo, which is sent on submit. A non-empty list also
        /// satisfies the photo rule in AreFieldsValid for new users.
        /// </summary>
        DataJson dataJsonFoto = new DataJson();

        /// <summary>
        /// Defaults to exactly 18 years ago, which matches MaxDate, so an untouched picker already
        /// shows an adult age.
        /// </summary>
        private DateTime _FechaNacimiento = DateTime.Now.AddYears(-18);
        public DateTime FechaNacimiento
        {
            get { return _FechaNacimiento; }
            set
            {
                if (_FechaNacimiento == value)
                    return;

                SetProperty(ref _FechaNacimiento, value);
            }
        }

        /// <summary>
        /// A second birth-date property. Its setter also writes FechaNacimiento, and
        /// FechaNacimiento is what submit sends, so a date set through either property reaches the
        /// request.
        /// </summary>
        private DateTime _FechaNacimiento2 = DateTime.Now.AddYears(-18);
        public DateTime FechaNacimiento2
        {
            get { return _FechaNacimiento2; }
            set
            {
                if (_FechaNacimiento2 == value)
                {
                    return;
                }
                FechaNacimiento = value;
                SetProperty(ref _FechaNacimiento2, value);
            }
        }

        private string _NombreUsuario;
        public string NombreUsuario
        {
            get { return _NombreUsuario; }
            set
            {
                if (_NombreUsuario == value)
                    return;

                SetProperty(ref _NombreUsuario, value);
            }
        }

        private string _EmailUsuario;
        public string EmailUsuario
        {
            get { return _EmailUsuario; }
            set
            {
                if (_EmailUsuario == value)
                    return;

                SetProperty(ref _EmailUsuario, value);
            }
        }

        private string _ClaveUsuario;
        public string ClaveUsuario
        {
            get { return _ClaveUsuario; }
            set
            {
                if (_ClaveUsuario == value)
                    return;

                SetProperty(ref _ClaveUsuario, value);
            }
        }

        private string _ConfirmarClaveUsuario;
        public string ConfirmarClaveUsuario
        {
            get { return _ConfirmarClaveUsuario; }
            set
            {
                if (_ConfirmarClaveUsuario == value)
                    return;

                SetProperty(ref _ConfirmarClaveUsuario, value);
            }
        }

        private Pais _Pais = null;
        public Pais Pais
        {
            get { return _Pais; }
            set
            {
                if (_Pais == value)
                    return;

                // The zones are reloaded before the new country is stored. Because cargarZonas is
                // async void, only its synchronous part (clearing Zona and Comercio) finishes
                // before SetProperty, and the list loads afterwards.
                cargarZonas(value);
                SetProperty(ref _Pais, value);
            }
        }

        private Zona _Zona = null;
        public Zona Zona
        {
            get { return _Zona; }
            set
            {
                if (_Zona == value)
                    return;

                // The new zone is passed together with the current Comercio, because _Zona is not
                // yet updated when cargarSucursales reads its arguments.
                cargarSucursales(value, Comercio);
                SetProperty(ref _Zona, value);

            }
        }

        private Comercio _Comercio = null;
        public Comercio Comercio
        {
            get { return _Comercio; }
            set
            {
                if (_Comercio == value)
                    return;

                // Mirrors the Zona setter: it passes the current Zona and the incoming merchant,
                // since _Comercio still holds the old value.
                cargarSucursales(Zona, value);
                SetProperty(ref _Comercio, value);
            }
        }

        private Sucursal _Sucursal = null;
        public Sucursal Sucursal
        {
            get { return _Sucursal; }
            set
            {
                if (_Sucursal == value)
                    return;
                SetProperty(ref _Sucursal, value);
            }
        }

        private ObservableCollection<Pais> _Paises;
        public ObservableCollection<Pais> Paises
        {
            get { return _Paises; }
            set
            {
                if (_Paises == value)
                    return;
                SetProperty(ref _Paises, value);
            }
        }

        private ObservableCollection<Zona> _Zonas;
        public ObservableCollection<Zona> Zonas
        {
            get { return _Zonas; }
            set
            {
                if (_Zonas == value)
                    return;
                SetProperty(ref _Zonas, value);
            }
        }
        private ObservableCollection<Comercio> _Comercios;
        public ObservableCollection<Comercio> Comercios
        {
            get { return _Comercios; }
            set
            {
                if (_Comercios == value)
                    return;
                SetProperty(ref _Comercios, value);
            }
        }

        private ObservableCollection<Sucursal> _Sucursales;
        public ObservableCollection<Sucursal> Sucursales
        {
            get { return _Sucursales; }
            set
            {
                if (_Sucursales == value)
                    return;
                SetProperty(ref _Sucursales, value);
            }
        }

        bool HayCambios = false;

        /// <summary>
        /// Both constructors build the same state, and neither reads its parameter. Loading starts
        /// here but finishes later, because CargaInicial is async void.
        /// </summary>
        public UsuarioPageViewModel()
        {
            usuario = new Usuario();
            encargadoSucursal = new EncargadoSucursal();
            CargaInicial();
            SubmitCommand = new Command(SubmitButtonClicked);
            TomarFotoCommand = new Command(TomarFotoButtonClicked);
        }
        public UsuarioPageViewModel(bool desdeConfiguracion)
        {
            usuario = new Usuario();
            encargadoSucursal = new EncargadoSucursal();
            CargaInicial();
            SubmitCommand = new Command(SubmitButtonClicked);
            TomarFotoCommand = new Command(TomarFotoButtonClicked);
        }


        async void CargaInicial()
        {

            // The picker allows ages from 18 to 100. For example, if today is 10 March 2024, the
            // range runs from 10 March 1924 to 10 March 2006.
            MinDate = DateTime.Now.Date.AddYears(-100);
            MaxDate = DateTime.Now.Date.AddYears(-18);


            // The false argument is passed through to the data store unchanged. Paises stays null
            // until this await completes, so the country picker starts empty.
            List<Pais> list = await App.PaisDataStore.GetItemAsync(false);
            Paises = new ObservableCollection<Pais>(list.OrderBy(y => y.DescripcionPais));
            // Edit mode starts only after Paises is filled, because CargaModificacion looks up the
            // user's country in that list.
            if (((App)App.Current).UsuarioLog != null)
            {
                CargaModificacion();
            }

        }

        async void CargaModificacion()
        {

            // The stored image path is relative, so it is prefixed with App.baseUrl, and the
            // string converts to a URI image source.
            Foto = App.baseUrl + ((App)App.Current).UsuarioLog.ImagenUsuario;
            NombreUsuario = ((App)App.Current).UsuarioLog.NombreUsuario;
            FechaNacimiento2 = ((App)App.Current).UsuarioLog.FechaNacimientoUsuario;
            EmailUsuario = ((App)App.Current).UsuarioLog.EmailUsuario;
            // Setting Pais starts the cascade. cargarZonas then selects the user's zone and
            // merchant, and cargarSucursales selects the user's branch once both are set.
            Pais = Paises.Where(x => x.IdPais == ((App)App.Current).UsuarioLog.IdPais).FirstOrDefault();

        }

        private async Task SolicitudVerificacionPermisos()
        {
            Utils utils = new Utils();
            await utils.ValidaPermiso(Permission.Camera);
        }

        private async void TomarFotoButtonClicked(object obj)
        {
            // IsBusy blocks a second capture while the camera is open. The finally block resets it
            // on every path.
            if (IsBusy)
                return;
            IsBusy = true;
            Toast toast = new Toast();

            try
            {
                try
                {
                    var result = await MediaPicker.CapturePhotoAsync();
                    if (result != null)
                    {
                        var stream = await result.OpenReadAsync();

                        // Streams from earlier captures are disposed and the list is cleared, so
                        // only the newest photo is kept and uploaded.
                        dataJsonFoto.Foto.ForEach(f => f.fileStream?.Dispose());
                        dataJsonFoto.Foto.Clear();
                        // The server receives a random name with a .jpg extension, not the name of
                        // the captured file.
                        nombre = cadenaAleatoria() + ".jpg";
                        dataJsonFoto.Foto.Add(new Foto() { fileStream = (FileStream)stream, name = nombre });
                        // The preview reads from the same stream that is queued for upload.
                        Foto = ImageSource.FromStream(() => stream);
                    }
                }
                catch (Exception ex)
                {
                    // Any capture failure leads to a camera permission check. A denied permission
                    // gets a prompt to open settings, and any other error shows its message in a
                    // toast.
                    var status = await Plugin.Permissions.CrossPermissions.Current.CheckPermissionStatusAsync<Plugin.Permissions.CameraPermission>();

                    if (status == Plugin.Permissions.Abstractions.PermissionStatus.Denied)
                    {
                        // DisplayAlert is reached through null-conditional calls, so the task is
                        // null when there is no main page, and no prompt is shown then.
                        Task<bool> permisotask = Application.Current?.MainPage?.DisplayAlert("Permiso de Cámara", "Suma Puntos lo utiliza para tomar foto de tu perfil de usuario" +
                                ".\n\nPara un correcto funcionamiento favor de permitir utilizar este permiso", "Ir a configuración", "Más tarde");
                        if (permisotask != null)
                        {
                            var resultado = await permisotask;
                            if (resultado)
                                Plugin.Permissions.CrossPermissions.Current.OpenAppSettings();
                        }
                    }
                    else
                    {
                        toast.mensaje = ex.Message;
                        toast.color = Color.IndianRed;
                        mensajeToast(toast);
                    }
                }

            }
            finally
            {
                IsBusy = false;
            }
        }

        private async void cargarSucursales(Zona zona, Comercio comercio)
        {
            // The branch is cleared first, so a branch from the previous zone or merchant can
            // never stay selected.
            Sucursal = null;
            if (zona != null && comercio != null)
            {
                // Every branch is fetched and then filtered here by zone and merchant IDs, then
                // sorted by name.
                var list = await App.SucursalDataStore.GetItemAsync(false);
                Sucursales = new ObservableCollection<Sucursal>(
                    list
                    .Where(x => x.IdZona == zona.IdZona && x.IdComercio == comercio.IdComercio)
                    .OrderBy(y => y.NombreSucursal)
                    .ToList()
                    );
                // An empty result becomes null instead of an empty collection, and a toast names
                // the merchant and zone that have no branches.
                if (Sucursales.Count == 0)
                {
                    Sucursales = null;
                    Toast toast = new Toast();
                    toast.mensaje = $"Sin sucursales registradas de {comercio.NombreComercio} en {zona.NombreZona}";
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);
                    return;
                }

                // In edit mode, the user's own branch is preselected when it appears in the new
                // list. Otherwise FirstOrDefault leaves Sucursal null.
                if (((App)App.Current).UsuarioLog != null)
                {
                    Sucursal = Sucursales.Where(x => x.IdSucursal == ((App)App.Current).UsuarioLog.IdSucursal).FirstOrDefault();
                }

            }
            else
            {
                Sucursales = null;
            }
        }

        private async void cargarZonas(Pais pais)
        {
            // Setting each to null runs its setter, which clears Sucursal and Sucursales before
            // the new zones load.
            Zona = null;
            Comercio = null;
            if (pais != null)
            {
                // Zones are fetched in full and filtered to the chosen country.
                var list = await App.ZonaDataStore.GetItemAsync(false);
                Zonas = new ObservableCollection<Zona>(list
                    .Where(x => x.IdPais == pais.IdPais)
                    .OrderBy(y => y.NombreZona)
                    .ToList());
                // The merchant list is not all merchants. It contains only the distinct merchants
                // with at least one branch in a zone of this country, built by joining Comercio,
                // Sucursal and Zona on their IDs.
                string sqlCommand = String.Format("SELECT DISTINCT Comercio.IdComercio, Comercio.NombreComercio FROM Comercio INNER JOIN Sucursal ON Comercio.IdComercio = Sucursal.IdComercio INNER JOIN Zona ON Sucursal.IdZona = Zona.IdZona WHERE Zona.IdPais = {0}", pais.IdPais);
                var comercios = await App.ComercioDataStore.ExecuteListQueryAsync(sqlCommand);
                Comercios = new ObservableCollection<Comercio>(comercios.OrderBy(y => y.NombreComercio));

                // Only one warning is shown. If the country has no zones, the missing-merchant
                // warning is not shown even when that list is empty too.
                if (Zonas.Count == 0)
                {
                    Toast toast = new Toast();
                    toast.mensaje = $"Sin zonas registradas en {pais.DescripcionPais}";
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);
                }
                else if (Comercios.Count == 0)
                {
                    Toast toast = new Toast();
                    toast.mensaje = $"Sin comercios registrados en {pais.DescripcionPais}";
                    toast.color = Color.OrangeRed;
                    mensajeToast(toast);

                }

                // Empty lists become null, so the pickers show nothing instead of an empty list.
                if (Zonas.Count == 0)
                {
                    Zonas = null;
                }
                else
                {

                    if (((App)App.Current).UsuarioLog != null)
                    {
                        // Preselects the logged user's zone. That runs cargarSucursales with the
                        // new zone and whatever merchant is selected, and right after this the
                        // merchant is still null, so the branch list is cleared until the merchant
                        // is set below.
                        Zona = Zonas.Where(x => x.IdZona == ((App)App.Current).UsuarioLog.IdZona).FirstOrDefault();
                    }
                }

                if (Comercios.Count == 0)
                {
                    Comercios = null;
                }
                else
                {

                    if (((App)App.Current).UsuarioLog != null)
                    {
                        // The user's merchant is not stored on UsuarioLog, so it is found through
                        // the user's branch record. Setting Comercio then loads the branches and
                        // selects the user's branch.
                        Sucursal sucursal = await App.SucursalDataStore.GetItemAsync(((App)App.Current).UsuarioLog.IdSucursal.ToString());
                        Comercio = Comercios.Where(x => x.IdComercio == sucursal.IdComercio).FirstOrDefault();
                    }
                }
            }
            else
            {
                Zonas = null;
                Comercios = null;
            }
        }

        private async void cargarPais()
        {
            Pais pais = await App.PaisDataStore.GetItemAsync(usuario.IdPais.ToString());
            _Pais = pais;
        }
        private async void cargarComercio()
        {
            Sucursal sucursal = await App.SucursalDataStore.GetItemAsync(usuario.IdSucursal.ToString());
            Comercio comercio = await App.ComercioDataStore.GetItemAsync(sucursal.IdComercio.ToString());
            Comercio = comercio;
        }

        private async void SubmitButtonClicked(object obj)
        {

            // Validation runs before the busy check, so a tap during a submit can still show a
            // validation toast.
            if (AreFieldsValid())
            {
                if (IsBusy)
                    return;
                IsBusy = true;
                var toast = new Toast();

                string titulo = "Creando registro de usuario...";
                if (((App)App.Current).UsuarioLog != null)
                {
                    titulo = "Actualizando registro de usuario...";
                }
                // The loading dialog text says whether a user is being created or updated, based
                // on whether a user is logged in.
                var progress = UserDialogs.Instance.Loading(titulo, null, null, true);

                try
                {

                    var hayCambios = true;
                    // A new request body is built on each submit.
                    dataJson = new DataJson();
                    // A captured photo is uploaded before the user data. The 10-minute timing
                    // setting matches the later calls. On success, the server's file name is
                    // stored as a relative public/usuario path. On failure, hayCambios becomes
                    // false, and the else branch below shows the upload's error message.
                    if (dataJsonFoto.Foto.Count > 0) {
                        respuestaWebApi = await App.Conexion.ServicioAsync("Seguridad/FotoUsuario", TipoEnvio.POST, dataJsonFoto, TipoTiempo.Minutos, 10);
                        if (respuestaWebApi.code == 200)
                            usuario.ImagenUsuario = $"public/usuario/{respuestaWebApi.data.fotoPersona}";
                        else
                            hayCambios = false;
                    }
                    else
                    {
                        // In edit mode with no new photo, the current image path is sent back, so
                        // the update keeps the existing picture.
                        if (((App)App.Current).UsuarioLog != null)
                        {
                            usuario.ImagenUsuario = ((App)App.Current).UsuarioLog.ImagenUsuario;
                        }
                    }

                    if (hayCambios)
                    {
                        // The type ID is always 1. The birth date sent is FechaNacimiento, which
                        // FechaNacimiento2's setter keeps updated.
                        usuario.IdTipoUsuario = 1;
                        usuario.NombreUsuario = NombreUsuario;
                        usuario.FechaNacimientoUsuario = FechaNacimiento;
                        usuario.EmailUsuario = EmailUsuario;
                        usuario.ClaveUsuario = ClaveUsuario;
                        encargadoSucursal.IdSucursal = Sucursal.IdSucursal;

                        dataJson.Usuario.Add(usuario);
                        dataJson.EncargadoSucursal.Add(encargadoSucursal);
                        // An update uses PUT with the logged user's user and manager IDs. A new
                        // account uses POST to the registration endpoint, and the IDs are left
                        // unset there.
                        if (((App)App.Current).UsuarioLog != null)
                        {
                            usuario.IdUsuario = ((App)App.Current).UsuarioLog.IdUsuario;
                            encargadoSucursal.IdEncargadoSucursal = ((App)App.Current).UsuarioLog.IdEncargadoSucursal;
                            encargadoSucursal.IdUsuario = ((App)App.Current).UsuarioLog.IdUsuario;
                            respuestaWebApi = await App.Conexion.ServicioAsync("Usuario", TipoEnvio.PUT, dataJson, TipoTiempo.Minutos, 10);
                        } 
                        else
                        {
                            respuestaWebApi = await App.Conexion.ServicioAsync("Seguridad/registrarUsuario", TipoEnvio.POST, dataJson, TipoTiempo.Minutos, 10);
                        }


                        // Only HTTP-style code 200 counts as success. Any other code shows the
                        // server's message, and the loading dialog then closes in the outer
                        // finally block.
                        if (respuestaWebApi.code == 200)
                        {
                            if (((App)App.Current).UsuarioLog != null)
                            {
                                // If the server's returned user has a different country from the
                                // logged one, the session ends: UsuarioLog is cleared and a new
                                // AppShell replaces the main page, so the user must log in again.
                                // For example, a user with IdPais 1 who saves with a country whose
                                // IdPais is 2 is logged out.
                                if (((App)App.Current).UsuarioLog.IdPais != respuestaWebApi.data.UsuarioLog.IdPais)
                                {
                                    progress.Title = "Registro actualizado con exito!\nCerrando sesión...";
                                    await Task.Delay(300).ConfigureAwait(true);
                                    // The short delay lets the dialog show the logout message
                                    // before the shell is replaced. The progress dialog and IsBusy
                                    // are also reset in the outer finally block, so they are reset
                                    // twice on this path.
                                    try
                                    {
                                        ((App)App.Current).UsuarioLog = null;
                                        App.Current.MainPage = new AppShell();
                                        toast.mensaje = "Registro actualizado con exito!\nVuelve a ingresar";
                                        mensajeToast(toast);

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
                                else
                                {

                                    ((App)App.Current).UsuarioLog = respuestaWebApi.data.UsuarioLog;
                                    // If the country is unchanged, the returned user replaces
                                    // UsuarioLog and is also saved through UsuarioDataStore before
                                    // navigating back to settings.
                                    await App.UsuarioDataStore.AddItemAsync(new List<Usuario>() { respuestaWebApi.data.UsuarioLog }, true);
                                    toast.mensaje = "Registro actualizado con exito!";
                                    mensajeToast(toast);
                                    await Shell.Current.GoToAsync("//SettingsPage");
                                }
                            }
                            else
                            {

                                // After a successful registration, the form sends the user to the
                                // login page instead of logging in automatically.
                                toast.mensaje = "Registro creado con exito!";
                                mensajeToast(toast);
                                await Shell.Current.GoToAsync("//SimpleLoginPage");
                            }
                        }
                        else
                        {
                            toast.mensaje = $"{respuestaWebApi.message}";
                            toast.color = Color.OrangeRed;
                            mensajeToast(toast);

                            return;
                        }
                    }
                    else
                    {
                        // Reached only when the photo upload failed, so the message shown is the
                        // upload response's.
                        toast.mensaje = $"{respuestaWebApi.message}";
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
                    // Runs on every path, including the early return after a rejected save, so the
                    // dialog always closes and the form becomes usable again.
                    progress.Hide();
                    IsBusy = false;
                }
            }
        }
        /// <summary>
        /// Checks the rules in a fixed order and stops at the first one that fails, so only one
        /// toast is shown. For example, with no country and an empty name, only the name message
        /// appears.
        /// </summary>
        public bool AreFieldsValid()
        {
            var isValid = true;
            string textoErr = "";

            // The photo and the three password rules apply only to new users. In edit mode,
            // keeping the stored photo and leaving both password fields empty passes validation.
            if (dataJsonFoto.Foto.Count() == 0 && ((App)App.Current).UsuarioLog == null)
            {
                isValid = false;
                textoErr = "Debe subir una foto";
            }
            else if (String.IsNullOrWhiteSpace(NombreUsuario))
            {
                isValid = false;
                textoErr = "Debe ingresar su nombre completo";
            }
            else if (String.IsNullOrWhiteSpace(EmailUsuario))
            {
                isValid = false;
                textoErr = "Debe ingresar un correo electrónico";
            }
            else if (String.IsNullOrWhiteSpace(ClaveUsuario) && ((App)App.Current).UsuarioLog == null)
            {
                isValid = false;
                textoErr = "Debe ingresar una contraseña";
            }
            else if (String.IsNullOrWhiteSpace(ConfirmarClaveUsuario) && ((App)App.Current).UsuarioLog == null)
            {
                isValid = false;
                textoErr = "Debe confirmar contraseña";
            }
            else if (ClaveUsuario != ConfirmarClaveUsuario && ((App)App.Current).UsuarioLog == null)
            {
                isValid = false;
                textoErr = "La contraseña no coincide";
            }
            else if (Pais == null)
            {
                isValid = false;
                textoErr = "Debe seleccionar un pais";
            }
            else if (Zona == null)
            {
                isValid = false;
                textoErr = "Debe seleccionar una zona";
            }
            else if (Comercio == null)
            {
                isValid = false;
                textoErr = "Debe seleccionar un comercio";
            }
            else if (Sucursal == null)
            {
                isValid = false;
                textoErr = "Debe seleccionar una sucursal";
            }

            // Shows the failure here, so callers only need the returned flag.
            if (!isValid)
            {
                var toast = new Toast();
                toast.mensaje = textoErr;
                toast.color = Color.OrangeRed;
                mensajeToast(toast);
            }


            return isValid;
        }

    }
}
