// Stand-in for Plugin.Media, written for this machine (the package is not served here).
// The app imports the namespaces Plugin.Media and Plugin.Media.Abstractions but calls nothing in
// them (its TakePhotoAsync/PickPhotoAsync are its own methods), so this assembly only makes the
// two namespaces exist: a namespace is there only when it holds a type, hence one internal marker
// type in each, with nothing public.
namespace Plugin.Media
{
    internal static class NamespaceMarker
    {
    }
}

namespace Plugin.Media.Abstractions
{
    internal static class NamespaceMarker
    {
    }
}
