/*
 * Builds a one-row settings entry in code: a title label and a switch whose text, toggled state
 * and enabled state come through template bindings to the templated parent. Styles and colours
 * come from a lookup that checks this view's resources before the application's.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    public partial class SettingsView : CarouselContentViewBase
    {
        private View CreateSettingsItemLayout()
        {
            var grid = new Grid
            {
                Style = (Style)FindResource("MenuItem")
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            // The star column gives the title all the width that the auto-sized switch column
            // leaves.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var title = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                Style = (Style)FindResource("PropertyTitle")
            };
            title.SetBinding(Label.TextProperty, new TemplateBinding("Title"));
            Grid.SetColumn(title, 0);
            Grid.SetRow(title, 0);

            // While the bound IsEnabled matches this value, the title uses the disabled text
            // colour.
            var disabledTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new TemplateBinding("IsEnabled"),
                Value = "False"
            };
            disabledTrigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = FindResource("DisabledTextColor")
            });
            title.Triggers.Add(disabledTrigger);
            grid.Children.Add(title);

            var toggle = new Switch
            {
                Style = (Style)FindResource("DefaultSwitch")
            };
            toggle.SetBinding(Switch.IsToggledProperty, new TemplateBinding("IsSelected"));
            toggle.SetBinding(VisualElement.IsEnabledProperty, new TemplateBinding("IsEnabled"));
            Grid.SetColumn(toggle, 1);
            Grid.SetRow(toggle, 0);
            grid.Children.Add(toggle);

            return grid;
        }

        private object FindResource(string key)
        {
            // Local resources win over application-wide ones with the same key. A key found in
            // neither yields null, so the style casts above give a null style instead of throwing.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
