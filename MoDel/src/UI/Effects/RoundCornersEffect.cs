using System.Linq;
using Xamarin.Forms;

namespace MoDel.UI.Effects
{
    /// <summary>
    /// Rounds the corners of a view by the CornerRadius attached property. A radius above 0 adds
    /// this effect to the view, and 0 or less removes it; the platform effect registered as
    /// "MoDel.Effects.RoundCornersEffect" reads the radius through GetCornerRadius.
    /// </summary>
    public class RoundCornersEffect : RoutingEffect
    {
        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.CreateAttached("CornerRadius", typeof(int), typeof(RoundCornersEffect), 0,
                propertyChanged: OnCornerRadiusChanged);

        public static int GetCornerRadius(BindableObject view)
        {
            return (int)view.GetValue(CornerRadiusProperty);
        }

        public static void SetCornerRadius(BindableObject view, int value)
        {
            view.SetValue(CornerRadiusProperty, value);
        }

        public RoundCornersEffect() : base("MoDel.Effects.RoundCornersEffect")
        {
        }

        static void OnCornerRadiusChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view))
                return;

            var effect = view.Effects.OfType<RoundCornersEffect>().FirstOrDefault();
            if ((int)newValue <= 0)
            {
                if (effect != null)
                    view.Effects.Remove(effect);
            }
            else if (effect == null)
            {
                view.Effects.Add(new RoundCornersEffect());
            }
        }
    }
}
