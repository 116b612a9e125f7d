/*
 * Builds the expenses screen in code rather than XAML: a full-size grid layers a gradient
 * background under a vertical stack holding a rounded search bar, an "exclude submitted" filter
 * row and a grouped vehicle collection. The controls are bound to names on the binding context
 * (SearchText, Vehicles, ExcludeSubmitted, the search commands and IsBusy). Styles, colours and
 * converters come from FindResource, which checks this view's merged default styles first and then
 * the application's resources. Translate supplies localized text. The item and group header
 * templates are built on demand by loader objects that receive the collection, stack, grid and
 * view.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    public partial class ExpensesView : CarouselContentViewBase
    {
        void InitializeLayout()
        {
            var defaultStyles = new ResourceDictionary();
            // Loads the style dictionary from the XAML embedded in this view's assembly. Merging
            // it into a fresh dictionary keeps those styles visible to FindResource through this
            // view's Resources.
            defaultStyles.SetAndLoadSource(new Uri("Styles/DefaultStyles.xaml;assembly=MoDel", UriKind.RelativeOrAbsolute), "Views/Styles/DefaultStyles.xaml", typeof(ExpensesView).Assembly, null);
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(defaultStyles);

            RootContext = this;
            // This must come before the first FindResource call. Otherwise keys that exist only in
            // the default styles would miss the local lookup and fall through to the application
            // dictionary.
            Resources = resources;

            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var gradientView = new UI.Controls.GradientView
            {
                Style = (Style)FindResource("EllipticGradientStyle")
            };
            // The gradient is added to the grid first, so it draws underneath contentStack, which
            // later goes into the same cell.
            grid.Children.Add(gradientView);

            var contentStack = new StackLayout();
            // The stack's top margin follows the bound SafeAreaStatusBar value, passed through the
            // shared converter with the given offset string as its parameter.
            contentStack.SetBinding(View.MarginProperty, new Binding("SafeAreaStatusBar", converter: (IValueConverter)FindResource("ThicknessOffsetConverter"), converterParameter: "0,48,0,0"));

            var searchFrame = new Forms9Patch.Frame
            {
                Margin = new Thickness(15, 6, 15, 0),
                Padding = new Thickness(0),
                BackgroundColor = (Color)FindResource("LightColor"),
                IsClippedToBounds = true,
                VerticalOptions = LayoutOptions.Start
            };
            searchFrame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 10f);

            var searchRow = new StackLayout
            {
                HeightRequest = 48,
                Orientation = StackOrientation.Horizontal
            };
            searchRow.Children.Add(new Image
            {
                Margin = new Thickness(6, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                Source = "search.png"
            });

            // The right margin depends on the platform: 10 on Android and 5 elsewhere.
            var searchEditor = new UI.Controls.EditorFiltered
            {
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 10, 0) : new Thickness(0, 0, 5, 0),
                BackgroundColor = (Color)FindResource("LightColor"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineColor = (Color)FindResource("LightColor"),
                Placeholder = Translate("regno"),
                PlaceholderColor = (Color)FindResource("PlaceholderLightGray"),
                TextColor = (Color)FindResource("DarkTextColor"),
                VerticalOptions = LayoutOptions.Center
            };
            // Padding, border width and corner radius are all zeroed, and the background and line
            // colours match the frame. Together these let the editor blend into the rounded frame
            // instead of drawing its own box.
            searchEditor.SetValue(UI.Controls.EditorFiltered.PaddingProperty, new Thickness(0));
            searchEditor.SetValue(UI.Controls.EditorFiltered.BorderWidthProperty, 0);
            searchEditor.SetValue(UI.Controls.EditorFiltered.CornerRadiusProperty, 0d);
            searchEditor.SetValue(Entry.FontSizeProperty, Device.GetNamedSize(NamedSize.Medium, searchEditor));
            // The binding is two-way: typing updates SearchText, and a change from the binding
            // context (for example after ClearSearchCommand) updates the box.
            searchEditor.SetBinding(Entry.TextProperty, new Binding("SearchText", BindingMode.TwoWay));
            searchEditor.SetBinding(UI.Controls.EditorFiltered.TextChangedCommandProperty, new Binding("SearchTextChangedCommand"));
            // The effect asks for upper-case input with autocorrect turned off.
            searchEditor.Effects.Add(new UI.Effects.EditTextEffect { AllCaps = true, AutoCorrect = false });
            searchRow.Children.Add(searchEditor);

            var clearButton = new UI.Controls.ImageButtonClickable
            {
                Margin = new Thickness(0, 0, 10, 0),
                ClickedImage = "btn_clear_search.png",
                NormalImage = "btn_clear_search.png",
                HeightRequest = 24,
                WidthRequest = 24,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            clearButton.SetBinding(ImageButton.CommandProperty, new Binding("ClearSearchCommand"));
            clearButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsClearButtonVisible"));
            searchRow.Children.Add(clearButton);

            // The row becomes the frame's content through the bindable property rather than a
            // typed setter.
            searchFrame.SetValue(Forms9Patch.ContentView.ContentProperty, searchRow);
            contentStack.Children.Add(searchFrame);

            var filterRow = new StackLayout
            {
                Margin = new Thickness(16, 6, 0, 6),
                Orientation = StackOrientation.Horizontal
            };

            var excludeSubmittedCheckbox = new UI.Controls.Checkbox
            {
                Style = (Style)FindResource("CheckboxWhiteStyle")
            };
            excludeSubmittedCheckbox.SetBinding(UI.Controls.Checkbox.IsCheckedProperty, new Binding("ExcludeSubmitted"));
            filterRow.Children.Add(excludeSubmittedCheckbox);

            var excludeSubmittedLabel = new Label
            {
                Text = Translate("v4_exclude_submitted"),
                TextColor = (Color)FindResource("LightTextColor"),
                VerticalOptions = LayoutOptions.Center
            };
            // The font size is set after construction because GetNamedSize needs the element it
            // measures for.
            excludeSubmittedLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, excludeSubmittedLabel);
            filterRow.Children.Add(excludeSubmittedLabel);

            contentStack.Children.Add(filterRow);

            var vehiclesView = new CollectionView
            {
                BackgroundColor = Color.Transparent,
                IsGrouped = true,
                ItemSizingStrategy = Device.RuntimePlatform == Device.Android ? ItemSizingStrategy.MeasureAllItems : ItemSizingStrategy.MeasureFirstItem,
                SelectionMode = SelectionMode.None,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
                {
                    Span = Device.Idiom == TargetIdiom.Tablet ? 2 : 1
                }
            };
            vehiclesView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Vehicles"));

            var groupHeaderLoader = new GroupHeaderTemplateLoader { root = this };
            var groupHeaderTemplate = new DataTemplate(groupHeaderLoader.LoadDataTemplate);
            // parentValues is filled after the DataTemplate wraps the loader's method. This works
            // because the method only runs when the collection creates headers, so the array must
            // be set before the view renders.
            groupHeaderLoader.parentValues = new object[] { groupHeaderTemplate, vehiclesView, contentStack, grid, this };
            vehiclesView.GroupHeaderTemplate = groupHeaderTemplate;

            var emptyRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var refreshImage = new Image
            {
                Source = "refresh_black.png"
            };
            refreshImage.SetValue(UI.Effects.TintImageEffect.TintColorProperty, Color.White);
            emptyRow.Children.Add(refreshImage);

            var emptyLabel = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                Text = Translate("v4_no_jobs"),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Start
            };
            emptyLabel.FontSize = Device.GetNamedSize(NamedSize.Large, emptyLabel);
            // While the context's IsBusy is true, the empty message shows the loading text instead
            // of the no-jobs text. The binding uses this view as its source, so it follows
            // whatever binding context the view has.
            emptyLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("BindingContext.IsBusy", source: this),
                Value = "True",
                Setters =
                {
                    new Setter { Property = Label.TextProperty, Value = Translate("v4_loading_dotted") }
                }
            });
            emptyRow.Children.Add(emptyLabel);

            var emptyCard = new XF.Material.Forms.UI.MaterialCard
            {
                BackgroundColor = Color.Transparent,
                Elevation = 0,
                HorizontalOptions = LayoutOptions.Center,
                IsClickable = false,
                VerticalOptions = LayoutOptions.Center,
                Content = emptyRow
            };

            // The collection shows this card, with its refresh icon and message, whenever Vehicles
            // has no items.
            vehiclesView.EmptyView = new ContentView
            {
                Content = emptyCard
            };

            var itemLoader = new VehicleTemplateLoader { root = this };
            var itemTemplate = new DataTemplate(itemLoader.LoadDataTemplate);
            // This repeats the header wiring for vehicle items: the loader's parent values must be
            // assigned before any item is realized.
            itemLoader.parentValues = new object[] { itemTemplate, vehiclesView, contentStack, grid, this };
            vehiclesView.ItemTemplate = itemTemplate;

            contentStack.Children.Add(vehiclesView);
            grid.Children.Add(contentStack);
            // The finished tree is assigned last, so the view never displays a partly built
            // layout.
            Content = grid;
        }

        object FindResource(string key)
        {
            // Local resources, including the merged default styles, take precedence over
            // application-wide ones with the same key.
            if (Resources.TryGetValue(key, out var value))
                return value;
            // A key that is in neither dictionary fails here through the indexer; null is not
            // returned.
            return Application.Current.Resources[key];
        }

        static string Translate(string key)
        {
            // The markup extension is invoked directly with no service provider, so it resolves
            // the key outside any XAML parse.
            return (string)((IMarkupExtension)new Localization.TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
