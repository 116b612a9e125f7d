// Stand-in for Plugin.Permissions, written for this machine (the package is not served here).
// There is no permission dialog: CrossPermissions.Current answers each check and request from a
// status per permission that the host sets with SetStatus (Granted until it does). Requests are
// also raised through PermissionsRequested so the host can print that the app asked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions
{
    public static class CrossPermissions
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();
    }

    public class PermissionsImplementation
    {
        private readonly object _sync = new object();
        private readonly Dictionary<Permission, PermissionStatus> _statuses = new Dictionary<Permission, PermissionStatus>();

        /// <summary>Host hook: raised with the permissions of each request the app makes.</summary>
        public event Action<IReadOnlyList<Permission>> PermissionsRequested;

        /// <summary>Host hook: the answer for this permission from now on.</summary>
        public void SetStatus(Permission permission, PermissionStatus status)
        {
            lock (_sync)
                _statuses[permission] = status;
        }

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission) =>
            Task.FromResult(StatusOf(permission));

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            if (permissions == null)
                throw new ArgumentNullException(nameof(permissions));
            PermissionsRequested?.Invoke(permissions.ToArray());
            var result = new Dictionary<Permission, PermissionStatus>();
            foreach (var permission in permissions)
                result[permission] = StatusOf(permission);
            return Task.FromResult(result);
        }

        private PermissionStatus StatusOf(Permission permission)
        {
            lock (_sync)
                return _statuses.TryGetValue(permission, out var status) ? status : PermissionStatus.Granted;
        }
    }
}
