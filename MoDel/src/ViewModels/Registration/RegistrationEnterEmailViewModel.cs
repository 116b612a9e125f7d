/*
 * Handles the email step of registration. The address is loaded from the shared
 * RegistrationHandler.Data when the page appears and checked by the Required and Email attributes
 * when Next is pressed. It is written back to that data before the username page is pushed.
 */
using System.Collections.Generic;
using MoDel.AttributeValidators;
using MoDel.Helpers;
using MoDel.Views.Registration;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationEnterEmailViewModel : ViewModelBase
    {
        private string _emailAddress;

        /// <summary>
        /// Null until Next is first pressed. Each press replaces it with a new validator result, so
        /// earlier messages do not carry over.
        /// </summary>
        public Dictionary<string, string> Errors { get; private set; }

        [Required("err_email_empty")]
        [Email("err_email_incorrect")]
        public string EmailAddress
        {
            get => _emailAddress;
            set => SetProperty(ref _emailAddress, value);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            EmailAddress = RegistrationHandler.Data.EmailAddress;
        }

        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            Errors = AttributeValidator.ValidateProperties(this);
            OnPropertyChanged(nameof(Errors));

            if (Errors.Count == 0)
            {
                // Stored only after validation passes, so this step never writes a rejected
                // address into the shared data.
                RegistrationHandler.Data.EmailAddress = EmailAddress;
                await Navigation.PushAsync(new RegistrationEnterUsernamePage());
            }
        }), CanExecuteCommand);
    }
}
