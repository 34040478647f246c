// Stand-in for Plugin.Permissions (not served here). The device is replaced by a table of answers that
// the start or a test sets (CrossPermissions.Current.SetStatus); a request answers what the table holds.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Unknown, Calendar, Camera, Contacts, Location, LocationAlways, LocationWhenInUse, MediaLibrary, Microphone, Phone, Photos, Reminders, Sensors, Sms, Storage, Speech }

    public enum PermissionStatus { Denied, Disabled, Granted, Restricted, Unknown }
}

namespace Plugin.Permissions
{
    public abstract class BasePermission
    {
        protected BasePermission(Permission permission) { Permission = permission; }

        public Permission Permission { get; }

        public Task<PermissionStatus> CheckPermissionStatusAsync() => Task.FromResult(CrossPermissions.Current.GetStatus(Permission));

        /// <summary>
        /// No prompt is shown. The request is only noted in Requested and answers whatever the
        /// table holds, whereas the plugin asks the user and returns their choice.
        /// </summary>
        public Task<PermissionStatus> RequestPermissionAsync()
        {
            CrossPermissions.Current.Requested.Add(Permission);
            return CheckPermissionStatusAsync();
        }
    }

    public class CalendarPermission : BasePermission { public CalendarPermission() : base(Permission.Calendar) { } }
    public class CameraPermission : BasePermission { public CameraPermission() : base(Permission.Camera) { } }
    public class ContactsPermission : BasePermission { public ContactsPermission() : base(Permission.Contacts) { } }
    public class LocationPermission : BasePermission { public LocationPermission() : base(Permission.Location) { } }
    public class MicrophonePermission : BasePermission { public MicrophonePermission() : base(Permission.Microphone) { } }
    public class PhonePermission : BasePermission { public PhonePermission() : base(Permission.Phone) { } }
    public class PhotosPermission : BasePermission { public PhotosPermission() : base(Permission.Photos) { } }
    public class RemindersPermission : BasePermission { public RemindersPermission() : base(Permission.Reminders) { } }
    public class SensorsPermission : BasePermission { public SensorsPermission() : base(Permission.Sensors) { } }
    public class SmsPermission : BasePermission { public SmsPermission() : base(Permission.Sms) { } }
    public class StoragePermission : BasePermission { public StoragePermission() : base(Permission.Storage) { } }

    public class DevicePermissions
    {
        readonly Dictionary<Permission, PermissionStatus> statuses = new Dictionary<Permission, PermissionStatus>();

        /// <summary>The permissions asked of the user, in order.</summary>
        public List<Permission> Requested { get; } = new List<Permission>();

        /// <summary>How often the app sent the user to its settings.</summary>
        public int SettingsOpened { get; private set; }

        /// <summary>What the device answers for a permission from now on; Granted until set.</summary>
        public void SetStatus(Permission permission, PermissionStatus status) => statuses[permission] = status;

        public PermissionStatus GetStatus(Permission permission) => statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Granted;

        public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new() => new T().CheckPermissionStatusAsync();

        public Task<PermissionStatus> RequestPermissionAsync<T>() where T : BasePermission, new() => new T().RequestPermissionAsync();

        /// <summary>
        /// Nothing is opened here. The call is only counted and printed, and it always reports
        /// success.
        /// </summary>
        public bool OpenAppSettings()
        {
            SettingsOpened++;
            Console.WriteLine("[device] app settings opened");
            return true;
        }
    }

    public static class CrossPermissions
    {
        public static DevicePermissions Current { get; } = new DevicePermissions();
    }
}
