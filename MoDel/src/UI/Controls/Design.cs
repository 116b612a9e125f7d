/*
 * Two control designs, Unified and Native, for a control to choose between.
 */
namespace MoDel.UI.Controls
{
    public enum Design
    {
        Unified,
        Native
    }
}
