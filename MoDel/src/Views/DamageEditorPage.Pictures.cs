/*
 * Builds, in code, the row shown for each picture of a damage. The row is a card with the cached
 * photo above a comment editor, placed inside a swipeable row whose side menu comes from
 * PictureContextMenuTemplate. LoadDamagePictureTemplate hands the template the page as root and as
 * its only parent value. FindResource then looks up colours in the page's resources before the
 * application's. Bindings without a source read the picture item. Bindings with source root read
 * the page, either its view model command or the width of its damages list.
 */
using ContextMenu.Views;
using FFImageLoading.Forms;
using MoDel.Data;
using MoDel.Localization;
using MoDel.UI.Controls;
using MoDel.UI.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    public partial class DamageEditorPage : ContentPageBase
    {
        /// <summary>
        /// Makes the row of one picture of the damage, as the photo editor shows its pictures.
        /// </summary>
        private object LoadDamagePictureTemplate()
        {
            // parentValues holds only the page, so FindResource checks the page and then the
            // application.
            return new PictureItemTemplate { root = this, parentValues = new object[] { this } }.LoadDataTemplate();
        }

        /// <summary>
        /// The picture with its comment editor, named "CommentEditor" in the row's own name scope;
        /// swiping the row shows the "remove" tile of PictureContextMenuTemplate.
        /// </summary>
        partial class PictureItemTemplate
        {
            internal object[] parentValues;
            internal DamageEditorPage root;

            internal object LoadDataTemplate()
            {
                // The image is 300 by 300 and is decoded at the size of the view rather than at
                // the photo's full size. Its cache key comes from DamagePhotoCacheKeyFactory.
                var image = new CachedImage
                {
                    WidthRequest = 300,
                    HeightRequest = 300,
                    DownsampleToViewSize = true,
                    FadeAnimationForCachedImages = true,
                    HorizontalOptions = LayoutOptions.Center,
                    CacheKeyFactory = new DamagePhotoCacheKeyFactory()
                };
                // The path has no source, so it resolves against the picture item the row is bound
                // to.
                image.SetBinding(Image.SourceProperty, "ImageSource");

                var imageFrame = new CustomFrameF9P
                {
                    BorderRadius = 0,
                    IsClippedToBounds = true,
                    Padding = new Thickness(1),
                    OutlineColor = (Color)FindResource("DataControlBorderColor"),
                    BackgroundColor = (Color)FindResource("PhotoBackgroundColor"),
                    OutlineRadius = 0,
                    OutlineWidth = 1,
                    Margin = new Thickness(6),
                    MinimumHeightRequest = 300,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Content = image
                };
                // Row 0 has Star height, so the photo takes the space the comment leaves.
                Grid.SetRow(imageFrame, 0);

                var commentEditor = new MultilineEditor
                {
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    TextColor = (Color)FindResource("DataControlTextColor"),
                    Placeholder = (string)((IMarkupExtension)new TranslateExtension { Text = "add_comment" }).ProvideValue(null),
                    PlaceholderColor = (Color)FindResource("HintTextColor"),
                    BackgroundColor = Color.Transparent,
                    Margin = new Thickness(10, 0, 10, 0),
                    FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Editor)),
                    Keyboard = Keyboard.Chat
                };
                // TwoWay writes what is typed back to the item's Comment.
                commentEditor.SetBinding(Editor.TextProperty, new Binding("Comment", BindingMode.TwoWay));
                // The source is the page, so the command comes from the page's view model rather
                // than from the picture item.
                commentEditor.SetBinding(MultilineEditor.TextChangedCommandProperty, new Binding("BindingContext.CommentChangedCommand", source: root));
                commentEditor.Effects.Add(new EditTextEffect { RemoveLine = true });
                // While the item's IsReadOnly matches "True", the placeholder turns transparent,
                // so no prompt shows in a comment that cannot be edited.
                var placeholderTrigger = new DataTrigger(typeof(MultilineEditor)) { Binding = new Binding("IsReadOnly"), Value = "True" };
                placeholderTrigger.Setters.Add(new Setter { Property = Editor.PlaceholderColorProperty, Value = Color.Transparent });
                commentEditor.Triggers.Add(placeholderTrigger);
                // A second trigger on the same condition greys the text with ReadonlyControlColor.
                var readOnlyTextTrigger = new DataTrigger(typeof(MultilineEditor)) { Binding = new Binding("IsReadOnly"), Value = "True" };
                readOnlyTextTrigger.Setters.Add(new Setter { Property = Editor.TextColorProperty, Value = FindResource("ReadonlyControlColor") });
                commentEditor.Triggers.Add(readOnlyTextTrigger);

                var commentFrame = new CustomFrameF9P
                {
                    BorderRadius = 0,
                    IsClippedToBounds = true,
                    Padding = new Thickness(0),
                    OutlineColor = (Color)FindResource("DataControlBorderColor"),
                    OutlineRadius = 0,
                    OutlineWidth = 1,
                    Margin = new Thickness(6, 0, 6, 6),
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    MinHeightRequest = 32,
                    Content = commentEditor
                };
                // Enabling comes from IsPictureCommentEditable, while IsReadOnly only changes the
                // colours.
                commentFrame.SetBinding(VisualElement.IsEnabledProperty, "IsPictureCommentEditable");
                // The outline turns the read-only colour on the same condition as the editor's
                // text.
                var readOnlyOutlineTrigger = new DataTrigger(typeof(CustomFrameF9P)) { Binding = new Binding("IsReadOnly"), Value = "True" };
                readOnlyOutlineTrigger.Setters.Add(new Setter { Property = Forms9Patch.ContentView.OutlineColorProperty, Value = FindResource("ReadonlyControlColor") });
                commentFrame.Triggers.Add(readOnlyOutlineTrigger);
                // Row 1 has Auto height, so the frame grows with the comment's lines.
                Grid.SetRow(commentFrame, 1);

                var grid = new Grid
                {
                    ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Star } },
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Star },
                        new RowDefinition { Height = GridLength.Auto }
                    }
                };
                grid.Children.Add(imageFrame);
                grid.Children.Add(commentFrame);

                var frame = new Forms9Patch.Frame
                {
                    HasShadow = true,
                    BackgroundColor = (Color)FindResource("LightColor"),
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    Padding = new Thickness(3),
                    BorderRadius = 0,
                    Content = grid
                };
                // The card follows the width of the damages list, so it spans the list as the list
                // resizes.
                frame.SetBinding(VisualElement.WidthRequestProperty, new Binding("Width", source: root.DamagesListView));

                // The menu template gets the same root and parentValues, so its resource lookups
                // match this row's.
                var contextMenuTemplate = new PictureContextMenuTemplate { root = root, parentValues = parentValues };
                // IsAutoCloseEnabled is set, and the menu content is built through the menu
                // template's LoadDataTemplate.
                var row = new SideContextMenuView
                {
                    IsAutoCloseEnabled = true,
                    View = frame,
                    ContextTemplate = new DataTemplate(contextMenuTemplate.LoadDataTemplate)
                };

                // The page looks the comment editor up by name in the row it scrolls to.
                var nameScope = new NameScope();
                // Each row gets its own scope, so every row can register the same "CommentEditor"
                // name without clashing.
                NameScope.SetNameScope(row, nameScope);
                ((INameScope)nameScope).RegisterName("CommentEditor", commentEditor);
                return row;
            }

            /// <summary>
            /// The page's resources (the merged default styles) first, then the application's.
            /// </summary>
            object FindResource(string key)
            {
                // The first parent that holds the key wins, and parents are searched in array
                // order.
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                // Reached only when no parent holds the key.
                return Application.Current.Resources[key];
            }
        }
    }
}
