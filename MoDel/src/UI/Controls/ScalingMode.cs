/*
 * Whether scaling fits the width, the height, or both dimensions.
 */
namespace MoDel.UI.Controls
{
    public enum ScalingMode
    {
        FitWidth,
        FitHeight,
        FitBoth
    }
}
