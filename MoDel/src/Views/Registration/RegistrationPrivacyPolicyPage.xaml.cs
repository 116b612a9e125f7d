/*
 * Shows the registration privacy policy page with its own view model, and passes links the web
 * view tries to follow to the device's launcher instead of loading them in place.
 */
using MoDel.ViewModels.Registration;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Registration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationPrivacyPolicyPage : ContentPageBase
    {
        public RegistrationPrivacyPolicyPage()
        {
            InitViewModel(new RegistrationPrivacyPolicyViewModel());
			InitializeComponent ();
		}

        private void WebView_Navigating(object sender, WebNavigatingEventArgs e)
        {
            // The Uri constructor throws unless e.Url is an absolute URI.
            var uri = new System.Uri(e.Url);
            Xamarin.Essentials.Launcher.TryOpenAsync(uri);
            // Set synchronously while the launch runs unawaited, so the web view stays on its
            // current content.
            e.Cancel = true;
        }
    }
}
