// Stand-in for Plugin.Messaging, written for this machine (the package is not served here).
// The app imports Plugin.Messaging.Abstractions but uses nothing from it; a namespace is there
// only when it holds a type, so this internal marker type makes it exist, with nothing public.
namespace Plugin.Messaging.Abstractions
{
    internal static class NamespaceMarker
    {
    }
}
