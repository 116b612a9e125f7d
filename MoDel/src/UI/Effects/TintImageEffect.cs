using System.Linq;
using Xamarin.Forms;

namespace MoDel.UI.Effects
{
    /// <summary>
    /// Tints an image with the TintColor attached property. Setting the property adds this effect
    /// to the view, and setting it back to Color.Default removes it again; the platform effect
    /// registered as "MoDel.Effects.TintImageEffect" reads the colour through GetTintColor.
    /// </summary>
    public class TintImageEffect : RoutingEffect
    {
        public static readonly BindableProperty TintColorProperty =
            BindableProperty.CreateAttached("TintColor", typeof(Color), typeof(TintImageEffect), Color.Default,
                propertyChanged: OnTintColorChanged);

        public static Color GetTintColor(BindableObject view)
        {
            return (Color)view.GetValue(TintColorProperty);
        }

        public static void SetTintColor(BindableObject view, Color value)
        {
            view.SetValue(TintColorProperty, value);
        }

        public TintImageEffect() : base("MoDel.Effects.TintImageEffect")
        {
        }

        static void OnTintColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view))
                return;

            var effect = view.Effects.OfType<TintImageEffect>().FirstOrDefault();
            if ((Color)newValue == Color.Default)
            {
                if (effect != null)
                    view.Effects.Remove(effect);
            }
            else if (effect == null)
            {
                view.Effects.Add(new TintImageEffect());
            }
        }
    }
}
