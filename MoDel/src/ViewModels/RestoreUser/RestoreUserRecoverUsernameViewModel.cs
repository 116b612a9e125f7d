/*
 * Collects the details needed to recover a forgotten username. All four fields must pass their
 * attribute checks before anything is sent. A RestoreUserRequestEmailViewModel is built from the
 * values and its request is triggered while the page shows as busy. A null result starts its timer
 * and pushes the shared RequestCodePage with that view model. Any other result is shown as a
 * global error.
 */
using System;
using System.Collections.Generic;
using MoDel.AttributeValidators;
using MoDel.Helpers;
using MoDel.Views;
using Xamarin.Forms;

namespace MoDel.ViewModels.RestoreUser
{
    public class RestoreUserRecoverUsernameViewModel : ViewModelBase
    {
        private string _firstName;
        private string _lastName;
        private string _phoneNumber;
        private string _email;

        public Dictionary<string, string> Errors { get; private set; }

        [Required("v4_err_first_name_empty")]
        public string FirstName
        {
            get => _firstName;
            set => SetProperty(ref _firstName, value);
        }

        [Required("v4_err_last_name_empty")]
        public string LastName
        {
            get => _lastName;
            set => SetProperty(ref _lastName, value);
        }

        [Required("v4_err_phone_empty")]
        public string PhoneNumber
        {
            get => _phoneNumber;
            set => SetProperty(ref _phoneNumber, value);
        }

        [Required("err_email_empty")]
        [Email("err_email_incorrect")]
        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            // Each press starts from a new validator result, so a previous Global error is
            // dropped.
            Errors = AttributeValidator.ValidateProperties(this);
            OnPropertyChanged(nameof(Errors));

            if (Errors.Count == 0)
            {
                var vm = new RestoreUserRequestEmailViewModel(FirstName,  LastName, PhoneNumber, Email);
                UpdateIsBusy(true);
                // The result is treated as an error message: null means the request succeeded.
                var error = await vm.TriggerConfirmCode();
                UpdateIsBusy(false);
                if (error == null)
                {
                    // The timer is started before the code page is pushed, on the same view model
                    // instance the page receives.
                    vm.StartTimer();
                    await Navigation.PushAsync(new RequestCodePage(vm));
                }
                else
                {
                    // Added under the key "Global", which matches no field, so it does not replace
                    // a field message.
                    Errors["Global"] = error;
                    // Raised again because the same dictionary was changed in place after the
                    // earlier notification.
                    OnPropertyChanged(nameof(Errors));
                }
            }
        }), CanExecuteCommand);
    }
}
