/*
 * Builds, in code, the visual tree for one stopover card: a header with a tappable
 * registration-number badge and a bold title, stacked above a two-column grid of collection and
 * delivery details. Every label binds to a property of the card's own binding context. The two tap
 * gestures instead bind their commands through the separate root object given to the constructor,
 * and pass the card's item as the parameter. Whether the collection column and the delivery or
 * inspection heading show depends on IsOnSiteInspection. Styles, colors and the converter are read
 * from application resources when LoadDataTemplate runs, so those keys must be present by then.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.Localization;
using MoDel.UI.Effects;


namespace MoDel.Views
{
	public partial class CompoundStopoverView : CarouselContentViewBase
	{
        /// <summary>
        /// Each call to LoadDataTemplate creates a fresh set of controls, so one instance can serve
        /// as the loader for every item in the carousel.
        /// </summary>
        private sealed class StopoverItemTemplate
        {
            /// <summary>
            /// The object whose BindingContext holds the tap commands; the item bindings cannot
            /// reach them because each card's context is a single data item.
            /// </summary>
            private readonly BindableObject rootContext;

            internal StopoverItemTemplate(BindableObject rootContext)
            {
                this.rootContext = rootContext;
            }

            internal object LoadDataTemplate()
            {
                // The cast needs the "InvertedBoolConverter" resource to exist and to implement
                // IValueConverter; the looked-up instance is shared by all five bindings below.
                var invertedBoolConverter = (IValueConverter)Application.Current.Resources["InvertedBoolConverter"];

                var regNoLabel = new Label
                {
                    Margin = new Thickness(0, 6, 0, 6),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Center,
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                };
                regNoLabel.SetBinding(Label.TextProperty, "RegNo");

                var regNoFrame = new Forms9Patch.Frame
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    Padding = new Thickness(0, 0, 0, 0),
                    BackgroundColor = (Color)Application.Current.Resources["RegnoBackgroundColor"],
                    HorizontalOptions = LayoutOptions.Start,
                    HasShadow = true,
                    OutlineColor = new Color(0.6, 0.6, 0.6, 1),
                    OutlineRadius = 2,
                    OutlineWidth = 1,
                    WidthRequest = 142,
                };
                var factoryOptionsTap = new TapGestureRecognizer();
                // The path starts at rootContext rather than the card, so the command comes from
                // the root's current BindingContext and follows it if that context is replaced.
                factoryOptionsTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OpenFactoryOptionsCommand", source: rootContext));
                // The "." path binds the card's whole item, so the command receives the tapped
                // stopover rather than one of its properties.
                factoryOptionsTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                regNoFrame.GestureRecognizers.Add(factoryOptionsTap);
                regNoFrame.Content = regNoLabel;

                var titleLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Start,
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                    VerticalOptions = LayoutOptions.Center,
                };
                titleLabel.SetBinding(Label.TextProperty, "Title");

                var headerGrid = new Grid
                {
                    RowSpacing = 0,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                    },
                    Children =
                    {
                        { regNoFrame, 0, 0 },
                        { titleLabel, 1, 0 },
                    },
                };
                Grid.SetRow(headerGrid, 1);
                Grid.SetColumn(headerGrid, 0);

                var collectionTitleLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                    Text = (string)((IMarkupExtension)new TranslateExtension { Text = "v4_collection" }).ProvideValue(null),
                };
                // Through the inverted converter the heading hides when IsOnSiteInspection is
                // true, e.g. true gives IsVisible false.
                collectionTitleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: invertedBoolConverter));

                var collectionAddressLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                };
                collectionAddressLabel.SetBinding(Label.TextProperty, "CollectionAddress");
                // Uses the same inverted rule, so the whole collection column (heading, address,
                // date) disappears together for an on-site inspection.
                collectionAddressLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: invertedBoolConverter));

                var availableDateLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                };
                availableDateLabel.SetBinding(Label.TextProperty, "AvailableDate");
                availableDateLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: invertedBoolConverter));

                var deliveryTitleLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                    Text = (string)((IMarkupExtension)new TranslateExtension { Text = "v4_delivery" }).ProvideValue(null),
                };
                deliveryTitleLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: invertedBoolConverter));

                var inspectionTitleLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                    Text = (string)((IMarkupExtension)new TranslateExtension { Text = "inspection" }).ProvideValue(null),
                };
                // Bound without the converter, this is the exact opposite of the delivery heading;
                // both sit in cell (1,0), so for any boolean value only one of the two is visible.
                inspectionTitleLabel.SetBinding(VisualElement.IsVisibleProperty, "IsOnSiteInspection");

                var deliveryAddressLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                };
                // The delivery address and required date have no visibility binding and show in
                // both modes, under whichever heading is visible.
                deliveryAddressLabel.SetBinding(Label.TextProperty, "DeliveryAddress");

                var requiredDateLabel = new Label
                {
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    Style = (Style)Application.Current.Resources["TextLabelTruncatedStyle"],
                };
                requiredDateLabel.SetBinding(Label.TextProperty, "RequiredDate");

                // Column 0 holds collection details and column 1 delivery details, each as
                // heading, address and date in rows 0 to 2; the grid adds those rows itself from
                // the Children positions.
                var addressGrid = new Grid
                {
                    Margin = new Thickness(10, 0),
                    RowSpacing = 0,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star },
                    },
                    Children =
                    {
                        { collectionTitleLabel, 0, 0 },
                        { collectionAddressLabel, 0, 1 },
                        { availableDateLabel, 0, 2 },
                        { deliveryTitleLabel, 1, 0 },
                        { inspectionTitleLabel, 1, 0 },
                        { deliveryAddressLabel, 1, 1 },
                        { requiredDateLabel, 1, 2 },
                    },
                };
                Grid.SetRow(addressGrid, 0);
                Grid.SetColumn(addressGrid, 0);

                var container = new StackLayout
                {
                    Margin = new Thickness(5),
                    Padding = new Thickness(12),
                };
                // Card elevation is 3 on iOS, 12 on Android and 0 on any other platform.
                container.SetValue(FrameShadowEffect.ElevationProperty,
                    Device.RuntimePlatform == Device.iOS ? 3 : Device.RuntimePlatform == Device.Android ? 12 : 0);
                // The 15 is the corner radius value handed to RoundCornersEffect.
                container.SetValue(RoundCornersEffect.CornerRadiusProperty, 15);
                container.BackgroundColor = (Color)Application.Current.Resources["LightColor"];

                var itemTap = new TapGestureRecognizer();
                // Like the badge tap, this resolves the command on the root's BindingContext, here
                // ItemTappedCommand, and passes the item as its parameter.
                itemTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.ItemTappedCommand", source: rootContext));
                itemTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                container.GestureRecognizers.Add(itemTap);

                // StackLayout stacks children in the order they are added, so adding the header
                // first puts it above the address grid.
                container.Children.Add(headerGrid);
                container.Children.Add(addressGrid);

                // The object return type fits the Func<object> loader that a Xamarin.Forms
                // DataTemplate takes; the ContentView wrapper lets the card fill the height it is
                // given.
                return new ContentView
                {
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Content = container,
                };
            }
        }
    }
}
