/*
 * Builds the download popup's views in code, with each panel shown or hidden by a bound view-model
 * flag. Styles are merged into the page resources before any lookup, since FindStaticResource
 * reads them.
 */
using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace MoDel.Views.Popup
{
	public partial class PushJobDownloadPopupPage
	{
		void InitializeComponent()
		{
			var styles = new ResourceDictionary();
			styles.SetAndLoadSource(new Uri("/Views/Styles/DefaultStyles.xaml;assembly=MoDel", UriKind.RelativeOrAbsolute), "Views/Styles/DefaultStyles.xaml", typeof(PushJobDownloadPopupPage).Assembly, null);
			var resources = new ResourceDictionary();
			resources.MergedDictionaries.Add(styles);
			CloseWhenBackgroundIsClicked = false;
			Resources = resources;

			var mediumFontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label));

			var frame = new ContentView();
			frame.ControlTemplate = (ControlTemplate)FindStaticResource("PopupFrameTemplate");

			var root = new StackLayout();

			// Job header: notification icon and job details
			var header = new StackLayout
			{
				Margin = new Thickness(0, 6, 0, 10),
				HorizontalOptions = LayoutOptions.Center,
				Orientation = StackOrientation.Horizontal,
				VerticalOptions = LayoutOptions.Start
			};
			header.SetBinding(VisualElement.IsVisibleProperty, "IsPreviewMode");

			var notificationImage = new Image
			{
				Margin = new Thickness(0, -3, 0, 0),
				HorizontalOptions = LayoutOptions.Start,
				VerticalOptions = LayoutOptions.Start
			};
			notificationImage.SetBinding(Image.SourceProperty, "NotificationTypeImage");
			header.Children.Add(notificationImage);

			var details = new Grid();
			details.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			details.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			details.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var regNoFrame = new Forms9Patch.Frame
			{
				Margin = new Thickness(0),
				Padding = new Thickness(0),
				HorizontalOptions = LayoutOptions.Start,
				WidthRequest = 142
			};
			Grid.SetRow(regNoFrame, 0);
			Grid.SetColumnSpan(regNoFrame, 2);
			regNoFrame.BackgroundColor = (Color)FindStaticResource("RegnoBackgroundColor");
			regNoFrame.SetValue(Forms9Patch.ContentView.BorderRadiusProperty, 3f);
			regNoFrame.SetValue(Forms9Patch.ContentView.HasShadowProperty, true);
			regNoFrame.SetValue(Forms9Patch.ContentView.OutlineColorProperty, new Color(0.6, 0.6, 0.6, 1));
			regNoFrame.SetValue(Forms9Patch.ContentView.OutlineRadiusProperty, 2f);
			regNoFrame.SetValue(Forms9Patch.ContentView.OutlineWidthProperty, 1f);
			var regNoTap = new TapGestureRecognizer();
			regNoTap.SetBinding(TapGestureRecognizer.CommandProperty, "OpenFactoryOptionsCommand");
			regNoFrame.GestureRecognizers.Add(regNoTap);

			var regNoLabel = new Label
			{
				Margin = new Thickness(0, 6, 0, 6),
				FontSize = mediumFontSize,
				HorizontalOptions = LayoutOptions.Center,
				Style = (Style)FindStaticResource("TextLabelTruncatedStyle")
			};
			regNoLabel.SetBinding(Label.TextProperty, "RegNo");
			regNoFrame.SetValue(Forms9Patch.ContentView.ContentProperty, regNoLabel);
			details.Children.Add(regNoFrame);

			var collectionCaption = CreateCaptionLabel(1, "collection_postcode");
			collectionCaption.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: (IValueConverter)FindStaticResource("InvertedBoolConverter")));
			details.Children.Add(collectionCaption);

			var deliveryCaption = CreateCaptionLabel(2, "delivery_postcode");
			deliveryCaption.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: (IValueConverter)FindStaticResource("InvertedBoolConverter")));
			details.Children.Add(deliveryCaption);

			var inspectionCaption = CreateCaptionLabel(2, "inspection_postcode");
			inspectionCaption.SetBinding(VisualElement.IsVisibleProperty, "IsOnSiteInspection");
			details.Children.Add(inspectionCaption);

			var requiredDateCaption = CreateCaptionLabel(3, "v4_requiredDate");
			details.Children.Add(requiredDateCaption);

			var collectionValue = CreateValueLabel(1, mediumFontSize);
			collectionValue.SetBinding(Label.TextProperty, "CollectionPostcode");
			collectionValue.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsOnSiteInspection", converter: (IValueConverter)FindStaticResource("InvertedBoolConverter")));
			details.Children.Add(collectionValue);

			var deliveryValue = CreateValueLabel(2, mediumFontSize);
			deliveryValue.SetBinding(Label.TextProperty, "DeliveryPostcode");
			details.Children.Add(deliveryValue);

			var requiredDateValue = CreateValueLabel(3, mediumFontSize);
			requiredDateValue.SetBinding(Label.TextProperty, new Binding("RequiredDate", stringFormat: "{0:d}"));
			details.Children.Add(requiredDateValue);

			header.Children.Add(details);
			root.Children.Add(header);

			// Loading state
			var loadingPanel = new StackLayout
			{
				Margin = new Thickness(0, 0, 0, 8),
				HeightRequest = 96,
				HorizontalOptions = LayoutOptions.Center,
				Orientation = StackOrientation.Vertical,
				VerticalOptions = LayoutOptions.StartAndExpand
			};
			loadingPanel.SetBinding(VisualElement.IsVisibleProperty, "IsLoadingMode");

			var pleaseWaitLabel = new Label
			{
				Margin = new Thickness(0, 20, 0, 0),
				FontSize = mediumFontSize,
				HorizontalOptions = LayoutOptions.Center,
				Text = Translate("please_wait"),
				TextColor = (Color)FindStaticResource("ProgressStartColor")
			};
			loadingPanel.Children.Add(pleaseWaitLabel);

			var indicatorSize = Device.RuntimePlatform == Device.iOS ? 32.0 : 48.0;
			var activityIndicator = new ActivityIndicator
			{
				HeightRequest = indicatorSize,
				HorizontalOptions = LayoutOptions.Center,
				IsEnabled = true,
				IsRunning = true,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = indicatorSize,
				Color = (Color)FindStaticResource("ProgressStartColor")
			};
			loadingPanel.Children.Add(activityIndicator);
			root.Children.Add(loadingPanel);

			// Download progress
			var progressPanel = new Grid
			{
				Margin = new Thickness(0, 16, 0, 6),
				HeightRequest = 96
			};
			progressPanel.SetBinding(VisualElement.IsVisibleProperty, "IsDownloadingMode");

			var progressCircle = new MoDel.UI.Controls.ProgressCircle
			{
				HeightRequest = 96,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				WidthRequest = 96
			};
			progressCircle.SetBinding(MoDel.UI.Controls.ProgressCircle.ProgressProperty, "Progress");
			progressCircle.ProgressEmptyColor = (Color)FindStaticResource("ProgressBackgroundColor");
			progressCircle.ProgressEndColor = (Color)FindStaticResource("ProgressEndColor");
			progressCircle.ProgressStartColor = (Color)FindStaticResource("ProgressStartColor");
			progressCircle.SetValue(MoDel.UI.Controls.ProgressCircle.StrokeWidthProperty, 6f);
			progressPanel.Children.Add(progressCircle);

			var progressLabel = new Label
			{
				FontSize = mediumFontSize,
				HorizontalOptions = LayoutOptions.Center,
				TextColor = (Color)FindStaticResource("ProgressStartColor"),
				VerticalOptions = LayoutOptions.Center
			};
			progressLabel.SetBinding(Label.TextProperty, "ProgressText");
			progressPanel.Children.Add(progressLabel);
			root.Children.Add(progressPanel);

			// Error
			var errorPanel = new StackLayout
			{
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				VerticalOptions = LayoutOptions.Start
			};
			errorPanel.SetBinding(VisualElement.IsVisibleProperty, new Binding("Error", converter: (IValueConverter)FindStaticResource("ValueSetToBoolean")));

			var errorLabel = new Label
			{
				FontSize = mediumFontSize,
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				TextColor = (Color)FindStaticResource("ErrorTextColorRed")
			};
			errorLabel.SetBinding(Label.TextProperty, "Error");
			errorPanel.Children.Add(errorLabel);
			root.Children.Add(errorPanel);

			// Actions
			var buttons = new StackLayout
			{
				Margin = new Thickness(0, 10, 0, 0),
				HorizontalOptions = LayoutOptions.Center,
				Orientation = StackOrientation.Horizontal
			};
			buttons.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsReadOnly", converter: (IValueConverter)FindStaticResource("InvertedBoolConverter")));

			var cancelButton = new MoDel.UI.Controls.ButtonEx
			{
				Margin = new Thickness(10, 0, 0, 0)
			};
			cancelButton.SetBinding(Button.CommandProperty, "CancelCommand");
			cancelButton.Style = (Style)FindStaticResource("CancelButtonStyle");
			cancelButton.SetBinding(Button.TextProperty, "CancelText");
			buttons.Children.Add(cancelButton);

			var removeButton = new MoDel.UI.Controls.ButtonEx();
			removeButton.SetBinding(Button.CommandProperty, "RemoveCommand");
			removeButton.SetBinding(VisualElement.IsEnabledProperty, "IsPreviewMode");
			removeButton.SetBinding(VisualElement.IsVisibleProperty, "HasRemoveButton");
			removeButton.Style = (Style)FindStaticResource("CancelButtonStyle");
			removeButton.Text = Translate("remove");
			buttons.Children.Add(removeButton);

			var confirmButton = new MoDel.UI.Controls.ButtonEx();
			confirmButton.SetBinding(Button.CommandProperty, "ConfirmCommand");
			confirmButton.SetBinding(VisualElement.IsEnabledProperty, "IsPreviewMode");
			confirmButton.Style = (Style)FindStaticResource("ConfirmationButtonStyle");
			confirmButton.Text = Translate("confirm");
			buttons.Children.Add(confirmButton);
			root.Children.Add(buttons);

			var readOnlyCancelButton = new MoDel.UI.Controls.ButtonEx
			{
				HorizontalOptions = LayoutOptions.Center
			};
			readOnlyCancelButton.SetBinding(Button.CommandProperty, "CancelCommand");
			readOnlyCancelButton.SetBinding(VisualElement.IsEnabledProperty, "IsPreviewMode");
			readOnlyCancelButton.SetBinding(VisualElement.IsVisibleProperty, "IsReadOnly");
			readOnlyCancelButton.Style = (Style)FindStaticResource("ConfirmationButtonStyle");
			readOnlyCancelButton.SetBinding(Button.TextProperty, "CancelText");
			root.Children.Add(readOnlyCancelButton);

			frame.Content = root;
			Content = frame;
		}

		/// <summary>
		/// Bold translated caption for the given row, in column 0 of the details grid.
		/// </summary>
		Label CreateCaptionLabel(int row, string textKey)
		{
			var label = new Label
			{
				FontAttributes = FontAttributes.Bold,
				Text = Translate(textKey),
				TextColor = (Color)FindStaticResource("DarkTextColor"),
				VerticalTextAlignment = TextAlignment.Center
			};
			Grid.SetRow(label, row);
			Grid.SetColumn(label, 0);
			return label;
		}

		/// <summary>
		/// Value label for the given row, in column 1, next to its caption.
		/// </summary>
		Label CreateValueLabel(int row, double fontSize)
		{
			var label = new Label
			{
				FontSize = fontSize,
				Style = (Style)FindStaticResource("TextLabelTruncatedStyle"),
				TextColor = (Color)FindStaticResource("NotificationTextColor")
			};
			Grid.SetRow(label, row);
			Grid.SetColumn(label, 1);
			return label;
		}

		string Translate(string key)
		{
			var extension = new MoDel.Localization.TranslateExtension { Text = key };
			return (string)((Xamarin.Forms.Xaml.IMarkupExtension)extension).ProvideValue(null);
		}

		/// <summary>
		/// Checks page resources first, then application resources; a missing key throws, which
		/// aborts InitializeComponent.
		/// </summary>
		object FindStaticResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
