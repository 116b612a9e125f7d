/*
 * Asks for the password again when the app resumes after the stored password hash has expired.
 * Suspending renews the expiration, and resuming checks it and pushes a confirmation popup.
 * _isAuthorizationShown keeps a second resume from stacking another popup until a
 * "PasswordConfirmed" message clears it. Subscribe and Unsubscribe must be called with the same
 * subscriber object.
 */
using MoDel.ViewModels.Popup;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace MoDel.Helpers
{
    public class PasswordExpirationChecker
    {
        private bool _isAuthorizationShown;

        public void Subscribe(object subscriber, INavigation navigation)
        {
            MessagingCenter.Subscribe<App>(subscriber, "OnResume", async (source) =>
            {
                await CheckPasswordExpiration(navigation);
            });

            MessagingCenter.Subscribe<App>(subscriber, "OnSuspend", (source) =>
            {
                RenewPasswordExpiration();
            });
        }

        public void Unsubscribe(object subscriber)
        {
            MessagingCenter.Unsubscribe<App>(subscriber, "OnResume");
            MessagingCenter.Unsubscribe<App>(subscriber, "OnSuspend");
        }

        private void RenewPasswordExpiration()
        {
            App.CurrentIdentity.PasswordHash?.RenewExpiration();
        }

        private async Task CheckPasswordExpiration(INavigation navigation)
        {
            if (!_isAuthorizationShown && App.CurrentIdentity.PasswordHash != null 
                && App.CurrentIdentity.PasswordHash.IsExpired)
            {
                var page = new PasswordConfirmationPopupPage();

                // The one-shot subscription is registered before the popup is pushed, so it
                // already exists when the popup can confirm, and it removes itself after the first
                // confirmation.
                MessagingCenterHelper.SubscribeOnce<PasswordConfirmationViewModel, Models.PasswordConfirmationModel>(this, "PasswordConfirmed", (pSender, result) =>
                {
                    _isAuthorizationShown = false;
                });

                await PopupNavigation.Instance.PushAsync(page);
                _isAuthorizationShown = true;
            }
        }
    }
}
