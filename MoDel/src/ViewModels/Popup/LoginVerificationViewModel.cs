using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.AttributeValidators;
using MoDel.Framework.Faults;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Security;
using Xamarin.Forms;

namespace MoDel.ViewModels
{
    /// <summary>
    /// Activates an account that has not been verified yet: a confirmation code is sent for the
    /// user name when the popup opens (and again on request), and confirming it activates the
    /// user. On success the popup closes and SuccessAction runs.
    /// </summary>
    public class LoginVerificationViewModel : ViewModelBase
    {
        string _verificationCode;
        string _globalErrorMessage;
        bool _isValidationDialogMode;

        public LoginVerificationViewModel()
        {
            Title = TextResources.v4_verify_your_account;
        }

        public string UserName { get; set; }

        public Action SuccessAction { get; set; }

        public Dictionary<string, string> Errors { get; private set; }

        [Required("v4_err_code_empty")]
        public string VerificationCode
        {
            get => _verificationCode;
            set => SetProperty(ref _verificationCode, value);
        }

        public string GlobalErrorMessage
        {
            get => _globalErrorMessage;
            set => SetProperty(ref _globalErrorMessage, value);
        }

        /// <summary>
        /// True once a code has been sent, so there is something to type in.
        /// </summary>
        public bool IsValidationDialogMode
        {
            get => _isValidationDialogMode;
            set => SetProperty(ref _isValidationDialogMode, value);
        }

        /// <summary>
        /// The inputs make way for the progress indicator while a call runs.
        /// </summary>
        public bool AreInputsVisible => !IsBusy;

        public override async Task LoadAsync()
        {
            await RunTask(SendConfirmationCode());
        }

        public ICommand ResendConfirmationClickedCommand => new Command(AsyncCommand(async () =>
        {
            await SendConfirmationCode();
        }), CanExecuteCommand);

        public ICommand ConfirmCommand => new Command(AsyncCommand(async () =>
        {
            GlobalErrorMessage = null;
            Errors = AttributeValidator.ValidateProperties(this, nameof(VerificationCode));
            OnPropertyChanged(nameof(Errors));
            if (Errors.Count != 0)
                return;

            if (await ActivateUser())
            {
                await CloseView();
                SuccessAction?.Invoke();
            }
        }), CanExecuteCommand);

        public ICommand CancelCommand => new Command(AsyncCommand(async () =>
        {
            await CloseView();
        }), CanExecuteCommand);

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == nameof(IsBusy))
                base.OnPropertyChanged(nameof(AreInputsVisible));
        }

        /// <summary>
        /// Security faults show the mapped server message; any other failure is logged and shown
        /// as a connection problem.
        /// </summary>
        async Task SendConfirmationCode()
        {
            GlobalErrorMessage = null;
            try
            {
                await ServiceHelper.Using<XamarinServiceClient>(async client =>
                {
                    await client.RequestPasswordConfirmationCodeForUsernameAsync(UserName, App.GetCurrentCultureName());
                });
                IsValidationDialogMode = true;
            }
            catch (FaultException<SecurityFault> e)
            {
                GlobalErrorMessage = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message);
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
                GlobalErrorMessage = TextResources.check_internet_connection;
            }
        }

        /// <summary>
        /// A rejected code is shown under the code field; any other failure as a global message.
        /// </summary>
        async Task<bool> ActivateUser()
        {
            try
            {
                await ServiceHelper.Using<XamarinServiceClient>(async client =>
                {
                    await client.ActivateUserAsync(UserName, VerificationCode);
                });
                return true;
            }
            catch (FaultException<SecurityFault> e)
            {
                Errors[nameof(VerificationCode)] = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail.Message);
                OnPropertyChanged(nameof(Errors));
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
                GlobalErrorMessage = TextResources.check_internet_connection;
            }
            return false;
        }
    }
}
