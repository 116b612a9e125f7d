using FFImageLoading.Forms;
using MoDel.Data;
using MoDel.Resx;
using MoDel.UI.Controls;
using Xamarin.Forms;

namespace MoDel.UI.DynamicControls
{
    public partial class DynamicFlatCar
    {
        /// <summary>
        /// The row of a damage in the damages list.
        /// </summary>
        DataTemplate DamageCellTemplate => new DataTemplate(CreateDamageCell);

        /// <summary>
        /// Own resources (with the merged default styles) first, then the application's.
        /// </summary>
        object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// A framed row with the damage's first photo, its name, its area and its number of
        /// photos. A copied damage has the read-only background, and the outlines turn read-only
        /// with the whole control. The "remove" action passes the damage to DamageRemoveCommand.
        /// </summary>
        ViewCell CreateDamageCell()
        {
            var removeItem = new MenuItem
            {
                Text = TextResources.remove,
                IsDestructive = true
            };
            // Each cell's binding context is its damage, so the command comes from the control.
            removeItem.SetBinding(MenuItem.CommandProperty, new Binding(nameof(DamageRemoveCommand), source: RootContext));
            removeItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));

            var frame = new Forms9Patch.Frame
            {
                HasShadow = true,
                BackgroundColor = (Color)FindResource("LightColor"),
                OutlineColor = (Color)FindResource("DataControlTintColor"),
                OutlineWidth = 1,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 3, 6, 3),
                BorderRadius = 15
            };
            frame.Triggers.Add(new DataTrigger(typeof(Forms9Patch.Frame))
            {
                Binding = new Binding("IsCopy"),
                Value = true,
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("ReadonlyDamageBackgroundColor") }
                }
            });
            frame.Triggers.Add(new DataTrigger(typeof(Forms9Patch.Frame))
            {
                Binding = new Binding(nameof(IsReadOnly), source: RootContext),
                Value = true,
                Setters =
                {
                    new Setter { Property = Forms9Patch.ContentView.OutlineColorProperty, Value = FindResource("ReadonlyDamageBorderColor") }
                }
            });

            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var photo = new CachedImage
            {
                DownsampleToViewSize = true,
                FadeAnimationForCachedImages = true,
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = 76,
                HeightRequest = 57,
                CacheKeyFactory = new DamagePhotoCacheKeyFactory()
            };
            photo.SetBinding(CachedImage.SourceProperty, "PreviewImageSource");

            var photoFrame = new CustomFrameF9P
            {
                BorderRadius = 0,
                IsClippedToBounds = true,
                Padding = new Thickness(1),
                OutlineColor = (Color)FindResource("DataControlBorderColor"),
                BackgroundColor = (Color)FindResource("PhotoBackgroundColor"),
                OutlineRadius = 0,
                OutlineWidth = 1,
                Margin = new Thickness(0, 6, 6, 6),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = photo
            };
            grid.Children.Add(photoFrame, 0, 0);

            var nameLabel = new Label
            {
                Style = (Style)FindResource("TextLabelTruncatedStyle"),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                MaxLines = 2
            };
            nameLabel.SetBinding(Label.TextProperty, "Name");

            var detailLabel = new Label
            {
                Style = (Style)FindResource("TextLabelTruncatedStyle"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                Margin = new Thickness(0, 6, 0, 0)
            };
            detailLabel.SetBinding(Label.TextProperty, "Detail");

            var picturesLabel = new Label
            {
                Style = (Style)FindResource("TextLabelStyle"),
                HorizontalOptions = LayoutOptions.End,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            picturesLabel.SetBinding(Label.TextProperty, "PicturesNumber");

            var textStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 6, 3, 6),
                Children =
                {
                    nameLabel,
                    new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.End,
                        Children = { detailLabel, picturesLabel }
                    }
                }
            };
            grid.Children.Add(textStack, 1, 0);

            frame.Content = grid;

            return new ViewCell
            {
                View = frame,
                ContextActions = { removeItem }
            };
        }
    }
}
