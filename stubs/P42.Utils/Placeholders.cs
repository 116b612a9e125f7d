// Stand-in for P42.Utils, written for this machine: the package is not served here.
// The app imports these namespaces but uses no type from them; the placeholders only make them exist.
namespace P42.Utils
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace P42.Utils.Environments
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace P42.Utils.ReflectionExtensions
{
    internal static class NamespacePlaceholder
    {
    }
}
