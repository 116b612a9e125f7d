/*
 * Collects a username and email for a password reset and validates them. It then asks a
 * PasswordResetRequestCodeViewModel to trigger a confirmation code. A null result from that call
 * means success: the code view model starts its timer and RequestCodePage opens with that same
 * instance. Any other result is shown as the "Global" error.
 */
using MoDel.AttributeValidators;
using MoDel.Helpers;
using MoDel.Resx;
using MoDel.ViewModels.Registration;
using MoDel.Views;
using System.Collections.Generic;
using Xamarin.Forms;

namespace MoDel.ViewModels.RestoreUser
{
    public class PasswordResetUserDataViewModel : ViewModelBase
    {
        public Dictionary<string, string> Errors { get; private set; }
        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            // Replaces Errors on every tap, so old messages, including a previous "Global" error,
            // disappear before the new check.
            Errors = AttributeValidators.AttributeValidator.ValidateProperties(this);
            OnPropertyChanged(nameof(Errors));
            
            if (Errors.Count == 0) // no validation errors
            {
                // The email is the first argument and the username the second.
                var vm = new PasswordResetRequestCodeViewModel(EmailAddress, Username);

                // The busy flag covers only the code request. It is cleared before navigation or
                // before the error is shown.
                UpdateIsBusy(true);
                string error = await vm.TriggerConfirmCode();
                UpdateIsBusy(false);
                
                if (error == null) {
                    // The timer starts only after a successful request, on the same instance the
                    // next page receives.
                    vm.StartTimer();
                    await Navigation.PushAsync(new RequestCodePage(vm));
                }
                else
                {
                    Errors["Global"] = error;
                    OnPropertyChanged(nameof(Errors));
                }
            }
        }), CanExecuteCommand);

        [Required(nameof(TextResources.v4_err_username_empty))]
        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }
        
        [Required(nameof(TextResources.err_email_empty))]
        [Email (nameof(TextResources.err_email_incorrect))]
        public string EmailAddress {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }
        
        private string _username;
        private string _emailAddress;
    }
}
