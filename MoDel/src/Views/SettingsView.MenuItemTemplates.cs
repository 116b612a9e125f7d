/*
 * Builds the visual trees for settings menu items in code. Each template class creates a grid
 * styled "MenuItem" that holds either a title label or a title and a description label, then wraps
 * it in a clickable card. The labels and the card take their values through TemplateBinding on
 * Title, Description and ClickCommand. Styles are looked up first in the resources of the elements
 * in parentValues, then in the application resources.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;

namespace MoDel.Views
{
    public partial class SettingsView : CarouselContentViewBase
    {
        /// <summary>
        /// Returns the first match in parentValues order and skips entries that are not
        /// VisualElements. A value found under the key is cast to Style, so a resource of another
        /// type throws InvalidCastException.
        /// </summary>
        private static Style FindStyle(object[] parentValues, string key)
        {
            if (parentValues != null)
            {
                foreach (var parent in parentValues)
                {
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return (Style)value;
                }
            }

            if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                return (Style)appValue;

            // Reached when no parent and no application resource defines the key, including when
            // parentValues and Application.Current are both null.
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }

        private static MaterialCard CreateCard(Grid content)
        {
            var card = new MaterialCard
            {
                IsClickable = true,
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                BackgroundColor = Color.Transparent
            };
            // The click command comes from the templated parent's ClickCommand property, not from
            // the bound item data.
            card.SetBinding(MaterialCard.ClickCommandProperty, new TemplateBinding("ClickCommand"));
            card.Content = content;
            return card;
        }

        private static Label CreateLabel(object[] parentValues, string path, int row, string styleKey)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, new TemplateBinding(path));
            Grid.SetColumn(label, 0);
            // Row 0 holds the title and row 1 the description; every row the templates add has
            // Auto height.
            Grid.SetRow(label, row);
            label.Style = FindStyle(parentValues, styleKey);
            return label;
        }

        private sealed class MenuItemTemplate
        {
            internal object[] parentValues;
            internal SettingsView root;

            internal object LoadDataTemplate()
            {
                var grid = new Grid { Style = FindStyle(parentValues, "MenuItem") };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.Children.Add(CreateLabel(parentValues, "Title", 0, "PropertyTitle"));
                return CreateCard(grid);
            }
        }

        private sealed class DescribedMenuItemTemplate
        {
            internal object[] parentValues;
            internal SettingsView root;

            internal object LoadDataTemplate()
            {
                var grid = new Grid { Style = FindStyle(parentValues, "MenuItem") };
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.Children.Add(CreateLabel(parentValues, "Title", 0, "PropertyTitle"));
                grid.Children.Add(CreateLabel(parentValues, "Description", 1, "PropertyDescription"));
                return CreateCard(grid);
            }
        }
    }
}
