/*
 * Shows registration terms and hands web view navigations to the platform launcher rather than
 * loading them in place.
 */
using Xamarin.Essentials;
using Xamarin.Forms.Xaml;


namespace MoDel.Views.Registration
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RegistrationTermsAndConditionsPage : ContentPageBase
	{
		public RegistrationTermsAndConditionsPage()
        {
            InitViewModel(new ViewModels.Registration.RegistrationTermsAndConditionsViewModel());
			InitializeComponent();
		}

        private void WebView_Navigating(object sender, Xamarin.Forms.WebNavigatingEventArgs e)
        {
            var uri = new System.Uri(e.Url);
            Launcher.TryOpenAsync(uri);
            // Set without awaiting the launch, so the web view stays put whether or not opening
            // succeeds.
            e.Cancel = true;
        }
    }
}
