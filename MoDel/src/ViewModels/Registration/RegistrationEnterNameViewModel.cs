/*
 * Handles the name step of registration. First and last name are restored from
 * RegistrationHandler.Data on appearing, so going back to this page shows what was entered before.
 * Both must pass their Required checks before they are saved and the phone number page is pushed.
 */
using System.Collections.Generic;
using MoDel.AttributeValidators;
using MoDel.Helpers;
using MoDel.Views.Registration;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationEnterNameViewModel : ViewModelBase
    {
        private string _firstName;
        private string _lastName;

        /// <summary>
        /// Filled by the validator on each Next press. The page reads it through the change
        /// notification raised right after.
        /// </summary>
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

        public override void OnAppearing()
        {
            base.OnAppearing();

            FirstName = RegistrationHandler.Data.FirstName;
            LastName = RegistrationHandler.Data.LastName;
        }

        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            Errors = AttributeValidator.ValidateProperties(this);
            // Raised manually because Errors has a private setter with no notification of its own.
            OnPropertyChanged(nameof(Errors));

            if (Errors.Count == 0)
            {
                // Both names are written together, and only when validation leaves no errors.
                RegistrationHandler.Data.FirstName = FirstName;
                RegistrationHandler.Data.LastName = LastName;
                await Navigation.PushAsync(new RegistrationEnterPhoneNumberPage());
            }
        }), CanExecuteCommand);
    }
}
