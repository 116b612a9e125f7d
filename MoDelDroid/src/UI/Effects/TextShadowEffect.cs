/*
 * Draws a text shadow on a native TextView using the radius, offsets and colour of the shared
 * TextShadowEffect. It is applied once, on attach, and does nothing if the view is not a TextView.
 */
using Android.Graphics;
using Android.Widget;
using MoDel.UI.Effects;
using MoDel.Shared.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace MoDel.Droid.UI.Effects
{
    public class TextShadowEffect : PlatformEffect
    {
        private Android.Views.View _view;

        protected override void OnAttached()
        {
            _view = Control ?? Container;
            var shadow = Element.Effects.FirstOrDefaultOfType<Xamarin.Forms.Effect, MoDel.UI.Effects.TextShadowEffect>();

            if (shadow != null)
            {
                var textView = _view as TextView;

                if (textView != null)
                {
                    textView.SetShadowLayer(shadow.Radius, shadow.Dx, shadow.Dy, shadow.Color.ToAndroid());
                }
            }
        }

        protected override void OnDetached()
        {
        }
    }
}
