/*
 * Side of a control where an image sits: left or right.
 */
namespace MoDel.UI.Controls
{
    public enum ImageAlignment
    {
        Left,
        Right
    }
}
