/*
 * Runs the check-in or check-out form for a vehicle stopover, where the user enters a location, a
 * mileage and a signature. Submit runs the attribute validators plus a signature check, publishes
 * Errors, and proceeds only when no error is found. A check-in first shows a remove-or-keep-job
 * confirmation whose handler closes or pauses the job and then closes the view, and afterwards the
 * record is saved. A check-out may first show a location-tracking notice, then makes sure tracking
 * is active, saves the record and closes. Saving writes a pending CheckInOut row and queues a
 * SendCheckInOutTask on TaskManager.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.AttributeValidators;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Geolocation;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Tasks;
using MoDel.Views.Popup;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;
using Action = MoDel.Views.CompoundStopoverView.Action;
using CheckInOut = MoDel.DataLayer.Entities.CheckInOut;

namespace MoDel.ViewModels.Popup
{
    public class CompoundStopoverFormViewModel : ViewModelBase
    {
        readonly VehicleDetailsBase _vehicleDetails;
        /// <summary>
        /// Decides whether Proceed checks in or checks out.
        /// </summary>
        readonly Action _action;
        /// <summary>
        /// Supplies the encoded signature when saving and is cleared by ClearCommand.
        /// </summary>
        readonly ISignatureViewHendler _signatureView;

        /// <summary>
        /// Maps a property name to an error message; it is replaced on every Submit and is null
        /// before the first one.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, string> Errors { get; private set; }

        /// <summary>
        /// These attributes are read by AttributeValidator.ValidateProperties during Submit.
        /// </summary>
        [Required("err_mandatory_field_not_filled")]
        [MaxLength(100, "err_value_to_long")]
        public string Location { get; set; }

        [Required("err_mandatory_field_not_filled")]
        [Integer("err_only_integers_allowed")]
        [IntegerMaxLength(int.MaxValue, "err_value_to_long")]
        public string Mileage { get; set; }

        /// <summary>
        /// DateTimeOffset.MinValue means no signature yet, which is what IsSigned tests.
        /// </summary>
        public DateTimeOffset SignedAt { get; set; }

        public bool IsSigned => SignedAt != DateTimeOffset.MinValue;

        public ICommand ConfirmCommand
        {
            get => new Command(AsyncCommand(async () => { await Submit(); }));
        }
        
        public ICommand CancelCommand
        {
            get => new Command(AsyncCommand(async () => { await CloseView(); }));
        }

        public ICommand ClearCommand
        {
            get => new Command(() => {_signatureView.Clear();});
        }

        public CompoundStopoverFormViewModel(VehicleDetailsBase vehicleDetails, Action actionThatOpenThis, ISignatureViewHendler signatureView)
        {
            // CheckIn gets the check-in title, and any other action gets the check-out title.
            Title = actionThatOpenThis == Action.CheckIn
                ? TextResources.v4_check_in
                : TextResources.v4_check_out;

            _signatureView = signatureView;
            _action = actionThatOpenThis;
            _vehicleDetails = vehicleDetails;
        }

        async Task Submit()
        {
            // Attribute validation runs first because it creates the dictionary that the custom
            // checks add to. Errors is announced before the early return so the form shows the
            // messages.
            Errors = AttributeValidator.ValidateProperties(this);
            DoCustomValidations();
            OnPropertyChanged(nameof(Errors));

            if (Errors.Count > 0) return;
            await Proceed(_action);
        }

        void DoCustomValidations()
        {
            // The signature message is added only when IsSigned has no error already.
            if (!Errors.ContainsKey(nameof(IsSigned)) && !IsSigned)
                Errors[nameof(IsSigned)] = TextResources.err_signature_required;
        }
        

        /// <summary>
        /// An action other than CheckIn or CheckOut does nothing.
        /// </summary>
        async Task Proceed(Action action)
        {
            if (action == Action.CheckIn)
            { 
                await DisplayLocationTrackingOrRemoveJobPopups();
                await Do(CheckInOutAction.CheckIn);
            }
            else if (action == Action.CheckOut)
            {
                // When the vehicle tracks location, the user is told first, and the check-out runs
                // only in the handler for the popup closing.
                if (_vehicleDetails.LocationTracking)
                {
                    var popup = CreateSimpleMessagePopup(TextResources.message_location_tracking_enabled);
                    MessagingCenterHelper.SubscribeOnce<SimpleMessagePopup.ViewModel, bool>(this, popup, "SimpleMessagePopupClosed", async (pSender, result) =>
                    {
                        await DoCheckOut();
                    });
                    popup.Show();
                }
                else
                    await DoCheckOut();
            }
        }

        /// <summary>
        /// When tracking cannot be enabled, nothing is saved and the form stays open.
        /// </summary>
        async Task DoCheckOut()
        {
            bool isSuccessful = await EnableLocationTracking();
            if(!isSuccessful)   
                return;
            await Do(CheckInOutAction.CheckOut);
            await CloseView();
        }


        async Task DisplayLocationTrackingOrRemoveJobPopups()
        {
            var confirmationPopupPage = new ConfirmationPopupPage(TextResources.v4_remove_job, TextResources.message_CheckIn_remove_job, false)
            {
                ConfirmButtonText = TextResources.v4_remove_job,
                CancelButtonText = TextResources.keep_job
            };

            await CreateJobRemovePopupFor(confirmationPopupPage);
        }
        
        
        /// <summary>
        /// Returns true when tracking is not needed or is already active. Otherwise it asks for
        /// geolocation and activates the vehicle, and returns false if geolocation is not enabled.
        /// </summary>
        async Task<bool> EnableLocationTracking()
        {
            bool isSuccessful = false;
            
            // The VehicleHelper is resolved from a scope that is disposed when the check finishes.
            using (var scope = App.CreateScope())
            {
                var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);

                if (_vehicleDetails.LocationTracking && !await vehicleHelper.IsLocationTrackingActivatedFor(_vehicleDetails.Id))
                {
                    var isEnabled = await GeolocationManager.Current.EnsureGeolocationEnabled(false, false);
                    if (isEnabled)
                    {
                        await vehicleHelper.ActivateVehicle(_vehicleDetails.Id, false, false);
                        isSuccessful = true;
                    }
                }
                else
                {
                    isSuccessful = true;
                }
                
            }
            return isSuccessful;
        }

        async Task Do(CheckInOutAction actionType)
        {
            await SaveLocally(actionType);
            await StartSendingAllCheckInOut();
        }

        /// <summary>
        /// Only putting the task into TaskManager is awaited here, on a thread-pool thread, not the
        /// sending itself.
        /// </summary>
        async static Task StartSendingAllCheckInOut()
        {
            await Task.Run(() =>
            {
                var task = new SendCheckInOutTask();
                TaskManager.Instance.Add(task, false);
            });
        }

        async Task SaveLocally(CheckInOutAction actionType)
        {
            var location = Location?.Trim();
            // int.Parse takes the trimmed text as is; Submit calls this only after the Integer and
            // Required checks have passed.
            int mileage = int.Parse(Mileage?.Trim());
            var encodedSignature = _signatureView.GetEncodedSignature();

            CheckInOut data;
            // The data context lives for this one insert and is disposed after the save.
            using (var context = ContextFactory.GetDataContext(App.CreateScope()))
            {
                // The action time and signature time are both taken in UTC, and the row starts as
                // Pending.
                data = new CheckInOut()
                {
                    VehicleGuid = _vehicleDetails.UniqueId,
                    Action = actionType,
                    ActionDateTime = DateTime.UtcNow,
                    Location = location,
                    Mileage = mileage,
                    EncodedSignature = encodedSignature,
                    SignatureTime = DateTime.UtcNow,
                    Status = DataStatus.Pending
                };

                context.Add(data);
                await context.SaveChangesAsync();
            }
        }
        
        SimpleMessagePopup CreateSimpleMessagePopup(string message)
        {
            return new SimpleMessagePopup(TextResources.location_tracking_update, 
                TextResources.ok_upper, message);
        }
        
        /// <summary>
        /// The handler checks tracking state, then either closes the vehicle and broadcasts
        /// PushedJobRemoved when confirmed, or pauses the job otherwise. It then closes the view,
        /// after a tracking-disabled notice when one is needed.
        /// </summary>
        async Task CreateJobRemovePopupFor(ConfirmationPopupPage confirmationPopupPage)
        {
            await confirmationPopupPage.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this, async (pSender, confirmationResult) =>
            {
                using (var scope = App.CreateScope())
                {
                    var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);

                    bool showDisabledPopup = false;
                    // This is checked before the job is closed or paused, so it reflects the state
                    // at the moment the user answered.
                    if (_vehicleDetails.LocationTracking && await vehicleHelper.IsLocationTrackingActivatedFor(_vehicleDetails.Id))
                    {
                        var isEnabled = await GeolocationManager.Current.EnsureGeolocationEnabled(false, false);
                        if (isEnabled)
                        {
                            showDisabledPopup = true;
                        }
                    }

                    if (confirmationResult.Confirmed)
                    {
                        await vehicleHelper.TryCloseVehicle(_vehicleDetails.Id, true);
                        MessagingCenter.Send(this, "PushedJobRemoved", new VehicleRemovedEventArgs());
                    }
                    else
                    {
                        await vehicleHelper.PauseActiveJob(_vehicleDetails.Id);
                    }
                    
                    if (showDisabledPopup)
                    {
                        var popup = CreateSimpleMessagePopup(TextResources.message_location_tracking_disabled);
                        MessagingCenterHelper.SubscribeOnce<SimpleMessagePopup.ViewModel, bool>(this, popup, "SimpleMessagePopupClosed", async (sender, result) =>
                        {
                            await CloseView();
                        });
                        popup.Show();
                    }
                    else
                        await CloseView();
                }
            });
        }
    }
}
