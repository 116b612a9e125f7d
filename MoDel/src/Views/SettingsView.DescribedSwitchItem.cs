/*
 * Builds, in code, a settings row layout meant to serve as a control template. The title and
 * description labels stack in the left column, and a switch spans both rows on the right. Its
 * bindings read the templated parent's Title, Description, IsSelected and IsEnabled properties.
 * Styles and colors come from FindStaticResource, which checks this view's resources before the
 * application's.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    public partial class SettingsView : CarouselContentViewBase
    {
        private View LoadSettingItemTemplate()
        {
            // The Star column gives the labels all width left over after the Auto column has sized
            // itself to the switch.
            var grid = new Grid
            {
                Style = (Style)FindStaticResource("MenuItem"),
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto }
                }
            };

            var titleLabel = new Label();
            titleLabel.SetBinding(Label.TextProperty, new TemplateBinding("Title"));
            Grid.SetColumn(titleLabel, 0);
            Grid.SetRow(titleLabel, 0);
            titleLabel.Style = (Style)FindStaticResource("PropertyTitle");
            // Titles and descriptions share this trigger so both change color together when
            // IsEnabled changes.
            titleLabel.Triggers.Add(CreateDisabledTextTrigger());
            grid.Children.Add(titleLabel);

            var descriptionLabel = new Label();
            descriptionLabel.SetBinding(Label.TextProperty, new TemplateBinding("Description"));
            Grid.SetColumn(descriptionLabel, 0);
            Grid.SetRow(descriptionLabel, 1);
            descriptionLabel.Style = (Style)FindStaticResource("PropertyDescription");
            descriptionLabel.Triggers.Add(CreateDisabledTextTrigger());
            grid.Children.Add(descriptionLabel);

            var selectedSwitch = new Switch();
            selectedSwitch.SetBinding(Switch.IsToggledProperty, new TemplateBinding("IsSelected"));
            selectedSwitch.SetBinding(VisualElement.IsEnabledProperty, new TemplateBinding("IsEnabled"));
            Grid.SetColumn(selectedSwitch, 1);
            Grid.SetRow(selectedSwitch, 0);
            // Spanning both Auto rows keeps the switch beside the title and description together,
            // rather than aligned with the title alone.
            Grid.SetRowSpan(selectedSwitch, 2);
            selectedSwitch.Style = (Style)FindStaticResource("DefaultSwitch");
            grid.Children.Add(selectedSwitch);

            return grid;
        }

        private DataTrigger CreateDisabledTextTrigger()
        {
            // Each call returns a new trigger instance. The DisabledTextColor resource is resolved
            // once, when the trigger is built.
            return new DataTrigger(typeof(Label))
            {
                Binding = new TemplateBinding("IsEnabled"),
                Value = "False",
                Setters =
                {
                    new Setter
                    {
                        Property = Label.TextColorProperty,
                        Value = FindStaticResource("DisabledTextColor")
                    }
                }
            };
        }

        /// <summary>
        /// Local resources take priority, so if both dictionaries define "MenuItem", the view's own
        /// entry wins. A missing key throws instead of returning null, so an absent style fails
        /// while the template is being built.
        /// </summary>
        private object FindStaticResource(string key)
        {
            object value;
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
