using System.Linq;
using Xamarin.Forms;

namespace MoDel.UI.Effects
{
    /// <summary>
    /// Gives a view a shadow of the Elevation attached property. An elevation above 0 adds this
    /// effect to the view, and 0 or less removes it; the platform effect registered as
    /// "MoDel.Effects.FrameShadowEffect" reads the elevation through GetElevation.
    /// </summary>
    public class FrameShadowEffect : RoutingEffect
    {
        public static readonly BindableProperty ElevationProperty =
            BindableProperty.CreateAttached("Elevation", typeof(float), typeof(FrameShadowEffect), 0f,
                propertyChanged: OnElevationChanged);

        public static float GetElevation(BindableObject view)
        {
            return (float)view.GetValue(ElevationProperty);
        }

        public static void SetElevation(BindableObject view, float value)
        {
            view.SetValue(ElevationProperty, value);
        }

        public FrameShadowEffect() : base("MoDel.Effects.FrameShadowEffect")
        {
        }

        static void OnElevationChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view))
                return;

            var effect = view.Effects.OfType<FrameShadowEffect>().FirstOrDefault();
            if ((float)newValue <= 0)
            {
                if (effect != null)
                    view.Effects.Remove(effect);
            }
            else if (effect == null)
            {
                view.Effects.Add(new FrameShadowEffect());
            }
        }
    }
}
