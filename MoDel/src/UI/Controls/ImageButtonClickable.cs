/*
 * Swaps an ImageButton's picture for the length of a press. The constructor ties Pressed and
 * Released to Source. NormalImageChanged keeps Source in step with NormalImage whenever the button
 * is not held down.
 */
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// An ImageButton that shows NormalImage, and ClickedImage while it is pressed.
    /// </summary>
    public class ImageButtonClickable : ImageButton
    {
        public static readonly BindableProperty NormalImageProperty = BindableProperty.Create(nameof(NormalImage), typeof(ImageSource), typeof(ImageButtonClickable), null, propertyChanged: NormalImageChanged);
        public static readonly BindableProperty ClickedImageProperty = BindableProperty.Create(nameof(ClickedImage), typeof(ImageSource), typeof(ImageButtonClickable), null);

        public ImageButtonClickable()
        {
            // With no ClickedImage the button keeps showing NormalImage while it is pressed.
            Pressed += (sender, e) => Source = ClickedImage ?? NormalImage;
            Released += (sender, e) => Source = NormalImage;
        }

        public ImageSource NormalImage
        {
            get { return (ImageSource)GetValue(NormalImageProperty); }
            set { SetValue(NormalImageProperty, value); }
        }

        public ImageSource ClickedImage
        {
            get { return (ImageSource)GetValue(ClickedImageProperty); }
            set { SetValue(ClickedImageProperty, value); }
        }

        static void NormalImageChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var button = (ImageButtonClickable)bindable;
            // During a press Source stays on the pressed image, and the new NormalImage appears
            // once Released sets it.
            if (!button.IsPressed)
                button.Source = (ImageSource)newValue;
        }
    }
}
