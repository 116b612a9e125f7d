/*
 * Builds a swipe-view template in code. The template is a SwipeView bound to its templated parent,
 * with one right-side swipe item and a ContentPresenter that holds the swipeable content. The
 * item's command, command parameter, enabled state, background and text all come from the parent's
 * properties. Colors and the converter are looked up through FindResource, which searches the
 * parentValues collection before the application resources.
 */
using System.Collections.Generic;
using Xamarin.Forms;

namespace MoDel.Views.Styles
{
    public partial class DefaultStyles : ResourceDictionary
    {
        private sealed partial class SwipeViewTemplate
        {
            internal object LoadDataTemplate()
            {
                var swipeView = new SwipeView();
                // Binding to the templated parent lets the bare paths below, such as "Command",
                // "IsReadOnly" and "Text", resolve against the control that uses this template.
                swipeView.SetBinding(BindableObject.BindingContextProperty, new Binding { Source = RelativeBindingSource.TemplatedParent });

                var actionItem = new SwipeItemView();
                actionItem.BackgroundColor = (Color)FindResource("SwipeViewDestructiveColor");
                actionItem.SetBinding(SwipeItemView.CommandProperty, "Command");
                actionItem.SetBinding(SwipeItemView.CommandParameterProperty, "CommandParameter");
                // The inverted converter disables the item whenever IsReadOnly is true.
                actionItem.SetBinding(VisualElement.IsEnabledProperty, new Binding("IsReadOnly", converter: (IValueConverter)FindResource("InvertedBoolConverter")));

                // While IsReadOnly matches "True", this trigger replaces the destructive color
                // with the disabled color, and it reverts when the condition stops holding.
                var readOnlyTrigger = new DataTrigger(typeof(SwipeItemView))
                {
                    Binding = new Binding("IsReadOnly"),
                    Value = "True"
                };
                readOnlyTrigger.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindResource("SwipeViewDisabledColor")
                });
                actionItem.Triggers.Add(readOnlyTrigger);

                var grid = new Grid
                {
                    Margin = new Thickness(20, 10, 20, 10),
                    VerticalOptions = LayoutOptions.FillAndExpand
                };

                var label = new Label
                {
                    HorizontalOptions = LayoutOptions.Center
                };
                label.SetBinding(Label.TextProperty, "Text");
                label.TextColor = (Color)FindResource("SwipeViewTextColor");
                label.VerticalOptions = LayoutOptions.Center;
                label.VerticalTextAlignment = TextAlignment.Center;

                grid.Children.Add(label);
                actionItem.Content = grid;

                var rightItems = new SwipeItems();
                rightItems.Add(actionItem);

                swipeView.RightItems = rightItems;
                // The ContentPresenter shows the templated parent's own content as the surface the
                // user swipes.
                swipeView.Content = new ContentPresenter();
                return swipeView;
            }

            /// <summary>
            /// The first match wins, and each parent is checked as a dictionary or as an element's
            /// Resources. If a key exists in both a parent and the application, the parent's value
            /// is used.
            /// </summary>
            private object FindResource(string key)
            {
                if (parentValues != null)
                {
                    foreach (var parent in parentValues)
                    {
                        if (parent is ResourceDictionary dictionary && dictionary.TryGetValue(key, out var dictionaryValue))
                            return dictionaryValue;
                        if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var elementValue))
                            return elementValue;
                    }
                }

                var appResources = Application.Current?.Resources;
                if (appResources != null && appResources.TryGetValue(key, out var appValue))
                    return appValue;

                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
