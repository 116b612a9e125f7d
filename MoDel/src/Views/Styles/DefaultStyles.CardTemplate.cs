/*
 * Builds a card-style control template in code. The card is a rounded, clipped outer panel with a
 * colored header showing the templated control's BindingContext.Title, and the control's own
 * content below it. Colors are looked up by key, first in this dictionary and then in the
 * application resources.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PancakeView = Xamarin.Forms.PancakeView.PancakeView;

namespace MoDel.Views.Styles
{
    public partial class DefaultStyles : ResourceDictionary
    {
        internal ControlTemplate CreateCardTemplate()
        {
            // ControlTemplate calls CreateCard each time the template is applied, so every
            // templated control gets its own new view tree.
            return new ControlTemplate(CreateCard);
        }

        private View CreateCard()
        {
            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.Start,
                TextColor = GetColor("LightTextColor"),
                VerticalOptions = LayoutOptions.Center
            };
            // TemplateBinding resolves against the templated parent, so the title comes from that
            // control's BindingContext.Title rather than the label's own context.
            titleLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.Title"));

            var header = new PancakeView
            {
                Padding = new Thickness(20, 0, 20, 0),
                BackgroundColor = GetColor("ConfirmationButtonColor"),
                CornerRadius = new CornerRadius(15, 15, 0, 0),
                HeightRequest = 40,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Content = titleLabel
            };

            var layout = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            layout.Children.Add(header);
            // The templated control's own content is placed here, below the header.
            layout.Children.Add(new ContentPresenter());

            // Clipping keeps children inside the 15-unit rounded corners.
            return new PancakeView
            {
                Margin = new Thickness(7, 0, 7, 0),
                Padding = new Thickness(0, 0, 0, 20),
                BackgroundColor = GetColor("LightColor"),
                CornerRadius = new CornerRadius(15, 15, 15, 15),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = layout
            };
        }

        private Color GetColor(string key)
        {
            object value;
            // A key in this dictionary takes precedence over Application resources. If neither has
            // it, Color.Default is returned. A non-Color value under the key makes the cast throw.
            if (TryGetValue(key, out value)
                || (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value)))
            {
                return (Color)value;
            }
            return Color.Default;
        }
    }
}
