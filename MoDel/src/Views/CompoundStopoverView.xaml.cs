/*
 * Shows the view model's vehicles in a one-column grid on phones and a two-column grid on tablets,
 * with a tap-to-refresh card when the list is empty; the constructor attaches the view model
 * before building the layout.
 */
using System;
using System.Reflection;

using MoDel.UI.Controls;
using MoDel.UI.Effects;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using XF.Material.Forms.UI;
using MoDel.Localization;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CompoundStopoverView : CarouselContentViewBase
    {
		public CompoundStopoverView(ContentPageBase rootPage) : base(rootPage)
		{
			// The view model is attached before InitializeComponent creates the bound controls.
			InitViewModel(new ViewModels.CompoundStopoverViewModel());
			InitializeComponent();
		}

		/// <summary>
		/// Builds the page in code: grid of vehicles, one column on phones and two on tablets;
		/// refresh card only when empty.
		/// </summary>
		private void InitializeComponent()
		{
			StyleId = "RootContext";
			RootContext = this;

			var defaultStyles = new ResourceDictionary();
			defaultStyles.SetAndLoadSource(
				new Uri("Styles/DefaultStyles.xaml;assembly=MoDel", UriKind.RelativeOrAbsolute),
				"Views/Styles/DefaultStyles.xaml",
				typeof(CompoundStopoverView).GetTypeInfo().Assembly,
				null);
			Resources = defaultStyles;

			var rootGrid = new Grid
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};

			var background = new GradientView
			{
				Style = (Style)Resources["EllipticGradientStyle"]
			};
			rootGrid.Children.Add(background);

			var outerStack = new StackLayout
			{
				Orientation = StackOrientation.Vertical
			};
			outerStack.SetBinding(MarginProperty, new Binding(
				"SafeAreaStatusBar",
				converter: (IValueConverter)Resources["ThicknessOffsetConverter"],
				converterParameter: "10,48,10,10"));

			var contentStack = new StackLayout
			{
				Margin = new Thickness(0, 0, 0, 0),
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			contentStack.SetBinding(IsVisibleProperty, new Binding("HasAnyJob"));

			var titleLabel = new Label
			{
				Margin = new Thickness(15, 10, 0, 0),
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalOptions = LayoutOptions.StartAndExpand,
				Text = (string)new TranslateExtension { Text = "v4_compound_stopover" }.ProvideValue(null),
				TextColor = (Color)Resources["LightTextColor"],
				VerticalOptions = LayoutOptions.Start
			};
			contentStack.Children.Add(titleLabel);

			var vehiclesView = new CollectionView
			{
				BackgroundColor = Color.Transparent,
				ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
				SelectionMode = SelectionMode.None,
				VerticalOptions = LayoutOptions.FillAndExpand,
				ItemsLayout = new GridItemsLayout(ItemsLayoutOrientation.Vertical)
				{
					Span = Device.Idiom == TargetIdiom.Tablet ? 2 : 1
				}
			};
			vehiclesView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Vehicles"));

			var refreshCard = new MaterialCard
			{
				BackgroundColor = Color.Transparent,
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center
			};
			refreshCard.SetBinding(MaterialCard.ClickCommandProperty, new Binding("PullToRefreshCommand"));
			refreshCard.SetValue(MaterialCard.ElevationProperty, 0);
			refreshCard.SetBinding(MaterialCard.IsClickableProperty, new Binding(
				"BindingContext.IsBusy",
				converter: (IValueConverter)Resources["InvertedBoolConverter"],
				source: this));

			var refreshStack = new StackLayout
			{
				Orientation = StackOrientation.Horizontal
			};

			var refreshImage = new Image
			{
				Source = ImageSource.FromFile("refresh_black.png")
			};
			refreshImage.SetValue(TintImageEffect.TintColorProperty, Color.White);
			refreshStack.Children.Add(refreshImage);

			var noJobsLabel = new Label
			{
				BackgroundColor = Color.Transparent,
				FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
				HorizontalOptions = LayoutOptions.Center,
				Text = (string)new TranslateExtension { Text = "v4_no_jobs" }.ProvideValue(null),
				TextColor = Color.White,
				VerticalOptions = LayoutOptions.Start
			};

			var busyTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("BindingContext.IsBusy", source: this),
				Value = "True"
			};
			busyTrigger.Setters.Add(new Setter
			{
				Property = Label.TextProperty,
				Value = new TranslateExtension { Text = "v4_loading_dotted" }.ProvideValue(null)
			});
			noJobsLabel.Triggers.Add(busyTrigger);
			refreshStack.Children.Add(noJobsLabel);

			refreshCard.Content = refreshStack;

			var emptyView = new ContentView
			{
				Content = refreshCard
			};
			vehiclesView.EmptyView = emptyView;

			var itemTemplateLoader = new ItemTemplateLoader { root = this };
			vehiclesView.ItemTemplate = new DataTemplate(itemTemplateLoader.LoadDataTemplate);

			contentStack.Children.Add(vehiclesView);
			outerStack.Children.Add(contentStack);
			rootGrid.Children.Add(outerStack);

			Content = rootGrid;
		}
    }
}
