/*
 * Passes a background color to the platform effect registered under its routing id.
 */
using Xamarin.Forms;

namespace MoDel.UI.Effects
{
    public class ColorTintEffect : RoutingEffect
    {
        public Color BackgroundColor { get; set; }

        public ColorTintEffect()
            : base("MoDel.Effects.ColorTintEffect")
        {
        }
    }
}
