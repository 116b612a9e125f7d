// Stand-in for XF.Material (MaterialIconButton), written for this machine: the package is not served here.
// A ContentView holding an ImageButton that shows Image and runs Command when clicked; while pressed
// its background is PressedBackgroundColor.
using System.Windows.Input;
using Xamarin.Forms;

namespace XF.Material.Forms.UI
{
    public class MaterialIconButton : ContentView
    {
        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(MaterialIconButton),
                propertyChanged: (b, o, n) => ((MaterialIconButton)b)._button.Command = (ICommand)n);

        public static readonly BindableProperty ImageProperty =
            BindableProperty.Create(nameof(Image), typeof(string), typeof(MaterialIconButton),
                propertyChanged: (b, o, n) => ((MaterialIconButton)b).OnImageChanged((string)n));

        public static readonly BindableProperty ButtonTypeProperty =
            BindableProperty.Create(nameof(ButtonType), typeof(MaterialButtonType), typeof(MaterialIconButton), MaterialButtonType.Elevated);

        public static readonly BindableProperty CornerRadiusProperty =
            BindableProperty.Create(nameof(CornerRadius), typeof(int), typeof(MaterialIconButton), 0,
                propertyChanged: (b, o, n) => ((MaterialIconButton)b)._button.CornerRadius = (int)n);

        public static readonly BindableProperty ElevationProperty =
            BindableProperty.Create(nameof(Elevation), typeof(int), typeof(MaterialIconButton), 1);

        public static readonly BindableProperty PressedBackgroundColorProperty =
            BindableProperty.Create(nameof(PressedBackgroundColor), typeof(Color), typeof(MaterialIconButton), Color.Default);

        public static readonly BindableProperty TintColorProperty =
            BindableProperty.Create(nameof(TintColor), typeof(Color), typeof(MaterialIconButton), Color.Default);

        readonly ImageButton _button;

        public MaterialIconButton()
        {
            _button = new ImageButton { BackgroundColor = Color.Transparent };
            _button.Pressed += (sender, e) => _button.BackgroundColor = PressedBackgroundColor;
            _button.Released += (sender, e) => _button.BackgroundColor = Color.Transparent;
            Content = _button;
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>The icon: a file or resource name.</summary>
        public string Image
        {
            get => (string)GetValue(ImageProperty);
            set => SetValue(ImageProperty, value);
        }

        /// <summary>
        /// ButtonType is only stored in this stub and changes nothing about the inner ImageButton,
        /// whereas in XF.Material it chooses between the elevated and flat look of the button.
        /// </summary>
        public MaterialButtonType ButtonType
        {
            get => (MaterialButtonType)GetValue(ButtonTypeProperty);
            set => SetValue(ButtonTypeProperty, value);
        }

        public int CornerRadius
        {
            get => (int)GetValue(CornerRadiusProperty);
            set => SetValue(CornerRadiusProperty, value);
        }

        /// <summary>Shadow depth (a drawing hint; nothing is drawn here).</summary>
        [TypeConverter(typeof(MaterialElevationTypeConverter))]
        public int Elevation
        {
            get => (int)GetValue(ElevationProperty);
            set => SetValue(ElevationProperty, value);
        }

        public Color PressedBackgroundColor
        {
            get => (Color)GetValue(PressedBackgroundColorProperty);
            set => SetValue(PressedBackgroundColorProperty, value);
        }

        /// <summary>Colour the icon is tinted with (a drawing hint; nothing is drawn here).</summary>
        public Color TintColor
        {
            get => (Color)GetValue(TintColorProperty);
            set => SetValue(TintColorProperty, value);
        }

        void OnImageChanged(string image)
        {
            _button.Source = string.IsNullOrEmpty(image) ? null : ImageSource.FromFile(image);
        }
    }
}
