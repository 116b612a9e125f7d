/*
 * Shows the privacy policy as HTML loaded from a localized embedded resource and tracks whether
 * the user agreed. Next can run only while navigation is allowed and IsAgreed is true. Each agree
 * tap flips IsAgreed and writes it straight into RegistrationHandler.Data.
 */
using System;
using MoDel.Helpers;
using MoDel.Views.Registration;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationPrivacyPolicyViewModel : ViewModelBase
    {
        private HtmlWebViewSource _content;
        private bool _isAgreed;

        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            await Navigation.PushAsync(new RegistrationTermsAndConditionsPage());
        }), () => CanNavigate && IsAgreed);

        public Command AgreeClickedCommand => new Command(() =>
        {
            IsAgreed = !IsAgreed;
            // Saved on each tap rather than on Next, so the choice is already kept if the user
            // goes back.
            RegistrationHandler.Data.IsAgreedToPCP = IsAgreed;
        });

        public HtmlWebViewSource Content
        {
            get => _content;
            set => SetProperty(ref _content, value);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            // The source is rebuilt on each appearing, so the HTML is read again every time the
            // page is shown.
            var source = new HtmlWebViewSource();
            source.Html = GetPrivacyPolicyContent();
            Content = source;
            // Restores the agreement saved earlier, so coming back to this page keeps the checkbox
            // state.
            IsAgreed = RegistrationHandler.Data.IsAgreedToPCP;
        }

        private string GetPrivacyPolicyContent()
        {
            return FilesHelper.TryToReadLocalizedResourceContent("MoDel.Resources.PrivacyPolicy.PrivacyPolicy.html");
        }

        public bool IsAgreed
        {
            get => _isAgreed;
            set => SetProperty(ref _isAgreed, value);
        }
    }
}
