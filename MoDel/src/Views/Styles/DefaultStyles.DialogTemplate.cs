/*
 * Builds a dialog control template: a rounded 500-wide card with a title header above a
 * ContentPresenter, using colors looked up by name.
 */
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Styles
{
	public partial class DefaultStyles : ResourceDictionary
	{
		private View LoadDialogTemplate()
		{
			var titleLabel = new Label
			{
				FontAttributes = FontAttributes.Bold,
				FontSize = Device.GetNamedSize(NamedSize.Medium, typeof(Label)),
				HorizontalOptions = LayoutOptions.Start,
				TextColor = (Color)FindStaticResource("LightTextColor"),
				VerticalOptions = LayoutOptions.Center
			};
			// TemplateBinding resolves against the templated parent, so the title follows the
			// Title of that parent's BindingContext.
			titleLabel.SetBinding(Label.TextProperty, new TemplateBinding("BindingContext.Title"));

			var header = new PancakeView
			{
				Padding = new Thickness(20, 0, 20, 0),
				BackgroundColor = (Color)FindStaticResource("ConfirmationButtonColor"),
				CornerRadius = new CornerRadius(15, 15, 0, 0),
				HeightRequest = 40,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Start,
				Content = titleLabel
			};

			var layout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Children =
				{
					header,
					new ContentPresenter()
				}
			};

			return new PancakeView
			{
				Padding = new Thickness(0, 0, 0, 20),
				BackgroundColor = (Color)FindStaticResource("LightColor"),
				CornerRadius = new CornerRadius(15, 15, 15, 15),
				HorizontalOptions = LayoutOptions.CenterAndExpand,
				IsClippedToBounds = true,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 500,
				Content = layout
			};
		}

		private object FindStaticResource(string key)
		{
			// Keys in this dictionary take precedence over application resources; each color key
			// above must resolve somewhere, since unboxing a null result throws.
			if (TryGetValue(key, out var value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			return null;
		}
	}
}
