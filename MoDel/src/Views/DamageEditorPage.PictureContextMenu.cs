/*
 * Builds in code the swipe-action view for one picture entry: a clipped, 90-unit-wide grid with a
 * centered, translated "remove" label. Tapping it runs the page's RemovePictureCommand with the
 * picture item as parameter, and a trigger switches its background to the disabled color while
 * IsReadOnly is true. Colors come from FindResource, which checks the page's resources before the
 * application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    public partial class DamageEditorPage : ContentPageBase
    {
        partial class PictureItemTemplate
        {
            internal sealed class PictureContextMenuTemplate
            {
                internal object[] parentValues;
                internal DamageEditorPage root;
                public PictureContextMenuTemplate() {}
                /// <summary>
                /// Creates a new grid on every call. Set root first: the command binding calls
                /// root.FindByName with no null check, unlike FindResource.
                /// </summary>
                internal object LoadDataTemplate()
                {
                    var grid = new Grid
                    {
                        BackgroundColor = (Color)FindResource("SwipeViewDestructiveColor"),
                        IsClippedToBounds = true,
                        WidthRequest = 90d,
                    };

                    var tap = new TapGestureRecognizer();
                    // The command is taken from the BindingContext of the element named
                    // "RootContext", not from the picture item. The binding on the next line
                    // passes the item itself (".") as the parameter.
                    tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.RemovePictureCommand", source: root.FindByName("RootContext")));
                    tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                    grid.GestureRecognizers.Add(tap);

                    // The trigger only changes the background, so the tap recognizer and its
                    // command stay attached in read-only mode.
                    var readOnlyTrigger = new DataTrigger(typeof(Grid))
                    {
                        Binding = new Binding("IsReadOnly"),
                        Value = "True",
                    };
                    readOnlyTrigger.Setters.Add(new Setter
                    {
                        Property = VisualElement.BackgroundColorProperty,
                        Value = FindResource("SwipeViewDisabledColor"),
                    });
                    grid.Triggers.Add(readOnlyTrigger);

                    var stack = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                    };

                    var label = new Label
                    {
                        Text = (string)((IMarkupExtension)new Localization.TranslateExtension { Text = "remove" }).ProvideValue(null),
                        TextColor = (Color)FindResource("SwipeViewTextColor"),
                        VerticalOptions = LayoutOptions.Center,
                        VerticalTextAlignment = TextAlignment.Center,
                        HorizontalOptions = LayoutOptions.FillAndExpand,
                        HorizontalTextAlignment = TextAlignment.Center,
                    };

                    stack.Children.Add(label);
                    grid.Children.Add(stack);
                    return grid;
                }

                /// <summary>
                /// Page resources take precedence. If neither dictionary has the key, the
                /// application ResourceDictionary indexer throws.
                /// </summary>
                object FindResource(string key)
                {
                    if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out var value))
                        return value;
                    return Application.Current.Resources[key];
                }
            }
        }
    }
}
