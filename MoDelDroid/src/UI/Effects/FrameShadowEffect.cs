/*
 * Sets the native view's elevation from the attached FrameShadowEffect.Elevation property, once
 * when attached and again each time that property changes. The first call swallows any exception;
 * later calls do not. The container is preferred over the control here.
 */
using System;
using System.ComponentModel;
using MoDel.UI.Effects;
using Xamarin.Forms.Platform.Android;
using Plugin.CurrentActivity;

namespace MoDel.Droid.UI.Effects
{
    public class FrameShadowEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            try
            {
                SetElevation();
            }
            catch (Exception)
            {
            }
        }

        protected override void OnDetached()
        {
        }

        protected override void OnElementPropertyChanged(PropertyChangedEventArgs args)
        {
            if (args.PropertyName == MoDel.UI.Effects.FrameShadowEffect.ElevationProperty.PropertyName)
            {
                SetElevation();
            }
        }

        private void SetElevation()
        {
            var elevation = MoDel.UI.Effects.FrameShadowEffect.GetElevation(Element);
            var nativeFrameShadowView = Container ?? Control;
            // The value is applied as given, with no density scaling.
            nativeFrameShadowView.Elevation = elevation;
            // Z is Elevation plus TranslationZ, so clearing TranslationZ and then setting Z to the
            // elevation leaves the view resting at exactly that height.
            nativeFrameShadowView.TranslationZ = 0;
            nativeFrameShadowView.SetZ(elevation);
        }

        private static float GetDensity()
        {
            return CrossCurrentActivity.Current.Activity.Resources.DisplayMetrics.Density;
        }
    }
}
