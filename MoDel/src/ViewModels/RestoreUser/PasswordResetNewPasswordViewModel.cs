/*
 * Checks the new password and its confirmation, then sends them to the password-change service
 * with the username and reset code passed in by the previous step. The Next command validates the
 * attributed properties into Errors, calls SendNewPassword only when validation passes, and
 * returns to the login page only if that call added no "Global" entry. Service failures become a
 * "Global" error instead of propagating. This means SendNewPassword relies on Errors already
 * holding the dictionary from validation.
 */
using MoDel.AttributeValidators;
using MoDel.Framework.Faults;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Security;
using MoDel.Views;
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ViewModels.RestoreUser
{
    public class PasswordResetNewPasswordViewModel : ViewModelBase
    {
        /// <summary>
        /// Identifies the account for the ChangePasswordAsync call. It is fixed for the life of
        /// this view model.
        /// </summary>
        private readonly string username;
        private readonly string resetCode;

        public PasswordResetNewPasswordViewModel(string username, string resetCode)
        {
            this.username = username;
            this.resetCode = resetCode;
        }

        public Dictionary<string, string> Errors { get; private set; }
        /// <summary>
        /// Each read of this property builds a new Command around the same body, with
        /// CanExecuteCommand as the shared can-execute check.
        /// </summary>
        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            Errors = AttributeValidators.AttributeValidator.ValidateProperties(this);
            OnPropertyChanged(nameof(Errors));
            
            if (Errors.Count == 0) // no validation errors
            {
                await SendNewPassword();
                OnPropertyChanged(nameof(Errors));

                // Errors is empty here only when SendNewPassword added no "Global" entry. Setting
                // MainPage replaces the whole navigation stack, so the reset pages cannot be
                // reached with Back.
                if (Errors.Count == 0)
                {
                    Application.Current.MainPage = new TransparentNavigationPage(new LoginPage());
                }
            }
        }), CanExecuteCommand);
        
        private string _password;
        /// <summary>
        /// The validator turns these attributes into Errors entries keyed by the property name,
        /// using the named text resources as messages.
        /// </summary>
        [Required(nameof(TextResources.v4_err_password_empty))]
        [MinLength(6, nameof(TextResources.v4_err_passwords_too_short))]
        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        private string _confirmedPassword;

        [Required(nameof(TextResources.v4_err_password_empty))]
        [Match(nameof(Password), nameof(TextResources.v4_err_passwords_mismatch))]
        public string ConfirmedPassword
        {
            get => _confirmedPassword;
            set => SetProperty(ref _confirmedPassword, value);
        }

        private async Task SendNewPassword()
        {
            // Non-security failures are stored here and handled after the try block. They get
            // logged and shown as a connectivity message because their outcome on the server is
            // unknown.
            Exception exception = null;
            try
            {
                UpdateIsBusy(true);
                
                await ServiceHelper.Using<XamarinServiceClient>(async client =>
                {
                    await client.ChangePasswordAsync(username, resetCode, Password);
                });
            }
            catch (FaultException<SecurityFault> e)
            {
                // A security fault is an expected rejection. Its message code is mapped to user
                // text and not logged.
                Errors["Global"] = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message);
            }
            catch (Exception e)
            {
                exception = e;
            }
            
            // if any other exception occured
            // we don't know if data is correct or not, or there's error on BE etc
            if (exception != null) {
                await EventManager.LogException(exception);
                Errors["Global"] = TextResources.check_internet_connection;
            }

            // Every exception is caught above, so the busy flag is cleared on success and on both
            // failure paths.
            UpdateIsBusy(false);
        }
    }
}
