/*
 * Declares the bindable values a settings row hands to its template, and turns an assigned
 * ClickCommand into a tap recognizer on the row itself.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.UI.Controls
{
    /// <summary>
    /// One row of the settings list. Its ControlTemplate shows the values and binds them with
    /// TemplateBinding (a switch to IsSelected); a tap on a row with a ClickCommand runs it.
    /// </summary>
    public class SettingsItem : TemplatedView
    {
        public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SettingsItem), null);
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(SettingsItem), null);
        /// <summary>
        /// Two-way so that a template control bound to IsSelected, such as the switch, can push the
        /// user's change back to the row's source.
        /// </summary>
        public static readonly BindableProperty IsSelectedProperty = BindableProperty.Create(nameof(IsSelected), typeof(bool), typeof(SettingsItem), false, BindingMode.TwoWay);
        public static readonly BindableProperty ClickCommandProperty = BindableProperty.Create(nameof(ClickCommand), typeof(ICommand), typeof(SettingsItem), null,
            propertyChanged: (b, o, n) =>
            {
                var item = (SettingsItem)b;
                // Clearing first means a new command replaces the tap recognizer instead of adding
                // a second one, and a null command leaves the row with none; it also removes any
                // other recognizer attached to the row.
                item.GestureRecognizers.Clear();
                // No CommandParameter is set, so the command receives null when the row is tapped.
                if (n != null) item.GestureRecognizers.Add(new TapGestureRecognizer { Command = (ICommand)n });
            });

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public bool IsSelected
        {
            get { return (bool)GetValue(IsSelectedProperty); }
            set { SetValue(IsSelectedProperty, value); }
        }

        public ICommand ClickCommand
        {
            get { return (ICommand)GetValue(ClickCommandProperty); }
            set { SetValue(ClickCommandProperty, value); }
        }
    }
}
