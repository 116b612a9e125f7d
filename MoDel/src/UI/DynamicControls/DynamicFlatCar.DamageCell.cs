/*
 * Builds in code the list cell for one damage: an outlined, rounded frame holding a photo
 * thumbnail on the left and name, detail and picture-count labels on the right, plus a destructive
 * remove item in the cell's context actions. Bindings without a source read from the damage item
 * the list sets as the cell's binding context, while the remove command and the read-only state
 * are read from RootContext, the control itself. Colours and styles are looked up by key through
 * FindResource. Two data triggers restyle the frame, one for copied damages and one for a
 * read-only control.
 */
using FFImageLoading.Forms;
using MoDel.Data;
using MoDel.Localization;
using MoDel.UI.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.UI.DynamicControls
{
    public partial class DynamicFlatCar
    {
        /// <summary>
        /// Gets the template of the cells that show a damage.
        /// </summary>
        DataTemplate DamageCellTemplate => new DataTemplate(CreateDamageCell);

        /// <summary>
        /// Looks in this control's own resources first, then in the application's; a key found in
        /// neither is not handled here.
        /// </summary>
        object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        ViewCell CreateDamageCell()
        {
            // Runs the markup extension by hand, with a null service provider, to get the title
            // for the "remove" key.
            var removeItem = new MenuItem
            {
                Text = (string)((IMarkupExtension)new TranslateExtension { Text = "remove" }).ProvideValue(null),
                IsDestructive = true
            };
            // The command belongs to the control rather than the damage, so RootContext is the
            // source; the "." binding on the next line passes the whole damage item as the
            // parameter.
            removeItem.SetBinding(MenuItem.CommandProperty, new Binding("DamageRemoveCommand", source: RootContext));
            removeItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));

            var frame = new Forms9Patch.Frame
            {
                HasShadow = true,
                BackgroundColor = (Xamarin.Forms.Color)FindResource("LightColor"),
                OutlineColor = (Xamarin.Forms.Color)FindResource("DataControlTintColor"),
                OutlineWidth = 1,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Padding = new Thickness(10, 3, 6, 3),
                BorderRadius = 15
            };
            // When the damage's IsCopy is true the frame takes the read-only background, and when
            // it turns false the trigger restores the LightColor set above.
            frame.Triggers.Add(new DataTrigger(typeof(Forms9Patch.Frame))
            {
                Binding = new Binding("IsCopy"),
                Value = true,
                Setters =
                {
                    new Setter { Property = Forms9Patch.Frame.BackgroundColorProperty, Value = FindResource("ReadonlyDamageBackgroundColor") }
                }
            });
            // Bound to the control's IsReadOnly, so all cells change their outline colour
            // together; this trigger and the IsCopy one set different properties and cannot
            // conflict.
            frame.Triggers.Add(new DataTrigger(typeof(Forms9Patch.Frame))
            {
                Binding = new Binding("IsReadOnly", source: RootContext),
                Value = true,
                Setters =
                {
                    new Setter { Property = Forms9Patch.Frame.OutlineColorProperty, Value = FindResource("ReadonlyDamageBorderColor") }
                }
            });

            // Column 0 sizes to the photo frame and column 1 takes the remaining width for the
            // text.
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

            // DownsampleToViewSize decodes the picture near the 76 by 57 request instead of at
            // full size; DamagePhotoCacheKeyFactory decides the cache key of each photo.
            var photo = new CachedImage
            {
                DownsampleToViewSize = true,
                FadeAnimationForCachedImages = true,
                HorizontalOptions = LayoutOptions.Start,
                WidthRequest = 76,
                HeightRequest = 57,
                CacheKeyFactory = new DamagePhotoCacheKeyFactory()
            };
            // PreviewImageSource is read from the damage item.
            photo.SetBinding(CachedImage.SourceProperty, "PreviewImageSource");

            // A padding of 1 inside a 1-wide outline draws a thin border round the photo, and
            // clipping keeps the image inside it.
            var photoFrame = new CustomFrameF9P
            {
                BorderRadius = 0,
                IsClippedToBounds = true,
                Padding = new Thickness(1),
                OutlineColor = (Xamarin.Forms.Color)FindResource("DataControlBorderColor"),
                BackgroundColor = (Xamarin.Forms.Color)FindResource("PhotoBackgroundColor"),
                OutlineRadius = 0,
                OutlineWidth = 1,
                Margin = new Thickness(0, 6, 6, 6),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                Content = photo
            };
            grid.Children.Add(photoFrame, 0, 0);

            // MaxLines caps the damage name at two lines.
            var nameLabel = new Xamarin.Forms.Label
            {
                Style = (Style)FindResource("TextLabelTruncatedStyle"),
                FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Xamarin.Forms.Label)),
                HorizontalOptions = LayoutOptions.StartAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                MaxLines = 2
            };
            nameLabel.SetBinding(Xamarin.Forms.Label.TextProperty, "Name");

            var detailLabel = new Xamarin.Forms.Label
            {
                Style = (Style)FindResource("TextLabelTruncatedStyle"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Label)),
                Margin = new Thickness(0, 6, 0, 0)
            };
            detailLabel.SetBinding(Xamarin.Forms.Label.TextProperty, "Detail");

            var picturesLabel = new Xamarin.Forms.Label
            {
                Style = (Style)FindResource("TextLabelStyle"),
                HorizontalOptions = LayoutOptions.End,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Xamarin.Forms.Label))
            };
            picturesLabel.SetBinding(Xamarin.Forms.Label.TextProperty, "PicturesNumber");

            // The detail label fills the row while the picture count stays pinned to its right
            // end.
            var bottomStack = new Xamarin.Forms.StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.End,
                Children = { detailLabel, picturesLabel }
            };

            var textStack = new Xamarin.Forms.StackLayout
            {
                Orientation = StackOrientation.Vertical,
                Margin = new Thickness(0, 6, 3, 6),
                Children = { nameLabel, bottomStack }
            };
            grid.Children.Add(textStack, 1, 0);

            frame.Content = grid;

            // The remove item goes into the cell's context actions rather than into its visible
            // layout.
            return new ViewCell
            {
                View = frame,
                ContextActions = { removeItem }
            };
        }
    }
}
