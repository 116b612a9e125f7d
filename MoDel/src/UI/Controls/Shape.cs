/*
 * Outline shapes a control can take: a circle or a rectangle.
 */
namespace MoDel.UI.Controls
{
    public enum Shape
    {
        Circle,
        Rectangle
    }
}
