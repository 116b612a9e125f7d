using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A ProgressBar drawn as a ring: Progress runs from 0 to 1, the done part of the ring goes
    /// from ProgressStartColor to ProgressEndColor and the rest is ProgressEmptyColor, with a
    /// stroke StrokeWidth wide.
    /// </summary>
    public class ProgressCircle : ProgressBar
    {
        public static readonly BindableProperty ProgressEmptyColorProperty = BindableProperty.Create(nameof(ProgressEmptyColor), typeof(Color), typeof(ProgressCircle), Color.Default);
        public static readonly BindableProperty ProgressStartColorProperty = BindableProperty.Create(nameof(ProgressStartColor), typeof(Color), typeof(ProgressCircle), Color.Default, propertyChanged: ProgressStartColorChanged);
        public static readonly BindableProperty ProgressEndColorProperty = BindableProperty.Create(nameof(ProgressEndColor), typeof(Color), typeof(ProgressCircle), Color.Default);
        public static readonly BindableProperty StrokeWidthProperty = BindableProperty.Create(nameof(StrokeWidth), typeof(float), typeof(ProgressCircle), 1f);

        public Color ProgressEmptyColor
        {
            get { return (Color)GetValue(ProgressEmptyColorProperty); }
            set { SetValue(ProgressEmptyColorProperty, value); }
        }

        public Color ProgressStartColor
        {
            get { return (Color)GetValue(ProgressStartColorProperty); }
            set { SetValue(ProgressStartColorProperty, value); }
        }

        public Color ProgressEndColor
        {
            get { return (Color)GetValue(ProgressEndColorProperty); }
            set { SetValue(ProgressEndColorProperty, value); }
        }

        public float StrokeWidth
        {
            get { return (float)GetValue(StrokeWidthProperty); }
            set { SetValue(StrokeWidthProperty, value); }
        }

        static void ProgressStartColorChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // A plain progress bar shows the start colour.
            ((ProgressCircle)bindable).ProgressColor = (Color)newValue;
        }
    }
}
