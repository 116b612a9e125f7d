/*
 * Builds the damage editor page in code: a title header, a damage-picture list headed by a car
 * diagram with a delete icon, and a floating add-photo button, all bound by path to the binding
 * context.
 */
using FFImageLoading;
using FFImageLoading.Forms;
using Forms9Patch;
using MoDel.Data;
using MoDel.Localization;
using MoDel.UI.Controls;
using Plugin.InputKit.Shared.Controls;
using Rg.Plugins.Popup.Contracts;
using System;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Diagnostics;
using XF.Material.Forms.Models;
using XF.Material.Forms.UI;
namespace MoDel.Views
{
	public partial class DamageEditorPage : ContentPageBase
	{
		private DamageEditorPage RootContext;
		private EnhancedCollectionView DamagesListView;

		public DamageEditorPage()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			RootContext = this;
			var nameScope = new NameScope();
			NameScope.SetNameScope(this, nameScope);
			((INameScope)nameScope).RegisterName("RootContext", RootContext);

			var defaultStyles = new ResourceDictionary();
			defaultStyles.SetAndLoadSource(new Uri("/Views/Styles/DefaultStyles.xaml;assembly=MoDel", UriKind.RelativeOrAbsolute), "Views/Styles/DefaultStyles.xaml", typeof(DamageEditorPage).GetTypeInfo().Assembly, null);
			var pageResources = new ResourceDictionary();
			pageResources.MergedDictionaries.Add(defaultStyles);
			Resources = pageResources;

			EnableBackButtonOverride = false;

			var rootGrid = new Xamarin.Forms.Grid
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			var background = new GradientView
			{
				Style = (Style)FindStaticResource("EllipticGradientStyle")
			};
			rootGrid.Children.Add(background);

			var mainStack = new Xamarin.Forms.StackLayout
			{
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			mainStack.SetBinding(View.MarginProperty, "SafeAreaStatusBarWithSoftKeys");

			var headerStack = new Xamarin.Forms.StackLayout
			{
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.Start
			};

			var titleLabel = new Xamarin.Forms.Label
			{
				TextColor = (Color)FindStaticResource("LightTextColor"),
				FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(Xamarin.Forms.Label)),
				Margin = new Thickness(0, 40, 2, 0),
				HorizontalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				LineBreakMode = LineBreakMode.TailTruncation
			};
			titleLabel.SetBinding(Xamarin.Forms.Label.TextProperty, "Title");
			headerStack.Children.Add(titleLabel);

			var damagePathLabel = new Xamarin.Forms.Label
			{
				TextColor = (Color)FindStaticResource("LightTextColor"),
				FontSize = Xamarin.Forms.Device.GetNamedSize(NamedSize.Medium, typeof(Xamarin.Forms.Label)),
				Margin = new Thickness(20, 0, 2, 3),
				HorizontalOptions = LayoutOptions.Center,
				VerticalTextAlignment = TextAlignment.Center,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			damagePathLabel.SetBinding(Xamarin.Forms.Label.TextProperty, "DamagePath");
			headerStack.Children.Add(damagePathLabel);

			mainStack.Children.Add(headerStack);

			var listStack = new Xamarin.Forms.StackLayout
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(15, 6, 15, 15)
			};

			DamagesListView = new EnhancedCollectionView
			{
				BackgroundColor = Color.Transparent,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				SelectionMode = SelectionMode.None
			};
			DamagesListView.SetBinding(ItemsView.ItemsSourceProperty, "DamagePictures");
			DamagesListView.Appeared += CollectionView_Appearing;

			var listHeader = new Xamarin.Forms.Grid();

			var carFrame = new Forms9Patch.Frame
			{
				HasShadow = true,
				BackgroundColor = (Color)FindStaticResource("LightColor"),
				VerticalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(3, 20, 3, 3)
			};
			carFrame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 0f);

			var flatCarView = new FlatCarView
			{
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			flatCarView.SetBinding(FlatCarView.SourceProperty, "Source");
			flatCarView.SetBinding(FlatCarView.DamageListProperty, "Damages");
			flatCarView.SetBinding(FlatCarView.TappedCommandProperty, "FlatCarTappedCommand");
			flatCarView.SetBinding(FlatCarView.InvalidateCommandProperty, new Binding("InvalidateCommand", BindingMode.OneWayToSource));
			flatCarView.SetBinding(FlatCarView.IsReadonlyProperty, "IsReadOnly");
			carFrame.Content = flatCarView;
			listHeader.Children.Add(carFrame);

			var deleteIcon = new IconView
			{
				FillColor = (Color)FindStaticResource("ElevatedButtonAddPhotoColor1"),
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Start,
				Source = Xamarin.Forms.ImageSource.FromFile("ic_delete_black.png"),
				Margin = new Thickness(0, 2, 2, 0)
			};
			deleteIcon.SetBinding(VisualElement.IsVisibleProperty, "IsEditingEnabled");
			var deleteTap = new TapGestureRecognizer();
			deleteTap.SetBinding(TapGestureRecognizer.CommandProperty, "DeleteDamageCommand");
			deleteIcon.GestureRecognizers.Add(deleteTap);
			listHeader.Children.Add(deleteIcon);

			DamagesListView.Header = listHeader;
			DamagesListView.Footer = new Xamarin.Forms.BoxView { HeightRequest = 100 };
			DamagesListView.ItemTemplate = new DataTemplate(LoadDamagePictureTemplate);

			listStack.Children.Add(DamagesListView);
			mainStack.Children.Add(listStack);
			rootGrid.Children.Add(mainStack);

			var addPictureButton = new MaterialIconButton
			{
				HeightRequest = 80,
				WidthRequest = 80,
				CornerRadius = 40,
				PressedBackgroundColor = (Color)FindStaticResource("ElevatedButtonPressedColor"),
				BackgroundColor = (Color)FindStaticResource("ElevatedButtonAddPhotoColor5"),
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.End,
				Image = "ic_add_a_photo_white.png",
				ButtonType = MaterialButtonType.Flat
			};
			addPictureButton.SetBinding(View.MarginProperty, new Binding("SafeAreaBottom", converter: (IValueConverter)FindStaticResource("ThicknessOffsetConverter"), converterParameter: "0,0,16,16"));
			addPictureButton.SetBinding(MaterialIconButton.CommandProperty, "AddPictureCommand");
			addPictureButton.SetBinding(VisualElement.IsVisibleProperty, "IsEditingEnabled");
			addPictureButton.SetValue(MaterialIconButton.ElevationProperty, new MaterialElevationTypeConverter().ConvertFromInvariantString("4"));
			rootGrid.Children.Add(addPictureButton);

			Content = rootGrid;
		}

		private object FindStaticResource(string key)
		{
			// Page resources, including the merged default styles, take precedence; a key found in
			// neither makes the application indexer throw.
			if (Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
