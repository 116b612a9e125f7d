// Stand-in for Plugin.Permissions, written for this machine (the package is not served here):
// the permission and status values the app and the host use.
namespace Plugin.Permissions.Abstractions
{
    public enum Permission
    {
        LocationWhenInUse
    }

    public enum PermissionStatus
    {
        Denied,
        Granted
    }
}
