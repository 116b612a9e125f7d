/*
 * Drives a three-step password-reset popup. The user enters a name and email to request a code,
 * then enters the code to validate it, then sets a new password twice. DialogMode records the
 * current step, and the IsInputDialogMode, IsValidationDialogMode and IsPasswordDialogMode flags
 * let the view show one section at a time. Each step's command validates only its own fields
 * through the validation attributes, calls the service, and advances only on success. A failure
 * leaves the step in place with GlobalErrorMessage set.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using MoDel.AttributeValidators;
using MoDel.Framework.Faults;
using MoDel.Helpers;
using MoDel.Resx;
using MoDel.Security;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
    internal class ResetPasswordViewModel : ViewModelBase
    {
        private string _userName, _email, _resetCode;
        private DialogMode _dialogMode;
        private string _globalErrorMessage;
        private string _password;
        private string _passwordRepeated;

        public Command CancelCommand { get; }
        public Command SendCommand { get; }
        public Command ConfirmCommand { get; }
        public Command SendNewPasswordCommand { get; }
        public Command ResetCommand { get; }
        /// <summary>
        /// Replaced on each validation run; an empty dictionary means the checked properties
        /// passed.
        /// </summary>
        public Dictionary<string, string> Errors { get; set; }

        public ResetPasswordViewModel() : base()
        {
            Title = TextResources.v4_reset_password;
            _dialogMode = DialogMode.Input;

            SendCommand = new Command(AsyncCommand(async () =>
            {
                // Validates only UserName and Email, so fields belonging to later steps don't
                // block this one.
                if (TriggerValidation(nameof(UserName), nameof(Email)))
                {
                    GlobalErrorMessage = null;

                    UpdateIsBusy(true);
                    if (await SendResetCodeRequest())
                    {
                        UpdateIsBusy(false);
                        // Clears any earlier code, so a code from a previous request has to be
                        // entered again.
                        ResetCode = null;
                        UpdateDialogMode(DialogMode.Validation);
                    }
                    else
                    {
                        UpdateIsBusy(false);
                    }
                }
            }), CanExecuteCommand);

            ConfirmCommand = new Command(AsyncCommand(async () =>
            {
                // Validation covers UserName and ResetCode; success opens the password step.
                if (TriggerValidation(nameof(UserName), nameof(ResetCode)))
                {
                    GlobalErrorMessage = null;

                    UpdateIsBusy(true);
                    if (await SendValidateResetCode())
                    {
                        UpdateIsBusy(false);
                        UpdateDialogMode(DialogMode.Password);

                    }
                    else
                    {
                        UpdateIsBusy(false);
                    }
                }
            }), CanExecuteCommand);

            SendNewPasswordCommand = new Command(AsyncCommand(async () =>
            {
                if (TriggerValidation(nameof(Password), nameof(PasswordRepeated)))
                {
                    GlobalErrorMessage = null;

                    UpdateIsBusy(true);
                    // Sends UserName, ResetCode and Password together, so the code from the
                    // validation step must still be held. On success the current identity gets a
                    // hash of the new password before the popup closes.
                    if (await SendChangePassword())
                    {
                        App.CurrentIdentity.PasswordHash = new PasswordHash(Password);
                        UpdateIsBusy(false);
                        await PopupNavigation.Instance.PopAsync();
                    }
                    else
                    {
                        UpdateIsBusy(false);
                    }
                }
            }));

            // Returns to the first step without clearing the entered fields or errors.
            ResetCommand = new Command(() =>
            {
                UpdateDialogMode(DialogMode.Input);
            }, CanExecuteCommand);

            CancelCommand = new Command(() =>
            {
                // Closes the popup from any step without awaiting the pop.
                PopupNavigation.Instance.PopAsync();
            }, CanExecuteCommand);
        }

        [Required("v4_err_username_empty")]
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                SetProperty(ref _userName, value);
            }
        }

        [Required("err_email_empty")]
        [Email("err_email_incorrect")]
        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                SetProperty(ref _email, value);
            }
        }

        [Required("v4_err_reset_code_empty")]
        public string ResetCode 
        { 
            get
            {
                return _resetCode;
            }
            set
            {
                SetProperty(ref _resetCode, value);
            }
        }

        [Required("v4_err_password_empty")]
        public string Password
        {
            get
            {
                return _password;
            }
            set
            {
                SetProperty(ref _password, value);
            }
        }

        [Required("v4_err_password_empty")]
        [Match("Password", "v4_err_passwords_mismatch")]
        public string PasswordRepeated
        {
            get
            {
                return _passwordRepeated;
            }
            set
            {
                SetProperty(ref _passwordRepeated, value);
            }
        }

        public bool IsInputDialogMode => _dialogMode == DialogMode.Input;
        public bool IsValidationDialogMode => _dialogMode == DialogMode.Validation;
        public bool IsPasswordDialogMode => _dialogMode == DialogMode.Password;

        public string GlobalErrorMessage
        {
            get { return _globalErrorMessage; }
            set { SetProperty(ref _globalErrorMessage, value); }
        }

        /// <summary>
        /// Raises all three flags because each depends on the same field; without this the view
        /// would keep showing the old step.
        /// </summary>
        private void UpdateDialogMode(DialogMode mode)
        {
            _dialogMode = mode;
            OnPropertyChanged(nameof(IsInputDialogMode));
            OnPropertyChanged(nameof(IsValidationDialogMode));
            OnPropertyChanged(nameof(IsPasswordDialogMode));
        }

        /// <summary>
        /// Replaces Errors with the result for just the given properties and notifies the view,
        /// returning true when nothing failed.
        /// </summary>
        private bool TriggerValidation(params string[] properties)
        {
            Errors = AttributeValidators.AttributeValidator.ValidateProperties(this, properties);
            OnPropertyChanged(nameof(Errors));
            return Errors.Count == 0;
        }

        /// <summary>
        /// Returns false instead of throwing. A SecurityFault's code becomes a readable message,
        /// and any other exception shows the connection text.
        /// </summary>
        private async Task<bool> SendResetCodeRequest()
        {
            try
            {
                await ServiceHelper.Using<XamarinServiceClient>(async (client) =>
                {
                    await client.RequestResetCodeAsync(Email, UserName, App.GetCurrentCultureName());
                });
                return true;
            }
            catch (FaultException<SecurityFault> e)
            {
                GlobalErrorMessage = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message);
                return false;
            }
            catch (Exception e)
            {
                GlobalErrorMessage = TextResources.check_internet_connection;
                return false;
            }
        }

        /// <summary>
        /// Checks the code for this user with the service; errors are handled as in
        /// SendResetCodeRequest.
        /// </summary>
        private async Task<bool> SendValidateResetCode()
        {
            try
            {
                await ServiceHelper.Using<XamarinServiceClient>(async (client) =>
                {
                    await client.ValidateResetCodeAsync(UserName, ResetCode);
                });
                return true;
            }
            catch (FaultException<SecurityFault> e)
            {
                GlobalErrorMessage = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message);
                return false;
            }
            catch (Exception e)
            {
                GlobalErrorMessage = TextResources.check_internet_connection;
                return false;
            }
        }

        /// <summary>
        /// Completes the reset with the user name, code and new password; errors are handled as in
        /// the other requests.
        /// </summary>
        private async Task<bool> SendChangePassword()
        {
            try
            {
                await ServiceHelper.Using<XamarinServiceClient>(async (client) =>
                {
                    await client.ChangePasswordAsync(UserName, ResetCode, Password);
                });
                return true;
            }
            catch (FaultException<SecurityFault> e)
            {
                GlobalErrorMessage = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message);
                return false;
            }
            catch (Exception e)
            {
                GlobalErrorMessage = TextResources.check_internet_connection;
                return false;
            }
        }

        /// <summary>
        /// Steps in order: Input requests the code, Validation checks it, and Password sets the new
        /// password.
        /// </summary>
        private enum DialogMode
        {
            Input,
            Validation,
            Password
        }
    }
}
