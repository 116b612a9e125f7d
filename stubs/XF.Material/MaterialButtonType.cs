// Stand-in for XF.Material (MaterialButtonType), written for this machine: the package is not served here.
// The look of a MaterialIconButton; the values the app names.
namespace XF.Material.Forms.UI
{
    public enum MaterialButtonType
    {
        Elevated,
        Flat
    }
}
