/*
 * Builds the home screen's visual tree in code and assigns it to Content as the last step. A root
 * grid holds four layers, and later children draw over earlier ones. The layers are a gradient
 * background, a main column, a start-tip overlay with a Skia canvas, and a floating add-job
 * button. The main column holds the logo, the no-internet banner, the greeting with a download-all
 * button, the search bar and a grouped job list inside pull-to-refresh. Nearly every dynamic value
 * is a binding by property name on the inherited BindingContext, so a renamed property fails
 * quietly at runtime instead of at compile time. Colors and styles come through GetStaticResource
 * and captions through Translate, and both depend on Resources being set first.
 */
using System;
using MoDel.Localization;
using MoDel.ViewModels;
using MoDel.UI.Controls;
using MoDel.UI.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using SkiaSharp.Extended;

namespace MoDel.Views
{
    public partial class HomeView : CarouselContentViewBase
    {
        private void InitializeLayout()
        {
            // RootContext must be assigned before the refresh card's IsClickable binding and the
            // loading trigger below, which both use it as their explicit source.
            RootContext = this;

            // A fresh dictionary merging a new DefaultStyles is installed before any
            // GetStaticResource call. Those lookups read Resources first and would otherwise go
            // straight to the application dictionary.
            var resources = new ResourceDictionary();
            resources.MergedDictionaries.Add(new DefaultStyles());
            Resources = resources;

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var gradientView = new GradientView
            {
                Style = (Style)GetStaticResource("EllipticGradientStyle")
            };
            // Added first, so the gradient sits beneath every later child of the root grid.
            rootGrid.Children.Add(gradientView);

            var mainStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The column's margin is bound instead of fixed, so it follows SafeAreaStatusBar
            // whenever that value changes; the bound value must be a Thickness.
            mainStack.SetBinding(View.MarginProperty, "SafeAreaStatusBar");

            var headerStack = new StackLayout
            {
                Orientation = StackOrientation.Vertical
            };

            var logoImage = new Image
            {
                Margin = new Thickness(0, 6, 10, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Source = "modelnew_small.png"
            };
            headerStack.Children.Add(logoImage);

            var noInternetView = new ContentView
            {
                Margin = new Thickness(6, 0, 6, 0),
                Padding = new Thickness(10, 8),
                BackgroundColor = (Color)GetStaticResource("SnackbarBackgroundColor"),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            noInternetView.SetValue(RoundCornersEffect.CornerRadiusProperty, 5);
            // The banner appears only while NoInternetAvailable is true, and its label text comes
            // from NoInternetMessage.
            noInternetView.SetBinding(VisualElement.IsVisibleProperty, "NoInternetAvailable");

            // Android gets no margin here; other platforms get 5 units above and below the banner
            // text.
            var noInternetStack = new StackLayout
            {
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 0, 0) : new Thickness(0, 5, 0, 5),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var noInternetLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineBreakMode = LineBreakMode.WordWrap,
                TextColor = (Color)GetStaticResource("SnackbarTextColor"),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            // The named size is resolved against this label, so each platform picks the Small size
            // for that control type.
            noInternetLabel.FontSize = Device.GetNamedSize(NamedSize.Small, noInternetLabel);
            noInternetLabel.SetBinding(Label.TextProperty, "NoInternetMessage");
            noInternetStack.Children.Add(noInternetLabel);

            noInternetView.Content = noInternetStack;
            headerStack.Children.Add(noInternetView);

            // Two columns and two auto-height rows: the star column takes the remaining width for
            // the greeting and job-count lines. The auto column fits the 80-wide download button,
            // which spans both rows.
            var greetingGrid = new Grid
            {
                Margin = new Thickness(6, 0, 0, 0)
            };
            greetingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            greetingGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
            greetingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            greetingGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var greetingLabel = new Label
            {
                TextColor = (Color)GetStaticResource("LightTextColor")
            };
            Grid.SetRow(greetingLabel, 0);
            Grid.SetColumn(greetingLabel, 0);
            greetingLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, greetingLabel);
            // The translated text is the String.Format pattern for UserName, so it needs a {0}
            // slot; without one the name never appears.
            greetingLabel.SetBinding(Label.TextProperty, new Binding("UserName", stringFormat: Translate("v4_hi")));
            greetingGrid.Children.Add(greetingLabel);

            var jobsCountLabel = new Label
            {
                TextColor = (Color)GetStaticResource("LightTextColor")
            };
            Grid.SetRow(jobsCountLabel, 1);
            Grid.SetColumn(jobsCountLabel, 0);
            jobsCountLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, jobsCountLabel);
            // Same pattern rule as the greeting: the translated text needs a {0} slot for
            // TodayJobsNumber.
            jobsCountLabel.SetBinding(Label.TextProperty, new Binding("TodayJobsNumber", stringFormat: Translate("v4_you_have_n_jobs_for_delivery")));
            greetingGrid.Children.Add(jobsCountLabel);

            var downloadAllButton = new MaterialIconButton
            {
                BackgroundColor = Color.Transparent,
                WidthRequest = 80
            };
            Grid.SetRow(downloadAllButton, 0);
            Grid.SetRowSpan(downloadAllButton, 2);
            Grid.SetColumn(downloadAllButton, 1);
            downloadAllButton.SetValue(MaterialIconButton.ImageProperty, "cloud_download_white.png");
            downloadAllButton.SetBinding(MaterialIconButton.CommandProperty, "DownloadAllJobs");
            // The button shares HasAnyJob with the job list below, so both hide together.
            downloadAllButton.SetBinding(VisualElement.IsVisibleProperty, "HasAnyJob");
            greetingGrid.Children.Add(downloadAllButton);

            headerStack.Children.Add(greetingGrid);

            var searchView = new ContentView
            {
                Margin = new Thickness(15, 6, 15, 0),
                Padding = new Thickness(0, 0, 0, 0),
                BackgroundColor = (Color)GetStaticResource("LightColor"),
                IsClippedToBounds = true
            };
            searchView.SetValue(RoundCornersEffect.CornerRadiusProperty, 10);

            // The fixed 48-unit height sets the bar height; the icon, the entry and the clear
            // button sit side by side in this row.
            var searchStack = new StackLayout
            {
                HeightRequest = 48,
                Orientation = StackOrientation.Horizontal
            };

            var searchIcon = new Image
            {
                Margin = new Thickness(6, 0, 0, 0),
                HorizontalOptions = LayoutOptions.Start,
                Source = "search.png"
            };
            searchStack.Children.Add(searchIcon);

            var searchEntry = new EditorFiltered
            {
                Margin = Device.RuntimePlatform == Device.Android ? new Thickness(0, 0, 10, 0) : new Thickness(0, 0, 5, 0),
                BackgroundColor = (Color)GetStaticResource("LightColor"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LineColor = (Color)GetStaticResource("LightColor"),
                Placeholder = Translate("regno"),
                PlaceholderColor = (Color)GetStaticResource("PlaceholderLightGray"),
                TextColor = (Color)GetStaticResource("DarkTextColor"),
                VerticalOptions = LayoutOptions.Center
            };
            // Padding, border width and corner radius are zeroed. Background and line color both
            // use LightColor, the same key as the container, so the entry shows no frame of its
            // own inside the rounded box.
            searchEntry.SetValue(EditorFiltered.PaddingProperty, new Thickness(0, 0, 0, 0));
            searchEntry.SetValue(EditorFiltered.BorderWidthProperty, 0);
            searchEntry.SetValue(EditorFiltered.CornerRadiusProperty, 0d);
            searchEntry.FontSize = Device.GetNamedSize(NamedSize.Medium, searchEntry);
            // TwoWay, so typed text flows back into SearchText; TextChangedCommand is bound
            // separately on the next line.
            searchEntry.SetBinding(Entry.TextProperty, "SearchText", BindingMode.TwoWay);
            searchEntry.SetBinding(EditorFiltered.TextChangedCommandProperty, "SearchTextChangedCommand");
            // The effect requests upper-case input with autocorrect turned off.
            searchEntry.Effects.Add(new EditTextEffect { AllCaps = true, AutoCorrect = false });
            searchStack.Children.Add(searchEntry);

            var clearSearchButton = new ImageButtonClickable
            {
                Margin = new Thickness(0, 0, 10, 0),
                ClickedImage = ImageSource.FromFile("btn_clear_search.png"),
                HeightRequest = 24,
                HorizontalOptions = LayoutOptions.End,
                NormalImage = ImageSource.FromFile("btn_clear_search.png"),
                VerticalOptions = LayoutOptions.Center,
                WidthRequest = 24
            };
            // The clear button runs ClearSearchCommand, and IsClearButtonVisible decides when it
            // shows.
            clearSearchButton.SetBinding(ImageButton.CommandProperty, "ClearSearchCommand");
            clearSearchButton.SetBinding(VisualElement.IsVisibleProperty, "IsClearButtonVisible");
            searchStack.Children.Add(clearSearchButton);

            searchView.Content = searchStack;
            headerStack.Children.Add(searchView);

            mainStack.Children.Add(headerStack);

            var jobsStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 0),
                Orientation = StackOrientation.Vertical,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            jobsStack.SetBinding(VisualElement.IsVisibleProperty, "HasAnyJob");

            // The refresh view runs PullToRefreshCommand on pull and shows its indicator while
            // IsPullToRefreshBussy is true; the path must keep that exact spelling.
            var refreshView = new RefreshView();
            refreshView.SetBinding(RefreshView.CommandProperty, "PullToRefreshCommand");
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, "IsPullToRefreshBussy");

            // On iOS only the first item is measured and its size reused for all items; other
            // platforms measure each item. Tablets lay items out in two columns, other idioms in
            // one.
            var vehiclesView = new CollectionView
            {
                BackgroundColor = Color.Transparent,
                IsGrouped = true,
                ItemSizingStrategy = Device.RuntimePlatform == Device.iOS ? ItemSizingStrategy.MeasureFirstItem : ItemSizingStrategy.MeasureAllItems,
                SelectionMode = SelectionMode.None,
                VerticalOptions = LayoutOptions.FillAndExpand,
                ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
                {
                    Span = Device.Idiom == TargetIdiom.Tablet ? 2 : 1
                }
            };
            vehiclesView.SetBinding(ItemsView.ItemsSourceProperty, "Vehicles");
            // DataTemplate calls LoadDataTemplate each time it needs a header view; the loader
            // gets this view as root.
            vehiclesView.GroupHeaderTemplate = new DataTemplate(new GroupHeaderTemplateLoader { root = this }.LoadDataTemplate);

            // The CollectionView shows this content when Vehicles has no items.
            var emptyView = new ContentView();

            var refreshCard = new MaterialCard
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.Center
            };
            refreshCard.SetBinding(MaterialCard.ClickCommandProperty, "RefreshCommand");
            refreshCard.SetValue(MaterialCard.ElevationProperty, 0);
            // The explicit source reads IsBusy from this view's own BindingContext, not from
            // whatever context the empty view inherits. The value passes through
            // InvertedBoolConverter before it sets IsClickable.
            refreshCard.SetBinding(MaterialCard.IsClickableProperty, new Binding("BindingContext.IsBusy", converter: (IValueConverter)GetStaticResource("InvertedBoolConverter"), source: RootContext));

            var refreshStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };

            var refreshIcon = new Image
            {
                Source = "refresh_black.png"
            };
            // The refresh image is tinted white through the effect's attached property.
            refreshIcon.SetValue(TintImageEffect.TintColorProperty, Color.White);
            refreshStack.Children.Add(refreshIcon);

            var noJobsLabel = new Label
            {
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.Center,
                Text = Translate("v4_no_jobs"),
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.Start
            };
            noJobsLabel.FontSize = Device.GetNamedSize(NamedSize.Large, noJobsLabel);

            // While BindingContext.IsBusy matches the trigger value, the setter swaps the no-jobs
            // caption for the loading caption. When the condition ends, the trigger restores the
            // label's own Text.
            var loadingTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("BindingContext.IsBusy", source: RootContext),
                Value = "True"
            };
            loadingTrigger.Setters.Add(new Setter
            {
                Property = Label.TextProperty,
                Value = Translate("v4_loading_dotted")
            });
            noJobsLabel.Triggers.Add(loadingTrigger);
            refreshStack.Children.Add(noJobsLabel);

            refreshCard.Content = refreshStack;
            emptyView.Content = refreshCard;
            vehiclesView.EmptyView = emptyView;

            // Item views come from VehicleTemplateLoader in the same factory way as the group
            // headers.
            vehiclesView.ItemTemplate = new DataTemplate(new VehicleTemplateLoader { root = this }.LoadDataTemplate);

            refreshView.Content = vehiclesView;
            jobsStack.Children.Add(refreshView);
            mainStack.Children.Add(jobsStack);
            rootGrid.Children.Add(mainStack);

            // TipGrid is anchored to the bottom of the root grid over the main column. The grid,
            // the tip frame and the canvas each bind IsVisible to ShowStartTips.
            TipGrid = new Grid
            {
                VerticalOptions = LayoutOptions.End
            };
            TipGrid.SetBinding(VisualElement.IsVisibleProperty, "ShowStartTips");

            // The 150 bottom margin puts the frame above the add-job button, which reaches 96
            // units up from the bottom (80 high plus a 16 margin).
            StartTipFrame = new Forms9Patch.Frame
            {
                Margin = new Thickness(0, 0, 0, 150),
                Padding = new Thickness(15, 5, 15, 5),
                BackgroundColor = (Color)GetStaticResource("LightColor"),
                HorizontalOptions = LayoutOptions.Center,
                VerticalOptions = LayoutOptions.End,
                WidthRequest = 300
            };
            StartTipFrame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 15f);
            StartTipFrame.SetValue(Forms9Patch.ContentView.HasShadowProperty, true);
            StartTipFrame.SetBinding(VisualElement.IsVisibleProperty, "ShowStartTips");

            var startTipLabel = new Label
            {
                FontAttributes = FontAttributes.Italic,
                HorizontalTextAlignment = TextAlignment.Center,
                Style = (Style)GetStaticResource("TextLabelStyle"),
                Text = Translate("v4_start_job_tip")
            };
            startTipLabel.FontSize = Device.GetNamedSize(NamedSize.Medium, startTipLabel);
            StartTipFrame.Content = startTipLabel;
            TipGrid.Children.Add(StartTipFrame);

            // Added after the frame, so the canvas draws over it; OnCanvasViewPaintSurface does
            // the painting each time the surface is redrawn.
            canvasView = new SKCanvasView();
            canvasView.SetBinding(VisualElement.IsVisibleProperty, "ShowStartTips");
            canvasView.PaintSurface += OnCanvasViewPaintSurface;
            TipGrid.Children.Add(canvasView);

            rootGrid.Children.Add(TipGrid);

            // Added last, so the button stays above every other layer, the tip overlay included.
            AddJobBtn = new MaterialIconButton
            {
                Margin = new Thickness(16),
                BackgroundColor = (Color)GetStaticResource("ElevatedButtonColor"),
                HeightRequest = 80,
                HorizontalOptions = LayoutOptions.End,
                PressedBackgroundColor = (Color)GetStaticResource("ElevatedButtonPressedColor"),
                VerticalOptions = LayoutOptions.End,
                WidthRequest = 80
            };
            AddJobBtn.SetValue(MaterialIconButton.ButtonTypeProperty, MaterialButtonType.Flat);
            AddJobBtn.SetBinding(MaterialIconButton.CommandProperty, "AddJobCommand");
            // A radius of 40 is half the 80 by 80 size, which makes the button a circle.
            AddJobBtn.SetValue(MaterialIconButton.CornerRadiusProperty, 40);
            // The elevation comes from the string "4" through the library's type converter, as a
            // XAML attribute value would be converted.
            AddJobBtn.SetValue(MaterialIconButton.ElevationProperty, new MaterialElevationTypeConverter().ConvertFromInvariantString("4"));
            AddJobBtn.SetValue(MaterialIconButton.ImageProperty, "add_job.png");
            rootGrid.Children.Add(AddJobBtn);

            // Content is assigned only once the whole tree is built.
            Content = rootGrid;
        }

        /// <summary>
        /// Looks first in the view's own Resources, which hold the merged DefaultStyles, then in
        /// the application resources. A key found in neither throws from the indexer. A value of
        /// the wrong type fails at the caller's cast, so a renamed key or resource stops
        /// construction of the view.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private static string Translate(string key)
        {
            // The markup extension is created in code and asked for its value directly, with no
            // service provider. Its result is cast to string, so ProvideValue must return a string
            // for any key passed here.
            return (string)((IMarkupExtension)new TranslateExtension { Text = key }).ProvideValue(null);
        }
    }
}
