/*
 * Handles the password step of registration. Password needs a value of at least 6 characters, and
 * ConfirmedPassword must equal Password through the Match attribute. Only Password is kept in
 * RegistrationHandler.Data before the privacy policy page is pushed.
 */
using System.Collections.Generic;
using MoDel.AttributeValidators;
using MoDel.Helpers;
using MoDel.Views.Registration;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationEnterPasswordViewModel : ViewModelBase
    {
        private string _password;
        private string _confirmedPassword;

        public Dictionary<string, string> Errors { get; private set; }

        /// <summary>
        /// MinLength of 6 means a 5-character password fails with the too-short message.
        /// </summary>
        [Required("v4_err_password_empty")]
        [MinLength(6, "v4_err_passwords_too_short")]
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        [Required("v4_err_password_empty")]
        [Match("Password", "v4_err_passwords_mismatch")]
        public string ConfirmedPassword
        {
            get => _confirmedPassword;
            set => SetProperty(ref _confirmedPassword, value);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            Password = RegistrationHandler.Data.Password;
            // The confirmation is filled from the saved password, not a saved confirmation. When
            // the user comes back to this page, the two fields already match and pass the Match
            // check.
            ConfirmedPassword = RegistrationHandler.Data.Password;
        }

        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            Errors = AttributeValidator.ValidateProperties(this);
            OnPropertyChanged(nameof(Errors));

            if (Errors.Count == 0)
            {
                // ConfirmedPassword is not stored; it only serves the Match check.
                RegistrationHandler.Data.Password = Password;
                await Navigation.PushAsync(new RegistrationPrivacyPolicyPage());
            }
        }), CanExecuteCommand);
    }
}
