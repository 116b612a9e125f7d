using System;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// A DatePicker that knows whether the user has picked a date. Until then it shows Placeholder
    /// instead of the date, and the date it opens at is the one given to SetDefault. A date
    /// changed while the picker has the focus (its dialog is open) counts as picked.
    /// </summary>
    public class ExtendedDatePicker : DatePicker
    {
        public static readonly BindableProperty IsValuePickedProperty = BindableProperty.Create(nameof(IsValuePicked), typeof(bool), typeof(ExtendedDatePicker), false, BindingMode.TwoWay);
        public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(ExtendedDatePicker), null);

        public ExtendedDatePicker()
        {
            DateSelected += OnDateSelected;
        }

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
        /// Shows the given date while nothing has been picked yet.
        /// </summary>
        public void SetDefault(DateTime date)
        {
            if (!IsValuePicked)
                Date = date;
        }

        void OnDateSelected(object sender, DateChangedEventArgs e)
        {
            if (IsFocused)
                IsValuePicked = true;
        }
    }
}
