// Stand-in for Plugin.InputKit, written for this machine: the package is not served here.
// The app imports these namespaces but uses nothing from them; the placeholders only make them exist.
namespace Plugin.InputKit.Shared.Abstraction
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Plugin.InputKit.Shared.Extensions
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace Plugin.InputKit.Shared.Utils
{
    internal static class NamespacePlaceholder
    {
    }
}
