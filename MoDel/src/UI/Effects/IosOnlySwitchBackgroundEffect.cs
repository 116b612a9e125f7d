using System.Linq;
using Xamarin.Forms;

namespace MoDel.UI.Effects
{
    /// <summary>
    /// Background colours of a switch track for its on and off states, as attached properties.
    /// Setting either adds this effect to the view; only iOS registers a platform effect as
    /// "MoDel.Effects.IosOnlySwitchBackgroundEffect", so elsewhere the colours change nothing.
    /// </summary>
    public class IosOnlySwitchBackgroundEffect : RoutingEffect
    {
        public static readonly BindableProperty TrueColorProperty =
            BindableProperty.CreateAttached("TrueColor", typeof(Color), typeof(IosOnlySwitchBackgroundEffect), Color.Default,
                propertyChanged: OnColorChanged);

        public static readonly BindableProperty FalseColorProperty =
            BindableProperty.CreateAttached("FalseColor", typeof(Color), typeof(IosOnlySwitchBackgroundEffect), Color.Default,
                propertyChanged: OnColorChanged);

        public static Color GetTrueColor(BindableObject view)
        {
            return (Color)view.GetValue(TrueColorProperty);
        }

        public static void SetTrueColor(BindableObject view, Color value)
        {
            view.SetValue(TrueColorProperty, value);
        }

        public static Color GetFalseColor(BindableObject view)
        {
            return (Color)view.GetValue(FalseColorProperty);
        }

        public static void SetFalseColor(BindableObject view, Color value)
        {
            view.SetValue(FalseColorProperty, value);
        }

        public IosOnlySwitchBackgroundEffect() : base("MoDel.Effects.IosOnlySwitchBackgroundEffect")
        {
        }

        static void OnColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view))
                return;

            if (!view.Effects.OfType<IosOnlySwitchBackgroundEffect>().Any())
                view.Effects.Add(new IosOnlySwitchBackgroundEffect());
        }
    }
}
