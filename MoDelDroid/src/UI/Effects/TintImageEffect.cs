/*
 * Recolours an ImageView with the TintImageEffect.TintColor attached property. The tint is applied
 * on attach and again whenever that property changes. SrcIn keeps the image's transparency and
 * fills its visible pixels with the tint colour.
 */
using System;
using Android.Graphics;
using Android.Widget;
using MoDel.UI.Effects;
using Xamarin.Forms.Platform.Android;

namespace MoDel.Droid.UI.Effects
{
    public class TintImageEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            SetImageTint();
        }

        protected override void OnElementPropertyChanged(
            System.ComponentModel.PropertyChangedEventArgs args)
        {
            if (args.PropertyName == MoDel.UI.Effects.TintImageEffect.TintColorProperty.PropertyName)
            {
                SetImageTint();
            }
        }

        private void SetImageTint()
        {
            try
            {
                var colorFilter = new PorterDuffColorFilter(
                    MoDel.UI.Effects.TintImageEffect.GetTintColor(Element).ToAndroid(),
                    PorterDuff.Mode.SrcIn);

                (Control as ImageView)?.SetColorFilter(colorFilter);
            }
            catch (Exception)
            {
            }
        }

        protected override void OnDetached()
        {
            
        }
    }
}
