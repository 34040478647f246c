/*
 * Checks a runtime permission through Plugin.Permissions and asks for it if it is not granted.
 * ValidaPermiso maps the Permission enum to a permission class, reads the current status, and
 * passes any non-granted status on to CheckPermissions. CheckPermissions picks Spanish labels for
 * the permission. On iOS with a Denied status it shows a settings prompt instead of requesting. In
 * the other cases it requests the permission and returns the resulting status.
 */
using System;
using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Xamarin.Forms;

namespace CyroVel.Services
{
    public class Utils
    {
        /// <summary>
        /// Returns at once when the first check already says Granted; otherwise returns whatever
        /// CheckPermissions yields.
        /// </summary>
        public async Task<PermissionStatus> ValidaPermiso(Permission permiso)
        {
            // Stays Unknown for enum values that have no case below.
            PermissionStatus status = PermissionStatus.Unknown;
            // This switch only reads the status; nothing is requested here.
            switch (permiso)
            {
                case Permission.Calendar:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<CalendarPermission>();
                    break;
                case Permission.Camera:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<CameraPermission>();
                    break;
                case Permission.Contacts:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<ContactsPermission>();
                    break;
                case Permission.Microphone:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<MicrophonePermission>();
                    break;
                case Permission.Location:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<LocationPermission>();
                    break;
                case Permission.Phone:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<PhonePermission>();
                    break;
                case Permission.Photos:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<PhotosPermission>();
                    break;
                case Permission.Reminders:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<RemindersPermission>();
                    break;
                case Permission.Sensors:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<SensorsPermission>();
                    break;
                case Permission.Sms:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<SmsPermission>();
                    break;
                case Permission.Storage:
                    status = await CrossPermissions.Current.CheckPermissionStatusAsync<StoragePermission>();
                    break;
                default:
                    // Values not listed above open the app settings page and, with no case in the
                    // second switch either, return Unknown.
                    CrossPermissions.Current.OpenAppSettings();
                    break;
            }
            // Example: Camera with a checked status of Denied goes on to CheckPermissions(new
            // CameraPermission()), whose result becomes the return value.
            if (status != PermissionStatus.Granted)
            {
                switch (permiso)
                {

                    case Permission.Calendar:
                        status = await CheckPermissions(new CalendarPermission());
                        break;
                    case Permission.Camera:
                        status = await CheckPermissions(new CameraPermission());
                        break;
                    case Permission.Contacts:
                        status = await CheckPermissions(new ContactsPermission());
                        break;
                    case Permission.Location:
                        status = await CheckPermissions(new LocationPermission());
                        break;
                    case Permission.Microphone:
                        status = await CheckPermissions(new MicrophonePermission());
                        break;
                    case Permission.Phone:
                        status = await CheckPermissions(new PhonePermission());
                        break;
                    case Permission.Photos:
                        status = await CheckPermissions(new PhotosPermission());
                        break;
                    case Permission.Reminders:
                        status = await CheckPermissions(new RemindersPermission());
                        break;
                    case Permission.Sensors:
                        status = await CheckPermissions(new SensorsPermission());
                        break;
                    case Permission.Sms:
                        status = await CheckPermissions(new SmsPermission());
                        break;
                    case Permission.Storage:
                        status = await CheckPermissions(new StoragePermission());
                        break;
                }
            }
            return status;
        }

        /// <summary>
        /// Takes a concrete permission object; its ToString value selects the labels used in the
        /// dialogs.
        /// </summary>
        public async Task<PermissionStatus> CheckPermissions(BasePermission permission)
        {
            // elQue names the permission and paraQue gives the reason; both stay empty when no
            // case matches, leaving gaps in the dialog text.
            string elQue = "";
            string paraQue = "";
            switch (permission.ToString())
            {
                // Only the Calendar, Camera, Location and Storage cases set elQue; the remaining
                // cases only set paraQue to empty.
                case "Plugin.Permissions.CalendarPermission":
                    elQue = "Calendario";
                    paraQue = "programar cita de aplicación del anticonceptivo inyectable";
                    break;
                case "Plugin.Permissions.CameraPermission":
                    elQue = "Cámara";
                    paraQue = "tomar foto de tu perfil de usuario y carga de registro de puntos";
                    break;
                case "Contacts":
                    paraQue = "";
                    break;
                case "Plugin.Permissions.LocationPermission":
                    elQue = "Ubicación";
                    paraQue = "poder indicarte los puntos de venta de los anticonceptivos inyectables";
                    break;
                case "Microphone":
                    paraQue = "";
                    break;
                case "Phone":
                    paraQue = "";
                    break;
                case "Photos":
                    paraQue = "";
                    break;
                case "Reminders":
                    paraQue = "";
                    break;
                case "Sensors":
                    paraQue = "";
                    break;
                case "Sms":
                    paraQue = "";
                    break;
                case "Plugin.Permissions.StoragePermission":
                    elQue = "Fotos y videos";
                    paraQue = "porder almacenar las imagenes de nuestros productos";
                    break;
            }
            // The status is read from the permission object itself, not through
            // CrossPermissions.Current.
            var permissionStatus = await permission.CheckPermissionStatusAsync();
            var pedirPermiso = false;
            if (permissionStatus == PermissionStatus.Denied)
            {
                // On iOS a Denied permission is not requested again. The user is instead offered a
                // shortcut to the app settings, and Denied is returned whatever they choose.
                if (Device.RuntimePlatform == Device.iOS)
                {
                    var task = Application.Current?.MainPage
                            ?.DisplayAlert(
                                title: "Permiso de " + elQue,
                                message: "Suma Puntos lo utiliza para "+ paraQue + ".\n\nPara un correcto funcionamiento favor de permitir utilizar este permiso",
                                accept: "Ir a configuración",
                                cancel: "Más tarde");
                    // With no Application or MainPage there is nothing to show the alert on, so
                    // the status is returned without prompting.
                    if (task == null)
                        return permissionStatus;
                    if (await task)
                        CrossPermissions.Current.OpenAppSettings();
                    return permissionStatus;
                }
                else
                {
                    // On other platforms Denied leads to a fresh request below.
                    pedirPermiso = true;
                }
            }
            // Any status other than Granted, Denied included, triggers the request.
            if (pedirPermiso || permissionStatus != PermissionStatus.Granted)
            {
                try
                {
                    // The request's result replaces the checked status.
                    permissionStatus = await permission.RequestPermissionAsync();
                }
                catch (Exception ex)
                {
                    // If the request throws, permissionStatus still holds the checked value.
                    // Denied shows the same settings prompt, and any other status falls through to
                    // the final return. Example: on Android with a checked status of Denied, the
                    // request throws, the alert is shown and Denied is returned.
                    if (permissionStatus == PermissionStatus.Denied)
                    {
                        var task = Application.Current?.MainPage
                                ?.DisplayAlert(
                                    title: "Permiso de " + elQue,
                                    message: "Suma Puntos lo utiliza para " + paraQue + ".\n\nPara un correcto funcionamiento favor de permitir utilizar este permiso",
                                    accept: "Ir a configuración",
                                    cancel: "Más tarde");
                        if (task == null)
                            return permissionStatus;
                        if (await task)
                            CrossPermissions.Current.OpenAppSettings();
                        return permissionStatus;
                    }
                }

            }
            // Granted when it was already granted; otherwise the requested status, or the checked
            // one when the request threw and the status was not Denied.
            return permissionStatus;
        }
    }
}
