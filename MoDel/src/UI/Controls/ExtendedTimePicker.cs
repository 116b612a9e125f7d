using System;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A TimePicker that knows whether the user has picked a time. Until then it shows Placeholder
    /// instead of the time, and the time it opens at is the one given to SetDefault. A time
    /// changed while the picker has the focus (its dialog is open) counts as picked.
    /// </summary>
    public class ExtendedTimePicker : TimePicker
    {
        public static readonly BindableProperty IsValuePickedProperty = BindableProperty.Create(nameof(IsValuePicked), typeof(bool), typeof(ExtendedTimePicker), false, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ExtendedTimePicker), null);

        public bool IsValuePicked
        {
            get { return (bool)GetValue(IsValuePickedProperty); }
            set { SetValue(IsValuePickedProperty, value); }
        }

        public string Placeholder
        {
            get { return (string)GetValue(PlaceholderProperty); }
            set { SetValue(PlaceholderProperty, value); }
        }

        /// <summary>
        /// Shows the given time while nothing has been picked yet.
        /// </summary>
        public void SetDefault(TimeSpan time)
        {
            if (!IsValuePicked)
                Time = time;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == TimeProperty.PropertyName && IsFocused)
                IsValuePicked = true;
        }
    }
}
