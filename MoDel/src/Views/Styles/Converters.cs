using System;
using System.Globalization;
using Xamarin.Forms;

namespace MoDel.Views.Styles
{
    /// <summary>
    /// true becomes false and false becomes true, both ways.
    /// </summary>
    public class InvertedBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(value is bool b && b);
    }

    /// <summary>
    /// true shows the element (opacity 1), false hides it while it keeps its place (opacity 0).
    /// </summary>
    public class BoolToOpacityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value is bool b && b ? 1.0 : 0.0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => value is double d && d > 0;
    }

    /// <summary>
    /// True for a text that is not empty: a caption shows once its field holds something.
    /// </summary>
    public class NotEmptyToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !string.IsNullOrEmpty(value?.ToString());

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// True when a value is set (an error message, a description): not null and not an empty text.
    /// </summary>
    public class ValueSetToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => value != null && !(value is string s && s.Length == 0);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// Adds the parameter, "left,top,right,bottom" (or a Thickness), to the bound thickness: the
    /// safe area plus the page's own margin.
    /// </summary>
    public class ThicknessOffsetConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var thickness = value is Thickness t ? t : default;
            var offset = parameter is Thickness p ? p
                : parameter is string text ? (Thickness)new ThicknessTypeConverter().ConvertFromInvariantString(text)
                : default;
            return new Thickness(thickness.Left + offset.Left, thickness.Top + offset.Top, thickness.Right + offset.Right, thickness.Bottom + offset.Bottom);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
