/*
 * Selects whether a gradient is linear or radial.
 */
namespace MoDel.UI.Controls
{
    public enum GradientType { Linear, Radial }
}
