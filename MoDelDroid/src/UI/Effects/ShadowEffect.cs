/*
 * Gives a Xamarin.Forms Button a native shadow and ripple. Elevation, translation and corner
 * radius come from the shared ShadowEffect and the element, scaled to pixels. A ripple drawable
 * wrapping a rounded fill in the button's background colour replaces the native background.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Content.Res;
using Android.Animation;
using Android.Widget;
using MoDel.UI.Effects;
using MoDel.Shared.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using XColor = Xamarin.Forms.Color;

namespace MoDel.Droid.UI.Effects
{
    public class ShadowEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            var control = (Control ?? Container) as Android.Widget.Button;
            var element = Element as Xamarin.Forms.Button;
            var shadow = Element.Effects.FirstOrDefaultOfType<Xamarin.Forms.Effect, MoDel.UI.Effects.ShadowEffect>();

            if (shadow != null && element != null && control != null)
            {
                // Example: Elevation 4 with a scaling factor of 2.625 gives an elevation of 10.5
                // pixels.
                float density = (float)Device.Info.ScalingFactor;
                control.Elevation = shadow.Elevation * density;
                control.TranslationZ = shadow.TranslationZ * density;
                PaintDrawable outerShadow = new PaintDrawable(element.BackgroundColor.ToAndroid());
                outerShadow.SetCornerRadius(element.CornerRadius * density);
                // No mask is passed, so the ripple is bounded by the rounded content drawable.
                var ripple = new RippleDrawable(ColorStateList.ValueOf(shadow.RippleEffectColor.ToAndroid()),
                    outerShadow, null);
                Control.SetBackground(ripple);
                // Removing the state-list animator stops the button's default press animation from
                // overriding the elevation and translation set above.
                Control.StateListAnimator = null;
            }
        }
        

        protected override void OnDetached()
        {
        }
    }
}
