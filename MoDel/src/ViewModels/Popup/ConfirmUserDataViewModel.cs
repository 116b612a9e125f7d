/*
 * Shows the signed-in user's name, email and phone so the user can confirm them. Both answers
 * report the confirmation to the server and close the popup, and No then also sends
 * RedirectToDriverDetails.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Security;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    public class ConfirmUserDataViewModel : ViewModelBase
    {
        MobileUserIdentity _identity;

        public override void OnAppearing()
        {
            base.OnAppearing();
            Title = TextResources.v4_confirm_your_info;
            var principal = App.CurrentPrincipal;
            // The as-cast gives null for any other identity type, and every field then shows "-".
            _identity = principal.Identity as MobileUserIdentity;

            // The identity is only read here, so each displayed property is raised again.
            ReloadView();
        }
        
        void ReloadView()
        {
            OnPropertyChanged(nameof(FirstName));
            OnPropertyChanged(nameof(LastName));
            OnPropertyChanged(nameof(Email));
            OnPropertyChanged(nameof(PhoneNumber));
        }

        /// <summary>
        /// Null, empty or whitespace-only values show as "-".
        /// </summary>
        string Guard(string text) => 
            string.IsNullOrWhiteSpace(text) ? "-" : text;

        public ICommand YesCommand => new Command(AsyncCommand(async () =>
        {
            await NotifyDetailsChecked();
            await CloseView();
        }), CanExecuteCommand);

        public ICommand NoCommand => new Command(AsyncCommand(async () =>
        {
            await NotifyDetailsChecked();
            await CloseView();
            // Sent after the popup has closed.
            MessagingCenterHelper.Send(this, "RedirectToDriverDetails", true);
        }), CanExecuteCommand);

        /// <summary>
        /// The preference is set only when the server call succeeds. A failure is logged and
        /// swallowed, so the callers still close the view.
        /// </summary>
        async Task NotifyDetailsChecked()
        {
            UpdateIsBusy(true, true);
            
            try
            {
                await ServiceHelper.Using<XamarinServiceClient>(async client =>
                {
                    await client.NotifyUserDataConfirmedAsync();
                });
                
                Preferences.Set("UserInfoConfirmed", true);
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
            }
        }

        public string FirstName => Guard(_identity?.FirstName);

        public string LastName => Guard(_identity?.LastName);

        public string Email => Guard(_identity?.Email);

        public string PhoneNumber => Guard(_identity?.Telephone);
    }
}
