using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.Localization;
namespace MoDel.Views
{
	public partial class JobDetailsPage : ContentPageBase
	{
#if IOS_NATIVE_TABLE_SOURCE // from another program: a native iOS table source; the page is made with its vehicle (JobDetailsPage.xaml.cs)
		public JobDetailsPage()
		{
			InitializeComponent();
			if (Device.RuntimePlatform == Device.iOS)
				DocumentCollectionView.Source = new AttachmentDataSource();
		}
#endif

		private DataTemplate CreateNoDocumentsTemplate()
		{
			return new DataTemplate(() =>
			{
				var label = new Label
				{
					BackgroundColor = Color.Transparent,
					FontSize = Device.GetNamedSize(NamedSize.Large, typeof(Label)),
					HorizontalOptions = LayoutOptions.Center,
					Text = (string)((IMarkupExtension)new TranslateExtension { Text = "v4_no_documents" }).ProvideValue(null),
					TextColor = FindColorResource("LightTextColor"),
					VerticalOptions = LayoutOptions.Start
				};

				var cell = new ViewCell
				{
					Height = 40d,
					View = label
				};
				// Makes the iOS cell's own background transparent as well, not just the label's.
				cell.SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Cell.DefaultBackgroundColorProperty, Color.Transparent);
				return cell;
			});
		}

		private Color FindColorResource(string key)
		{
			// Page-level resources take precedence over application ones.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return (Color)value;
			// Falls back to app-wide resources. The indexer throws if the key is missing there
			// too, and the cast throws if the value is not a Color.
			return (Color)Application.Current.Resources[key];
		}
	}
}
