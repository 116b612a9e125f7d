using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A Button whose text can be aligned horizontally; the platform renderer reads
    /// HorizontalTextAlignment.
    /// </summary>
    public class ButtonEx : Button
    {
        public static readonly BindableProperty HorizontalTextAlignmentProperty = BindableProperty.Create(nameof(HorizontalTextAlignment), typeof(TextAlignment), typeof(ButtonEx), TextAlignment.Center);

        public TextAlignment HorizontalTextAlignment
        {
            get { return (TextAlignment)GetValue(HorizontalTextAlignmentProperty); }
            set { SetValue(HorizontalTextAlignmentProperty, value); }
        }
    }
}
