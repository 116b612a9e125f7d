/*
 * Runs the popup where a user enters a registration number and PIN code to download a vehicle job.
 * OnAddJobClicked checks the inputs and downloads the vehicle while a spinner shows. Helper
 * exceptions become either a vehicle error or a connection error. A downloaded vehicle is shown in
 * a confirmation dialog, and its answer goes to OnAddVehicleDialogClosed, which prepares the job
 * data, clears push jobs, sends the downloaded notice and closes the view. Progress during
 * preparation arrives as MessagingCenter messages keyed by ProgressUpdateId, so SubscribeEvents
 * must run after that id is set and before the work starts.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Logging;
using MoDel.Resx;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ViewModels.Popup
{
    public class AddJobViewModel : ViewModelBase
    {
        /// <summary>
        /// The vehicle from the last successful download, kept so the dialog callback can read it
        /// after OnAddJobClicked has returned.
        /// </summary>
        Vehicle2 _currentVehicle;
        string _regNo;
        string _pinCode;
        string _vehicleError;

        bool _isVehicleErrorVisible;
        bool _isConnectionErrorVisible;
        float _progress;
        bool _isAddJobEnabled;
        bool _isProgressVisible;
        string _progressText;
        bool _isActivityIndicatorVisible;
        /// <summary>
        /// One helper instance serves the download, the confirmation dialog and the job
        /// preparation.
        /// </summary>
        VehicleDownloadHelper vehicleDownloadHelper = new VehicleDownloadHelper();

        public AddJobViewModel()
        {
            IsAddJobEnabled = true;
            Title = TextResources.v4_download_job;
            // AsyncCommand and CanExecuteCommand come from ViewModelBase; the command runs
            // OnAddJobClicked.
            AddJobCommand = new Command(AsyncCommand(OnAddJobClicked), CanExecuteCommand);
        }

        /// <summary>
        /// Message key shared by the progress subscription, CreateReporter and PrepareJobData;
        /// subscribe and unsubscribe both read its current value, so it must not change in between.
        /// </summary>
        public string ProgressUpdateId {get;set;}
        /// <summary>
        /// Key for the cancellation message that CancelCommand broadcasts.
        /// </summary>
        public string ProgressCancelledId {get;set;}


        public string RegNo
        {
            get => _regNo;
            set => SetProperty(ref _regNo, value);
        }

        public string PinCode
        {
            get => _pinCode;
            set => SetProperty(ref _pinCode, value);
        }
        
        public string VehicleError
        {
            get => _vehicleError;
            set => SetProperty(ref _vehicleError, value);
        }

        public bool IsVehicleErrorVisible
        {
            get => _isVehicleErrorVisible;
            set
            {
                // IsErrorVisible is computed from both error flags, so each flag's setter raises
                // it too.
                SetProperty(ref _isVehicleErrorVisible, value, () =>
                {
                    OnPropertyChanged(nameof(IsErrorVisible));
                });
            }
        }

        public bool IsConnectionErrorVisible
        {
            get => _isConnectionErrorVisible;
            set
            {
                SetProperty(ref _isConnectionErrorVisible, value, () =>
                {
                    OnPropertyChanged(nameof(IsErrorVisible));
                });
            }
        }

        public bool IsErrorVisible => IsVehicleErrorVisible || IsConnectionErrorVisible;

        public bool IsAddJobEnabled
        {
            get => _isAddJobEnabled;
            set
            {
                SetProperty(ref _isAddJobEnabled, value, () =>
                {
                    OnPropertyChanged(nameof(AddJobOpacity));
                });
            }
        }

        /// <summary>
        /// The button becomes fully transparent while disabled, not dimmed.
        /// </summary>
        public double AddJobOpacity => IsAddJobEnabled ? 1 : 0;

        public float Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }

        public string ProgressText
        {
            get => _progressText;
            set => SetProperty(ref _progressText, value);
        }

        public bool IsProgressVisible
        {
            get => _isProgressVisible;
            set
            {
                SetProperty(ref _isProgressVisible, value, () =>
                {
                    OnPropertyChanged(nameof(AreInputsVisible));            
                });
            }
        }

        public bool IsActivityIndicatorVisible
        {
            get => _isActivityIndicatorVisible;
            set
            {
                SetProperty(ref _isActivityIndicatorVisible, value, () =>
                {
                    OnPropertyChanged(nameof(AreInputsVisible));
                });  
            }
        }
        
        /// <summary>
        /// Inputs are hidden while either the download spinner or the preparation progress is
        /// showing; both setters raise this property.
        /// </summary>
        public bool AreInputsVisible => !IsProgressVisible && !IsActivityIndicatorVisible;

        public ICommand AddJobCommand { get; }

        /// <summary>
        /// A new command is built on each get.
        /// </summary>
        public ICommand CancelCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    // The view closes only when no download or preparation is running, but the
                    // cancellation message is sent either way so running work can react.
                    if (AreInputsVisible)
                    {
                        await CloseView();
                    }

                    MessagingCenter.Send(this, ProgressCancelledId, true);

                }), CanExecuteCommand);
            }
        }

        protected override async Task OnClosingView()
        {
            // Tells listeners the popup is going away before the base class closes it.
            MessagingCenter.Send(this, "AddJobPopupPageClosed", true);
            await base.OnClosingView();
        }

        public void SubscribeEvents()
        {
            // The payload is an integer percent: 0 marks the start and reveals the progress bar,
            // and 45 gives Progress 0.45 and the text "45%".
            MessagingCenter.Subscribe<ProgressReporter, int>(this, ProgressUpdateId, (pSender, progress) =>
            {
                if (progress == 0) IsProgressVisible = true;
                Progress = progress / 100f;
                ProgressText = $"{progress}%";
            });
        }

        public void UnsubscribeEvents()
        {
            MessagingCenter.Unsubscribe<ProgressReporter, int>(this, ProgressUpdateId);
        }

        private ProgressReporter CreateReporter()
        {
            return new ProgressReporter(ProgressUpdateId);
        }
        
        
        void ClearInputFields()
        {
            RegNo = "";
            PinCode = "";
        }

        /// <summary>
        /// The two error flags are set so that only one is visible at a time. For a connection
        /// error VehicleError is left as it was, and the fixed connection error element is shown
        /// instead.
        /// </summary>
        void ShowError(string errorMessage, bool connectionError = false)
        {
            if (connectionError)
            {
                IsVehicleErrorVisible = false;
                IsConnectionErrorVisible = true;
            }
            else
            {
                VehicleError = errorMessage;
                IsVehicleErrorVisible = true;
                IsConnectionErrorVisible = false;
            } 
        }

        async Task OnAddJobClicked()
        {
            // Clears errors from an earlier attempt before validating again.
            IsVehicleErrorVisible = false;
            IsConnectionErrorVisible = false;

            // An empty or whitespace-only field stops here, before any network call.
            if (string.IsNullOrWhiteSpace(RegNo) || string.IsNullOrWhiteSpace(PinCode))
            {
                ShowError(TextResources.please_fill_all_fields);
                return;
            }

            Vehicle2 vehicle = null;
            // Disables the button and shows the spinner, which also hides the inputs through
            // AreInputsVisible.
            IsAddJobEnabled = false;
            IsActivityIndicatorVisible = true;

            try
            {
                vehicle = await vehicleDownloadHelper.DownloadVehicle(RegNo, PinCode, null);
                _currentVehicle = vehicle;
            }
            catch (VehicleDownloadHelper.VehicleHelperException e)
            {
                ShowError(e.Message);
            }
            catch (VehicleDownloadHelper.VehicleHelperNetworkException e)
            {
                ShowError(e.Message, true);
            }
            catch (Exception)
            {
                ShowError(TextResources.check_internet_connection, true);
            }
            finally
            {
                IsActivityIndicatorVisible = false;
                IsAddJobEnabled = true;
                MessagingCenter.Unsubscribe<AddJobViewModel, bool>(this, "ProgressCancelled");
            }

            // vehicle stays null when any exception was caught, so no dialog is shown.
            if (vehicle == null) return;

            await vehicleDownloadHelper.DisplayVehicleConfirmationdialog(vehicle, async result =>
            {
                await OnAddVehicleDialogClosed(result);
            });

        }
        

        /// <summary>
        /// A false answer changes nothing except the reset in finally. On true, the three helper
        /// calls run in order, and the inputs are cleared and the view closed only if all three
        /// succeed. The job id is BaseUniqueId, or UniqueId when that is null.
        /// </summary>
        async Task OnAddVehicleDialogClosed(bool result)
        {
            try
            {
                if (result)
                {
                    IsAddJobEnabled = false;
                    await vehicleDownloadHelper.PrepareJobData(_currentVehicle, ProgressUpdateId);
                    await vehicleDownloadHelper.ClearPushJobsForGuid(_currentVehicle.BaseUniqueId ?? _currentVehicle.UniqueId);
                    await vehicleDownloadHelper.NotifyJobDownloaded(_currentVehicle.BaseUniqueId ?? _currentVehicle.UniqueId, false);
                    ClearInputFields();
                    await CloseView();
                }
            }
            catch (VehicleDownloadHelper.VehicleHelperException e)
            {
                ShowError(e.Message);
            }
            catch (Exception e)
            {
                // Unexpected exceptions are logged before the generic error is shown, while helper
                // exceptions are shown as they are.
                await EventManager.LogException(e);
                ShowError(TextResources.unknown_error);
            }
            finally
            {
                // Hides the progress bar and re-enables the button after success, failure or a
                // declined dialog, so the inputs come back.
                IsProgressVisible = false;
                IsAddJobEnabled = true;
            }
        }
    }
}
