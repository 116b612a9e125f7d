// Stand-in for XF.Material, written for this machine: the package is not served here.
// The app imports these namespaces but uses nothing from them; the placeholders only make them exist.
namespace XF.Material.Forms.Models
{
    internal static class NamespacePlaceholder
    {
    }
}

namespace XF.Material.Forms.UI.Dialogs.Configurations
{
    internal static class NamespacePlaceholder
    {
    }
}
