// Stand-in for SkiaSharp.Extended, written for this machine: the package is not served here.
// The app imports the namespace SkiaSharp.Extended but uses nothing from it; the placeholder only makes
// it exist.
namespace SkiaSharp.Extended
{
    internal static class NamespacePlaceholder
    {
    }
}
