// Stand-in for Plugin.InputKit (IconView), written for this machine: the package is not served here.
// An Image whose icon is painted in FillColor (a drawing hint; nothing is drawn here).
using Xamarin.Forms;

namespace Plugin.InputKit.Shared.Controls
{
    public class IconView : Image
    {
        public static readonly BindableProperty FillColorProperty =
            BindableProperty.Create(nameof(FillColor), typeof(Color), typeof(IconView), Color.Default);

        public Color FillColor
        {
            get => (Color)GetValue(FillColorProperty);
            set => SetValue(FillColorProperty, value);
        }
    }
}
