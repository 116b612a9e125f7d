// Stand-in for Rg.Plugins.Popup, written for this machine: the package is not served here.
// The app imports the namespace Rg.Plugins.Popup.Extensions but uses nothing from it; this
// placeholder only makes the namespace exist.
namespace Rg.Plugins.Popup.Extensions
{
    internal static class NamespacePlaceholder
    {
    }
}
