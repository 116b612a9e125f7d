// Stand-in for FFImageLoading, written for this machine: the package is not served here.
// The app imports FFImageLoading.Config but uses nothing from it; the placeholder only makes it exist.
namespace FFImageLoading.Config
{
    internal static class NamespacePlaceholder
    {
    }
}
