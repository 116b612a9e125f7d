// Stand-in for Forms9Patch (ContentView), written for this machine: the package is not served here.
// A Xamarin.Forms ContentView with the look of a rounded, outlined box: background corner radius,
// outline colour, width and corner radius, and a shadow. These are drawing hints kept as bindable
// properties; nothing is drawn here.
using Xamarin.Forms;

namespace Forms9Patch
{
    public class ContentView : Xamarin.Forms.ContentView
    {
        public static readonly BindableProperty BorderRadiusProperty =
            BindableProperty.Create(nameof(BorderRadius), typeof(float), typeof(ContentView), 0f);

        public static readonly BindableProperty OutlineColorProperty =
            BindableProperty.Create(nameof(OutlineColor), typeof(Color), typeof(ContentView), Color.Default);

        public static readonly BindableProperty OutlineRadiusProperty =
            BindableProperty.Create(nameof(OutlineRadius), typeof(float), typeof(ContentView), 0f);

        public static readonly BindableProperty OutlineWidthProperty =
            BindableProperty.Create(nameof(OutlineWidth), typeof(float), typeof(ContentView), 0f);

        public static readonly BindableProperty HasShadowProperty =
            BindableProperty.Create(nameof(HasShadow), typeof(bool), typeof(ContentView), false);

        /// <summary>Corner radius of the background.</summary>
        public float BorderRadius
        {
            get => (float)GetValue(BorderRadiusProperty);
            set => SetValue(BorderRadiusProperty, value);
        }

        public Color OutlineColor
        {
            get => (Color)GetValue(OutlineColorProperty);
            set => SetValue(OutlineColorProperty, value);
        }

        /// <summary>Corner radius of the outline.</summary>
        public float OutlineRadius
        {
            get => (float)GetValue(OutlineRadiusProperty);
            set => SetValue(OutlineRadiusProperty, value);
        }

        public float OutlineWidth
        {
            get => (float)GetValue(OutlineWidthProperty);
            set => SetValue(OutlineWidthProperty, value);
        }

        public bool HasShadow
        {
            get => (bool)GetValue(HasShadowProperty);
            set => SetValue(HasShadowProperty, value);
        }
    }
}
