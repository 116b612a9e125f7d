/*
 * Base view model for screens that request a verification code and then check the code the user
 * types. Subclasses supply ResendConfirmationCode, ConfirmTheCode and CompletePage, and can wrap
 * their service calls in DoRequest, which shows the loader and turns failures into an Errors entry
 * under "VerificationCode". The Next command validates, confirms, and completes the page only when
 * no errors remain. Requesting a code sets HasRequestedTheCode and starts a three-minute window
 * during which IsInProgress hides the repeat-request button and shows the loader.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using MoDel.AttributeValidators;
using MoDel.Framework.Faults;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Security;
using MoDel.Views.Popup;

namespace MoDel.ViewModels
{
    public abstract class RequestCodeViewModelBase : ViewModelBase
    {
        #region Title and embedded test
        string _contentTitle;
        public string ContentTitle
        {
            get { return _contentTitle; }
            set
            {
                SetProperty(ref _contentTitle, value);
            }
        }

        string _contentDescription;
        public string ContentDescription
        {
            get { return _contentDescription; }
            set
            {
                SetProperty(ref _contentDescription, value);
            }
        }

        string _loadingContentDescription;
        public string LoadingContentDescription
        {
            get { return _loadingContentDescription; }
            set
            {
                SetProperty(ref _loadingContentDescription, value);
            }
        }

        string _actionTitle;
        public string ActionTitle
        {
            get { return _actionTitle; }
            set
            {
                SetProperty(ref _actionTitle, value);
            }
        }

        string _initialButtonTitle;
        public string InitialButtonTitle
        {
            get { return _initialButtonTitle; }
            set
            {
                SetProperty(ref _initialButtonTitle, value);
            }
        }
        #endregion


        #region Confirm code
        string _verificationCode;
        [Required("v4_err_code_empty")]
        public string VerificationCode
        {
            get { return _verificationCode; }
            set
            {
                // CanClickNext depends on the code being non-empty, so it is re-raised on every
                // change.
                SetProperty(ref _verificationCode, value, onChanged: () => OnPropertyChanged(nameof(CanClickNext)));
            }
        }
        #endregion


        #region Views state
        bool _isInProgress;
        public bool IsInProgress
        {
            get { return _isInProgress; }
            set
            {
                // IsInProgress and HasRequestedTheCode together drive all four Show properties, so
                // both setters re-raise them through UpdateUIProperties.
                SetProperty(ref _isInProgress, value, onChanged: () => UpdateUIProperties());
            }
        }

        bool _hasRequestedTheCode;
        public bool HasRequestedTheCode
        {
            get { return _hasRequestedTheCode; }
            set
            {
                SetProperty(ref _hasRequestedTheCode, value, onChanged: () => UpdateUIProperties());
            }
        }

        public bool ShowInitialRequestButton
        {
            get { return !HasRequestedTheCode; }
        }

        public bool ShowRepeatedRequestButton
        {
            // Visible only after a first request and once the three-minute wait has ended.
            get { return HasRequestedTheCode && !IsInProgress; }
        }

        public bool ShowProgressLoader
        {
            get { return IsInProgress; }
        }

        public virtual bool CanClickNext
        {
            // Also re-raised by ShowLoader and HideLoader, since it depends on IsBusy.
            get { return !IsBusy && !string.IsNullOrEmpty(VerificationCode); }
        }

        public virtual bool ShowEditText
        {
            get { return HasRequestedTheCode; }
        }
        #endregion


        #region Commands Exposed to Views
        public Command NextClickedCommand
        {
            get
            {
                return new Command(
                    // Execute
                    AsyncCommand(async () =>
                    {
                        // Validation replaces Errors, and ConfirmTheCode runs even when validation
                        // has already reported errors, adding to the same dictionary; CompletePage
                        // runs only if the combined result is empty.
                        Errors = AttributeValidator.ValidateProperties(this);
                        await ConfirmTheCode();
                        // Raised after ConfirmTheCode so the view sees errors from both validation
                        // and confirmation.
                        OnPropertyChanged("Errors");
                        
                        if (Errors.Count == 0)
                        {
                            await CompletePage();
                        }
                    }),
                    
                    // CanExecute
                    () => CanNavigate && CanClickNext
                );
            }
        }

        public Command SendAgainClickedCommand
        {
            get
            {
                return new Command(
                    // Execute
                    AsyncCommand(async () =>
                    {
                        // Old messages are cleared before the new request so the view does not
                        // keep showing a previous failure.
                        Errors = new Dictionary<string, string>();
                        OnPropertyChanged("Errors");
                        
                        HasRequestedTheCode = true;
                        await ResendConfirmationCode();
                        RestartTimer();
                    }),

                    // CanExecute
                    CanExecuteCommand
                );
            }
        }
        #endregion


        #region Private/Protected methods
        protected abstract Task ResendConfirmationCode();
        protected abstract Task ConfirmTheCode();
        protected abstract Task CompletePage();

        /// <summary>
        /// Starts from an empty Errors dictionary and returns the message stored under
        /// "VerificationCode" by the request, or null when the request recorded none.
        /// </summary>
        public async Task<string> TriggerConfirmCode()
        {
            Errors = new Dictionary<string, string>();
            await this.ResendConfirmationCode();

            if (Errors.Count != 0 && Errors.ContainsKey("VerificationCode"))
                return Errors["VerificationCode"];
            return null;
        }

        public void StartTimer()
        {
            HasRequestedTheCode = true;
            RestartTimer();
        }

        /// <summary>
        /// Being async void, callers continue at once without waiting for the three minutes. Each
        /// call creates a new token source; the token only decides whether Task.Run starts the
        /// delay.
        /// </summary>
        protected async void RestartTimer()
        {
            IsInProgress = true;

            cancellationSource = new CancellationTokenSource();
            cancellationToken = cancellationSource.Token;
            
            await Task.Run(async () =>
            {
                await Task.Delay(TimeSpan.FromMinutes(3));
                // Ends the waiting window, which re-enables the repeat-request button through
                // UpdateUIProperties.
                IsInProgress = false;
            }, cancellationToken);
        }

        void UpdateUIProperties()
        {
            OnPropertyChanged(nameof(ShowInitialRequestButton));
            OnPropertyChanged(nameof(ShowRepeatedRequestButton));
            OnPropertyChanged(nameof(ShowProgressLoader));
            OnPropertyChanged(nameof(ShowEditText));
        }

        CancellationTokenSource cancellationSource;
        CancellationToken cancellationToken;

        /// <summary>
        /// Null until a command or TriggerConfirmCode assigns it; DoRequest writes into it, so it
        /// must be assigned before DoRequest is awaited.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Errors { get; protected set; }

        protected void ShowLoader()
        {
            UpdateIsBusy(true, true);
            OnPropertyChanged(nameof(CanClickNext));
        }

        protected void HideLoader()
        {
            UpdateIsBusy(false, true);
            OnPropertyChanged(nameof(CanClickNext));
        }

        /// <summary>
        /// The task passed in has already started; this method only awaits it. A SecurityFault is
        /// mapped to a message from its detail, any other exception is logged and reported as a
        /// connection problem, and the loader is hidden in every case.
        /// </summary>
        protected async Task DoRequest(Task requestTask)
        {
            try
            {
                ShowLoader();

                await requestTask;
            }
            catch (System.ServiceModel.FaultException<SecurityFault> ex)
            {
                Errors["VerificationCode"] = MoDel.Security.SecurityErrorsHelper.GetErrorDetailsFromCode(ex.Detail.Message);
            }
            catch (Exception ex)
            {
                await EventManager.LogException(ex);
                Errors["VerificationCode"] = TextResources.check_internet_connection;
            }
            finally
            {
                HideLoader();
            }
        }
        #endregion
    }
}
