/*
 * Drives the job details screen for one vehicle: the documents to fill, notes, phone numbers, and
 * the Submit, Remove, Activate tracking and navigation buttons. The constructor subscribes to
 * status, progress, diagnostics, deactivation and push broadcasts, and each one updates the shared
 * Documents list or the button flags. LoadAsync must run after construction to set Submit, Remove
 * and tracking state from the database, and later events then adjust the same flags. Commands open
 * popups or data-form pages, or queue SendSubmissionTask work through TaskManager. Broadcast
 * subscriptions are removed in OnDisappearing and OnPagePopped, so those hooks must keep matching
 * the Subscribe calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.Localization;
using MoDel.Views.Popup;
using MoDel.Data;
using Microsoft.EntityFrameworkCore;
using MoDel.DataForms;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Extensions;
using MoDel.Geolocation;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Models;
using www.ralrador.com.MoDel.Entities;
using MoDel.Resx;
using MoDel.Shared.Extensions;
using MoDel.Tasks;
using MoDel.ViewModels.Popup;
using MoDel.Views;
using Microsoft.Extensions.DependencyInjection;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MoDel.ViewModels
{
    public class JobDetailsViewModel : ViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Sets the source flags from the vehicle and takes the document list by reference from
        /// vehicleDetails, so status edits made here show up on the same DocumentDescription
        /// objects. displayCallErrorAction runs only when the device cannot place a phone call.
        /// </summary>
        public JobDetailsViewModel(VehicleDetails vehicleDetails, Action displayCallErrorAction)
        {
            Vehicle = vehicleDetails;
            IsLeaselinkJob = Vehicle.VehicleSource == VehicleSource.Leaselink;
            IsJobProviderJob = Vehicle.VehicleSource == VehicleSource.JobProvider;
            Documents = vehicleDetails.DocumentDescriptions;
            this.displayCallErrorAction = displayCallErrorAction;

            // These five subscriptions last for the whole life of the page. They are removed only
            // in OnPagePopped, not on disappearing, so a pushed data-form page still updates this
            // list in the background.
            MessagingCenter.Subscribe<BroadcastSource, DocumentStatusChangedEventArgs>(this, "DocumentStatusChanged",
                async (source, args) =>
                {
                    await UpdateDocumentStatusAsync(args);
                });

            MessagingCenter.Subscribe<BroadcastSource, DiagnosticsUploadedEventArgs>(this, "DiagnosticsUploaded", (sender, args) =>
            {
                UpdateDiagnosticsButtonAsync(args);
            });

            // Progress events for any document arrive here; UpdatePicturesProgress ignores IDs
            // that are not in this vehicle's list.
            MessagingCenter.Subscribe<BroadcastSource, UploadingPicturesEventArgs>(this, "UploadingPicturesProgress", (sender, args) =>
                    {
                        UpdatePicturesProgress(args);
                    });

            // Re-reads the tracking flags after background deactivation. UpdateTrackingButton
            // filters by vehicle ID, so events for other vehicles do nothing.
            MessagingCenter.Subscribe<BroadcastSource, VehicleEventArgs>(this, "VehicleDeactivatedOnError",
                async (source, args) =>
                {
                    await UpdateTrackingButton(args);
                });

            MessagingCenter.Subscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, "PushedNotificationsReceived",
                async (source, args) =>
                {
                    // Replacing Vehicle raises IsActivateTrackingVisible through the setter.
                    // Documents is not reassigned here, so the document list keeps its current
                    // objects.
                    Vehicle = await new VehicleDownloadHelper().GetUpdatedVehicle(Vehicle);
                });

            // Remove starts visible. LoadAsync and UpdateDocumentStatusAsync hide it once any
            // document has entered submission.
            IsRemoveVisible = true;
            // The checker is resolved from its own scope here and then attached or detached as the
            // page appears and disappears.
            _passwordExpirationChecker = ContextFactory.GetService<PasswordExpirationChecker>(App.CreateScope());

            IsOnSiteInspection = Vehicle.JobProfile == JobProfileType.OnSiteInspection;
        }

        #endregion

        /// <summary>
        /// VehicleCompleted is subscribed only while the page is visible, and OnDisappearing
        /// removes it, so repeated appearances do not stack handlers.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();

            _passwordExpirationChecker.Subscribe(this, Navigation);

            MessagingCenter.Subscribe<BroadcastSource, VehicleRemovedEventArgs>(this, "VehicleCompleted", async (source, args) =>
            {
                // Completion of another vehicle is ignored. Only this vehicle's completion pops
                // the stack back to the root page.
                if (args.VehicleId == Vehicle?.Id)
                {
                    await Navigation.PopToRootAsync();
                }
            });
            // Re-checked on each appearance because a form edited on a pushed page may have moved
            // a delivery document past Submitted.
            IsMapIconVisible = CheckIfMapIconShouldBeVisible();
        }

        /// <summary>
        /// Mirrors OnAppearing. The message key and type arguments must match the Subscribe call
        /// exactly, or the handler stays registered.
        /// </summary>
        public override void OnDisappearing()
        {
            base.OnDisappearing();

            _passwordExpirationChecker.Unsubscribe(this);

            MessagingCenter.Unsubscribe<BroadcastSource, VehicleRemovedEventArgs>(this, "VehicleCompleted");
        }

        /// <summary>
        /// Removes the five constructor subscriptions once the page leaves the stack for good, so
        /// the view model stops reacting to broadcasts after it is closed.
        /// </summary>
        protected override void OnPagePopped()
        {
            MessagingCenter.Unsubscribe<BroadcastSource, DocumentStatusChangedEventArgs>(this, "DocumentStatusChanged");
            MessagingCenter.Unsubscribe<BroadcastSource, DiagnosticsUploadedEventArgs>(this, "DiagnosticsUploaded");
            MessagingCenter.Unsubscribe<BroadcastSource, UploadingPicturesEventArgs>(this, "UploadingPicturesProgress");
            MessagingCenter.Unsubscribe<BroadcastSource, VehicleEventArgs>(this, "VehicleDeactivatedOnError");
            MessagingCenter.Unsubscribe<BroadcastSource, PushNotificationHandledEventArgs>(this, "PushedNotificationsReceived");

            base.OnPagePopped();
        }

        /// <summary>
        /// Lets every document description refresh its own diagnostics button. The event does not
        /// say which document it concerns, so all of them are asked.
        /// </summary>
        private void UpdateDiagnosticsButtonAsync(DiagnosticsUploadedEventArgs args)
        {
            foreach (var docDescription in Documents)
            {
                docDescription.UpdateDiagnosticsButton();
            }
        }

        /// <summary>
        /// Applies a broadcast status change to the matching document, then recomputes Submit,
        /// Remove, document order and map icon from the whole list. The recomputation runs even
        /// when the document ID is not in this list.
        /// </summary>
        private async Task UpdateDocumentStatusAsync(DocumentStatusChangedEventArgs args)
        {
            // Documents may be null here; the null-conditional lookup then yields no description
            // and only the flag updates run.
            var description = Documents?.FirstOrDefault(d => d.Id == args.DocumentId);
            if (description != null)
            {
                var statusTranslation = new SubmitDocumentStatusTranslation();
                var newStatus = statusTranslation.GetTranslation(args.NewStatus);

                description.Status = args.NewStatus;
                description.StatusText = newStatus;
                description.FailedAt = args.FailedAt;
            }

            // Relies on the enum order: statuses below Stopped are before submission. Example: a
            // mandatory document reaching Filled can make CanSendDocumentsAsync return true and
            // enable Submit.
            if (_isSubmitVisible && args.NewStatus < SubmitDocumentStatus.Stopped)
            {
                using var scope = App.CreateScope();
                DataContext context = ContextFactory.GetDataContext(scope);
                IsSubmitEnabled = await CanSendDocumentsAsync(context);
            }

            // Stopped, Sent and CollectionFormCreated mean submission has begun or finished.
            // Remove stays hidden from then on. Any other status shows it again only when no
            // document in the list is in one of those states.
            if (args.NewStatus == SubmitDocumentStatus.Stopped || args.NewStatus == SubmitDocumentStatus.Sent || args.NewStatus == SubmitDocumentStatus.CollectionFormCreated)
            {
                // Once submission has started, Submit is disabled even if it was enabled just
                // above.
                if (_isSubmitVisible)
                {
                    IsSubmitEnabled = false;
                }

                IsRemoveVisible = false;
            }
            else
            {
                // For a non-submission status, Remove returns only if no document in the list is
                // Stopped, Sent or CollectionFormCreated. A null list counts as none, so Remove
                // shows.
                IsRemoveVisible = !(Documents?.Any(d => d.Status == SubmitDocumentStatus.Stopped || d.Status == SubmitDocumentStatus.Sent || d.Status == SubmitDocumentStatus.CollectionFormCreated) ?? false);
            }

            if (Vehicle?.SendJobActive ?? false)
            {
                // Document order is refreshed only while the send job is active.
                FormsHelper.UpdateOrderedDocuments(Documents);
            }
            // Re-evaluated here because a status change can move a delivery document past Sending.
            IsMapIconVisible = CheckIfMapIconShouldBeVisible();
        }

        private void UpdatePicturesProgress(UploadingPicturesEventArgs args)
        {
            var description = Documents?.FirstOrDefault(d => d.Id == args.DocumentId);
            if (description != null)
            {
                // Shows the upload count as text, for example picture 3 of 10 gives "3 of 10".
                description.UploadingPicturesProgress = $"{args.CurrentPictureNumber} of {args.TotalPicturesNumber}";
            }
        }

        #region Properties

        public ICommand PhoneClickedCommand { get; set; }

        private VehicleDetails _vehicle;
        /// <summary>
        /// IsActivateTrackingVisible reads Vehicle, so replacing the vehicle also raises that
        /// property.
        /// </summary>
        public VehicleDetails Vehicle
        {
            get => _vehicle;
            set
            {
                SetProperty(ref _vehicle, value, () =>
                {
                    OnPropertyChanged(nameof(IsActivateTrackingVisible));
                });
            }
        }

        /// <summary>
        /// Holds the list reference only. Status changes on items inside it raise no change for
        /// Documents itself.
        /// </summary>
        private List<DocumentDescription> _documents;
        public List<DocumentDescription> Documents
        {
            get => _documents;
            set
            {
                SetProperty(ref _documents, value, null);
            }
        }

        private bool _isSubmitEnabled;
        public bool IsSubmitEnabled
        {
            get => _isSubmitEnabled;
            set
            {
                // Raises ActionButtonsVisible along with its own change.
                SetProperty(ref _isSubmitEnabled, value, () =>
                {
                    OnPropertyChanged(nameof(ActionButtonsVisible));
                });
            }
        }

        private bool _isRemoveVisible;
        public bool IsRemoveVisible
        {
            get => _isRemoveVisible;
            set
            {
                // ActionButtonsVisible reads this flag, so both are raised together.
                SetProperty(ref _isRemoveVisible, value, () =>
                {
                    OnPropertyChanged(nameof(ActionButtonsVisible));
                });
            }
        }

        private bool _isSubmitVisible;
        public bool IsSubmitVisible
        {
            get => _isSubmitVisible;
            set => SetProperty(ref _isSubmitVisible, value, null);
        }

        /// <summary>
        /// The action bar is shown when at least one of Remove, Submit or Activate tracking is
        /// visible.
        /// </summary>
        public bool ActionButtonsVisible => IsRemoveVisible || IsSubmitVisible || IsActivateTrackingVisible;

        /// <summary>
        /// Needs location tracking on the vehicle. It then shows while the send job is inactive, or
        /// when the server has deactivated tracking. Example: tracking on, send job active, not
        /// deactivated gives hidden. A null Vehicle short-circuits to false before SendJobActive is
        /// read.
        /// </summary>
        public bool IsActivateTrackingVisible => (Vehicle?.LocationTracking ?? false) && (!Vehicle.SendJobActive || IsTrackingDeactivatedOnServer);

        /// <summary>
        /// Starts enabled; UpdateTrackingButton disables it when the vehicle already has a live
        /// active-vehicle record.
        /// </summary>
        private bool _isActivateTrackingEnabled = true;
        public bool IsActivateTrackingEnabled
        {
            get => _isActivateTrackingEnabled;
            set => SetProperty(ref _isActivateTrackingEnabled, value, null);
        }
        /// <summary>
        /// Set from broken, non-removed active-vehicle rows. It feeds IsActivateTrackingVisible, so
        /// a server deactivation can show the button again during an active send job.
        /// </summary>
        private bool _isTrackingDeactivatedOnServer;
        public bool IsTrackingDeactivatedOnServer
        {
            get => _isTrackingDeactivatedOnServer;
            set => SetProperty(ref _isTrackingDeactivatedOnServer, value, () => OnPropertyChanged(nameof(IsActivateTrackingVisible)));
        }

        private bool _isMapIconVisible;
        private readonly PasswordExpirationChecker _passwordExpirationChecker;
        private Action displayCallErrorAction;

        public bool IsMapIconVisible
        {
            get => _isMapIconVisible;
            set => SetProperty(ref _isMapIconVisible, value, null);
        }

        public bool IsLeaselinkJob { get; set; } = false;

        public bool IsJobProviderJob { get; set; } = false;

        private bool _isOnSiteInspection;
        public bool IsOnSiteInspection
        {
            get => _isOnSiteInspection;
            set => SetProperty(ref _isOnSiteInspection, value, null);
        }
        #endregion


        /// <summary>
        /// Each tap creates a scope that lives as long as the pushed form page. It is disposed in
        /// PagePoppedAction rather than by a using block, because EditingContext keeps working with
        /// it while the form is open.
        /// </summary>
        public ICommand DocumentTapped
        {
            get
            {
                return new Command(AsyncCommand<object>(async e =>
                {
                    if (e is DocumentDescription document)
                    {
                        var scope = App.CreateScope();
                        var editingContext = new EditingContext(document, scope);
                        // Initialize finishes before the page is built, so the form opens with its
                        // data loaded.
                        await editingContext.Initialize();
                        var page = new DataFormPage(Vehicle, editingContext)
                        {
                            PagePoppedAction = () =>
                            {
                                scope.Dispose();
                            }
                        };
                        // Navigation is handed to the editing context before the push, so the form
                        // can navigate from its first appearance.
                        editingContext.Navigation = Navigation;
                        await Navigation.PushAsync(page);
                    }
                }), CanExecuteCommandWithParameter);
            }
        }

        public ICommand NoteTappedCommand
        {
            get
            {
                return new Command(AsyncCommand<object>(async e =>
                   {
                       var title = string.Empty;
                       var text = string.Empty;
                       // The command parameter is matched against NoteType values. Any other value
                       // leaves the title and text empty, and an empty popup is still shown.
                       switch (e)
                       {
                           case NoteType.Notes:
                               title = TextResources.notes;
                               text = Vehicle.Notes;
                               break;
                           case NoteType.SpecialNotes:
                               title = TextResources.special_notes;
                               text = Vehicle.SpecialNotes;
                               break;
                           case NoteType.JobProviderNotes:
                               title = TextResources.job_provider_notes;
                               text = Vehicle.ImportedJobNotes;
                               break;
                       }
                       var page = new MessagePopupPage(
                           title,
                           TextResources.btn_close,
                           text);
                       await PopupNavigation.Instance.PushAsync(page);
                   }), CanExecuteCommandWithParameter);
            }
        }

        public ICommand PhoneNumberTapped
        {
            get
            {
                return new Command(AsyncCommand<object>(async e =>
                  {
                      try
                      {
                          // A parameter that is not a string becomes null and is passed to the
                          // dialer as it is.
                          var phoneNumber = e as string;
                          var phoneDialer = CrossMessaging.Current.PhoneDialer;
                          // When the device cannot place calls, the screen-supplied error action
                          // runs instead.
                          if (phoneDialer.CanMakePhoneCall)
                          {
                              phoneDialer.MakePhoneCall(phoneNumber);
                          }
                          else
                          {
                              displayCallErrorAction.Invoke();
                          }
                      }
                      catch (ArgumentNullException ex)
                      {
                          await EventManager.LogException(ex);
                      }
                      catch (Exception ex)
                      {
                          // Other error has occurred.
                          await EventManager.LogException(ex);
                      }
                  }), CanExecuteCommandWithParameter);
            }
        }

        public ICommand SubmitCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    await ConfirmAndSubmitDocuments();
                }), CanExecuteCommand);
            }
        }

        public ICommand RemoveCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    await ConfirmAndRemoveVehicle();
                }), CanExecuteCommand);
            }
        }

        public ICommand RetrySubmissionCommand
        {
            get
            {
                // Resets one failed document so it will be sent again, then queues a fresh
                // submission task for it.
                return new Command(AsyncCommand<object>(async e =>
                {
                    if (e is DocumentDescription document)
                    {
                        using (var scope = App.CreateScope())
                        {
                            var entityCache = ContextFactory.GetService<EntityCache>(scope);
                            // Inside the encrypted document update, the attempt counter goes back
                            // to zero and the status to Stopped. The broadcast comes back to this
                            // view model through UpdateDocumentStatusAsync, which hides Remove and
                            // disables Submit.
                            await entityCache.ModifyEncryptedDocument(document.Id, doc =>
                            {
                                doc.SendingAttempt = 0;
                                doc.SubmitStatus = SubmitDocumentStatus.Stopped;
                                MessagingCenterHelper.Send(App.BroadcastSource, "DocumentStatusChanged", new DocumentStatusChangedEventArgs
                                {
                                    DocumentId = doc.Id,
                                    NewStatus = doc.SubmitStatus,
                                    FailedAt = doc.FailedAt
                                });
                                return true;
                            });
                        }

                        // The task is queued after the scope is disposed, so it works with the
                        // saved status rather than this scope.
                        var submitTask = new SendSubmissionTask(document.Id);
                        TaskManager.Instance.Add(submitTask);
                    }
                }), CanExecuteCommandWithParameter);
            }
        }

        public ICommand SendDiagnosticsCommand
        {
            get
            {
                return new Command(AsyncCommand<object>(async e =>
                {
                    // The popup does the upload; a finished upload comes back through the
                    // DiagnosticsUploaded broadcast.
                    await PopupNavigation.Instance.PushAsync(new DiagnosticsUploadPopupPage());
                }), CanExecuteCommandWithParameter);
            }
        }

        public ICommand ActivateCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    var confirmationPopupPage = new ConfirmationPopupPage(
                        TextResources.confirm,
                        TextResources.jobActivationWarning,
                        true)
                    {
                        ConfirmButtonText = TextResources.yes,
                        CancelButtonText = TextResources.no
                    };

                    // Activation needs two things: the user confirms, and geolocation is enabled
                    // or gets enabled. If either fails, nothing changes.
                    await confirmationPopupPage.ShowPopup(this, async (ConfirmationViewModel pSender, ConfirmationResult confirmationResult) =>
                    {
                        if (confirmationResult.Confirmed)
                        {
                            var locationEnabled = await GeolocationManager.Current.EnsureGeolocationEnabled();
                            if (locationEnabled)
                                await ActivateVehicle();
                        }
                    });
                }), CanExecuteCommand);
            }
        }

        public ICommand LaunchNavigationAppCommand
        {
            get
            {
                // Builds a directions request for the device launcher. The collection address
                // becomes a waypoint only when the query below finds a qualifying collection-form
                // document.
                return new Command(AsyncCommand(async () =>
                {
                    using (var scope = App.CreateScope())
                    {
                        var entityCache = ContextFactory.GetService<EntityCache>(scope);

                        // Once a collection-form document is past Submitted, or its submit status is
                        // past Sending, the collection leg is still routed as a waypoint.
                        // Otherwise only the delivery address is used as the destination.
                        var hasCollectionForm = await entityCache.Context.Documents.Join(entityCache.Context.Forms, document => document.FormId, form => form.Id, (document, form) => new { Document = document, Form = form })
                            .Where(res => res.Document.VehicleId == Vehicle.Id
                                && (res.Document.Status > DocumentStatus.Submitted || res.Document.SubmitStatus > SubmitDocumentStatus.Sending) && res.Form.TypeName == FormType.Collection
                            ).AnyAsync();
                        // Registers the current user for this vehicle before the cached vehicle is
                        // read.
                        entityCache.AddVehicleUserGuid(Vehicle.Id, App.CurrentIdentity.Guid);
                        var vehicle = await entityCache.GetVehicle(Vehicle.Id);
                        if (hasCollectionForm)
                        {
                            // Address parts are joined with ", ", nulls are skipped and the result
                            // is URL-encoded. Example: parts A, null, C give "A, C" before
                            // encoding.
                            var waypoint = WebUtility.UrlEncode(string.Join(", ", new List<string>() { vehicle.CollectionAddress, vehicle.CollectionTown, vehicle.CollectionPostcode  }.Where(item => item != null)));
                            var destination = WebUtility.UrlEncode(string.Join(", ", new List<string>() { vehicle.DeliveryDriverAddressLine1, vehicle.DeliveryDriverTown, vehicle.DeliveryDriverPostCode }.Where(item => item != null)));
                            await Launcher.OpenAsync($"https://www.google.com/maps/dir/?api=1&destination={destination}&waypoints={waypoint}");
                            // The early return keeps the single-destination request below from
                            // also opening.
                            return;
                        }

                        var singleDestination = WebUtility.UrlEncode(string.Join(", ", new List<string>() { vehicle.DeliveryDriverAddressLine1, vehicle.DeliveryDriverTown, vehicle.DeliveryDriverPostCode }.Where(item => item != null)));
                        await Launcher.OpenAsync($"https://www.google.com/maps/dir/?api=1&destination={singleDestination}");
                    }
                }));
            }
        }

        /// <summary>
        /// The map icon hides once any delivery-form document for this vehicle is past Submitted, or its
        /// submit status is past Sending. This runs a synchronous database query on the calling
        /// thread.
        /// </summary>
        private bool CheckIfMapIconShouldBeVisible()
        {
            using (var scope = App.CreateScope())
            {
                // The join and Any run as one database query that looks for a delivery-form
                // document past the threshold.
                var context = ContextFactory.GetDataContext(scope)
                    .Documents.Join(ContextFactory.GetDataContext(scope).Forms, document => document.FormId, form => form.Id, (document, form) => new { Document = document, Form = form })
                    .Any(res => res.Document.VehicleId == Vehicle.Id 
                        && (res.Document.Status > DocumentStatus.Submitted || res.Document.SubmitStatus > SubmitDocumentStatus.Sending) && res.Form.TypeName == FormType.Delivery
                        );
                // Any delivery document past Submitted, or past Sending in submit status, hides
                // the icon.
                return !context;
            }
        }

        /// <summary>
        /// Disables the Activate button only after the helper call returns. If the helper throws,
        /// the button stays enabled.
        /// </summary>
        private async Task ActivateVehicle()
        {
            using (var scope = App.CreateScope())
            {
                var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                await vehicleHelper.ActivateVehicle(_vehicle.Id);
            }

            IsActivateTrackingEnabled = false;
        }

        /// <summary>
        /// Ignores events for other vehicles and opens a short-lived scope for the query.
        /// </summary>
        private async Task UpdateTrackingButton(VehicleEventArgs args)
        {
            if (args.VehicleId == Vehicle?.Id)
            {
                using var scope = App.CreateScope();
                DataContext context = ContextFactory.GetDataContext(scope);
                await UpdateTrackingButton(context);
            }
        }

        /// <summary>
        /// Reads both tracking flags from the active-vehicle table. Example: a row that is paused
        /// or completed still leaves Activate enabled, while a live row disables it.
        /// </summary>
        private async Task UpdateTrackingButton(DataContext context)
        {
            var activeVehicle = context.ActiveVehicles.Where(av => av.VehicleId == _vehicle.Id && !av.Removed && !av.Completed && !av.Paused);
            IsActivateTrackingEnabled = !await activeVehicle.AnyAsync();

            // A broken row that is not removed marks tracking as deactivated on the server,
            // whatever its paused or completed state.
            var activeVehicleBroken = context.ActiveVehicles.Where(av => av.VehicleId == _vehicle.Id && !av.Removed && av.IsBroken);
            IsTrackingDeactivatedOnServer = await activeVehicleBroken.AnyAsync();
        }

        /// <summary>
        /// Sets the initial button state. The profile decides whether Submit exists,
        /// CanSendDocumentsAsync decides whether it starts enabled, and the document loop can then
        /// hide Remove or disable Submit.
        /// </summary>
        public override async Task LoadAsync()
        {
            using (var scope = App.CreateScope())
            {
                DataContext context = ContextFactory.GetDataContext(scope);
                // ProfileId is read with .Value, so the vehicle must have a profile assigned
                // before this runs.
                var profile = await context.Profiles.Where(p => p.Id == Vehicle.ProfileId.Value).FirstOrDefaultAsync();
                // Profiles that upload immediately have no Submit button at all.
                IsSubmitVisible = !profile.ImmediatelyUpload;
                if (IsSubmitVisible)
                {
                    IsSubmitEnabled = await CanSendDocumentsAsync(context);
                }

                await UpdateTrackingButton(context);

                foreach (var docDescription in Documents)
                {
                    // Any document already in submission hides Remove. Nothing here turns it back
                    // on.
                    if (docDescription.Status == SubmitDocumentStatus.Stopped || docDescription.Status == SubmitDocumentStatus.Sent || docDescription.Status == SubmitDocumentStatus.CollectionFormCreated)
                    {
                        IsRemoveVisible = false;
                    }

                    // Runs after CanSendDocumentsAsync, so any document past Filled overrides an
                    // earlier enable.
                    if (IsSubmitVisible && docDescription.Status > SubmitDocumentStatus.Filled)
                        IsSubmitEnabled = false;
                }
            }
        }

        /// <summary>
        /// Returns false if the vehicle's group is already finished, or if any mandatory document
        /// is below Filled. Otherwise it returns true only when at least one document is at or
        /// above Filled. Example: a mandatory document Filled and an optional one empty give true,
        /// and an empty list gives false.
        /// </summary>
        private async Task<bool> CanSendDocumentsAsync(DataContext context)
        {
            var group = await context.DocumentGroups.Where(g => g.VehicleId == Vehicle.Id).FirstOrDefaultAsync();
            if (group != null && group.IsVehicleFinished) // If vehicle was finished previously, submit button shouldn't be visible and cannot submit.
            {
                return false;
            }

            var hasFilledDocument = false;
            foreach (var document in Documents)
            {
                if (document.Status < SubmitDocumentStatus.Filled)
                {
                    if (document.IsMandatory)
                    {
                        return false;
                    }
                }
                else
                {
                    hasFilledDocument = true;
                }
            }

            return hasFilledDocument;
        }

        /// <summary>
        /// After confirmation, the vehicle is closed inside a transaction and removal is reported
        /// under BaseUniqueId, or UniqueId when that is null. PushedJobRemoved is then sent and the
        /// view closed. Any failure is logged, an error popup is shown and the page stays open.
        /// </summary>
        private async Task ConfirmAndRemoveVehicle()
        {
            var confirmationPopupPage = new ConfirmationPopupPage(
                    TextResources.v4_remove_job,
                    TextResources.delivery_remove_confirmation,
                    false)
            {
                ConfirmButtonText = TextResources.yes,
                CancelButtonText = TextResources.no
            };

            await confirmationPopupPage.ShowPopup(this, async (ConfirmationViewModel pSender, ConfirmationResult confirmationResult) =>
            {
                if (confirmationResult.Confirmed)
                {
                    try
                    {
                        using (var scope = App.CreateScope())
                        {
                            var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);

                            await ContextFactory.GetDataContext(scope).CallInTransaction(vehicleHelper.TryCloseVehicle(Vehicle.Id, true));
                            await vehicleHelper.NotifyVehicleRemoved(Vehicle.BaseUniqueId ?? Vehicle.UniqueId);
                        }

                        MessagingCenter.Send(this, "PushedJobRemoved", new VehicleRemovedEventArgs());
                        await CloseView();
                    }
                    catch (Exception ex)
                    {
                        await EventManager.LogException(ex);

                        var errorPopupPage = new ConfirmationPopupPage(
                            TextResources.error,
                            TextResources.error_remove_vehicle,
                            false)
                        {
                            ConfirmButtonText = TextResources.ok_upper,
                            IsCancelButtonVisible = false
                        };
                        await PopupNavigation.Instance.PushAsync(errorPopupPage);
                    }
                }
            });
        }

        /// <summary>
        /// Mandatory incomplete documents cannot reach this point, because CanSendDocumentsAsync
        /// keeps Submit disabled. The message lists only optional documents that are still
        /// incomplete.
        /// </summary>
        private async Task ConfirmAndSubmitDocuments()
        {
            var incompleteDocs = GetIncompleteNotMandatoryDocuments();
            var incompleteDocsNumber = incompleteDocs.Count;

            var confirmationMessage = string.Empty;
            if (incompleteDocsNumber > 0)
            {
                if (incompleteDocsNumber == 1)
                {
                    // The message is chosen by count: one names the title, two or three give a
                    // numbered list, more than three give just the count, and zero uses the
                    // generic text.
                    confirmationMessage = string.Format(TextResources.confirm_single_incomplete_document, incompleteDocs[0]);
                }
                else if (incompleteDocsNumber > 3)
                {
                    confirmationMessage = string.Format(TextResources.confirm_many_incomplete_documents, incompleteDocsNumber);
                }
                else
                {
                    // For the titles A and B this builds "<br/>1. A.<br/>2. B.<br/>", which goes
                    // into the few-documents message.
                    var sb = new StringBuilder(incompleteDocsNumber);
                    sb.Append("<br/>");
                    for (var i = 0; i < incompleteDocsNumber; i++)
                    {
                        var docTitle = incompleteDocs[i];
                        sb.Append(i + 1);
                        sb.Append(". ");
                        sb.Append(docTitle);
                        sb.Append(".");
                        sb.Append("<br/>");
                    }

                    confirmationMessage = string.Format(TextResources.confirm_few_incomplete_documents, sb);
                }
            }
            else
            {
                confirmationMessage = TextResources.submit_all_documents;
            }

            var confirmationPopupPage = new ConfirmationPopupPage(
                    TextResources.confirmation,
                    confirmationMessage,
                    true)
            {
                ConfirmButtonText = TextResources.yes,
                CancelButtonText = TextResources.no
            };

            await confirmationPopupPage.ShowPopup(this, async (ConfirmationViewModel pSender, ConfirmationResult confirmationResult) =>
            {
                if (confirmationResult.Confirmed)
                {
                    await SubmitDocuments();
                }
            });
        }

        /// <summary>
        /// Collects the titles of optional documents below Filled, in list order.
        /// </summary>
        private List<string> GetIncompleteNotMandatoryDocuments()
        {
            var incompleteNotMandatoryDocs = new List<string>();

            foreach (var doc in Documents)
            {
                if (!doc.IsMandatory)
                {
                    if (doc.Status < SubmitDocumentStatus.Filled)
                    {
                        incompleteNotMandatoryDocs.Add(doc.Title);
                    }
                }
            }

            return incompleteNotMandatoryDocs;
        }

        /// <summary>
        /// Marks the vehicle's document group finished, moves every Filled or Sending document to
        /// Stopped and queues one submission task each. All of this runs inside one database
        /// transaction.
        /// </summary>
        private async Task SubmitDocuments()
        {
            using var scope = App.CreateScope();

            DataContext context = ContextFactory.GetDataContext(scope);

            DocumentGroup group = null;
            // A failed group lookup is logged and treated as no group, so a new group is created
            // below.
            try
            {
                group = await context.DocumentGroups.Where(dg => dg.VehicleId == Vehicle.Id).FirstOrDefaultAsync();
            }
            catch(Exception e)
            {
                await EventManager.LogException(e);
            }

            await context.CallInTransaction(async () =>
            {
                if (group == null)
                {
                    group = new DocumentGroup
                    {
                        VehicleId = Vehicle.Id,
                        IsVehicleFinished = true,
                        UserGuid = App.CurrentIdentity.Guid
                    };
                    context.Add(group);
                }
                else
                {
                    group.IsVehicleFinished = true;
                }
                // The group is saved as finished even when no document qualifies, so
                // CanSendDocumentsAsync returns false afterwards.
                await context.SaveChangesAsync();

                var documentsToSubmit = new List<DocumentDescription>();
                var documentGuidsToSubmit = new List<Guid>();
                var entityCache = ContextFactory.GetService<EntityCache>(scope);
                foreach (var documentDescription in Documents)
                {
                    // Both Sending and Filled documents are restarted, but only Filled ones add
                    // their GUIDs to the group's list.
                    if (documentDescription.Status == SubmitDocumentStatus.Sending || documentDescription.Status == SubmitDocumentStatus.Filled)
                    {
                        if (documentDescription.Status == SubmitDocumentStatus.Filled)
                        {
                            documentGuidsToSubmit.Add(documentDescription.Guid);
                        }
                        await entityCache.SetDocumentSubmitStatus(documentDescription.Id, SubmitDocumentStatus.Stopped);
                        documentsToSubmit.Add(documentDescription);
                    }
                }

                if (documentsToSubmit.IsNotEmpty())
                {
                    // Replaces the group's GUID list with this submission's Filled documents and
                    // clears IsSubmitted for the new round.
                    group.DocumentGuids = documentGuidsToSubmit.ToArray();
                    group.IsSubmitted = false;
                    var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                    // The job is set inactive before the per-document tasks are queued.
                    await vehicleHelper.SetJobInactive(Vehicle.Id);
                    foreach (var documentToSubmit in documentsToSubmit)
                    {
                        var submitTask = new SendSubmissionTask(documentToSubmit.Id);
                        TaskManager.Instance.Add(submitTask);
                    }
                }
                // The second save stores the GUIDs and IsSubmitted change made after the first
                // save.
                await context.SaveChangesAsync();
            });
        }

        public ICommand OpenFactoryOptionsCommand
        {
            get
            {
                // The scope is disposed when the command finishes, so the helper's popup cannot
                // rely on it afterwards.
                return new Command(AsyncCommand(async () =>
                 {
                     using var scope = App.CreateScope();
                     var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                     await vehicleHelper.OpenVehicleOptionsPopupFor(Vehicle.Id);
                 }));
            }
        }
    }
}
