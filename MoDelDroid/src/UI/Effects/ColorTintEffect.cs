/*
 * Tints the native view's existing background drawable with the BackgroundColor of the shared
 * ColorTintEffect attached to the element. SrcIn keeps the drawable's shape and alpha and swaps
 * its colours; with no background, no effect, or Color.Default, nothing changes.
 */
using Android.Graphics;
using Android.Widget;
using MoDel.UI.Effects;
using MoDel.Shared.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MoDel.Droid.UI.Effects
{
    public class ColorTintEffect : PlatformEffect
    {
        private Android.Views.View _view;

        protected override void OnAttached()
        {
            _view = Control ?? Container;
            var tint = Element.Effects.FirstOrDefaultOfType<Xamarin.Forms.Effect, MoDel.UI.Effects.ColorTintEffect>();

            if (_view != null
                && tint != null
                && tint.BackgroundColor != Xamarin.Forms.Color.Default)
            {
                _view.Background?.SetColorFilter(tint.BackgroundColor.ToAndroid(), PorterDuff.Mode.SrcIn);
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
