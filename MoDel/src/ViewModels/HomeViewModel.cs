/*
 * Builds and maintains the home screen's job list. It merges locally stored vehicles with pushed
 * jobs, filters them by the search text, and splits them into a today group and a future group.
 * UpdateTCards does each rebuild; it runs on load, after search changes, after popups report back,
 * and when MessagingCenter broadcasts that a vehicle was completed or push notifications were
 * handled. Document status broadcasts instead update each vehicle's sending progress in place,
 * without a rebuild. The constructor's subscriptions are removed in OnClosingView, and the
 * connectivity handler is attached in OnAppearing and detached in OnDisappearing, so each pair
 * must stay in step.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using Microsoft.EntityFrameworkCore;
using Plugin.LocalNotification;
using Rg.Plugins.Popup.Services;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Shared.Extensions;
using MoDel.ViewModels.Popup;
using MoDel.Views;
using MoDel.Views.Popup;
using P42.Utils;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;
using Page = Xamarin.Forms.Page;

namespace MoDel.ViewModels
{
    /// <summary>
    /// Home screen state: grouped job cards, the today counter, search, reachability banner and the
    /// commands that open job popups and pages.
    /// </summary>
    public class HomeViewModel : ViewModelBase
    {
        private int _todayJobsNumber;
        private string _searchText;
        private bool _hasAnyJob;
        private bool _pullToRefreshBussy;
        /// <summary>
        /// Starts as an empty collection so bindings never see null before the first UpdateTCards
        /// finishes.
        /// </summary>
        private ObservableCollection<VehicleDetailsList> _vehicles = new ObservableCollection<VehicleDetailsList>();
        /// <summary>
        /// Starts as Reachable so no banner shows until the first reachability check finishes.
        /// </summary>
        private ServiceHelper.ServiceStatus _serviceStatus = ServiceHelper.ServiceStatus.Reachable;

        public HomeViewModel()
        {
            // Starting at true keeps ShowStartTips false, so the start tips do not flash before
            // UpdateTCards has checked the database.
            HasAnyJob = true;
            // The busy flag is raised around the server sync only; this command does not rebuild
            // the list itself.
            RefreshCommand = new Command(AsyncCommand(async () =>
                {
                    UpdateIsBusy(true);
                    await RefreshDataFromServer();
                    UpdateIsBusy(false);
                }),
                CanExecuteCommand);
            // IsPullToRefreshBussy's setter also calls UpdateIsBusy, so the pull spinner and the
            // general busy state change together.
            PullToRefreshCommand = new Command(AsyncCommand(async () =>
                {
                    IsPullToRefreshBussy = true;
                    await RefreshDataFromServer();
                    IsPullToRefreshBussy = false;
                }),
                CanExecuteCommand);
            DownloadAllJobs = new Command(AsyncCommand(async () =>
                {
                    // SelectMany flattens the today and future groups, so not-yet-loaded jobs from
                    // both groups are offered together.
                    var regNumbers = Vehicles
                        .SelectMany(s => s)
                        .Where(s => s.IsNotLoaded)
                        .Select(s => Mapper.Map<PushJobDownloadAllPopupPage.DataModel>(s))
                        .ToList();

                    // With nothing to download, no popup is opened and no subscription is made.
                    if (regNumbers.Count == 0)
                        return;

                    var page = new PushJobDownloadAllPopupPage(regNumbers);
                    await PopupNavigation.Instance.PushAsync(page);
                    // The handler receives the rows the popup reports as downloaded, marks their
                    // push requests imported and then rebuilds the list.
                    MessagingCenterHelper.SubscribeOnce<PushJobDownloadAllViewModel, List<PushJobDownloadAllPopupPage.DataModel>>(
                        this,
                        "AddJobPopupPageClosed",
                        async (pSender, downloaded) =>
                        {
                            await RemoveDownloaded(downloaded.Select(s => s.Guid).ToList());
                            await UpdateTCards();
                        });
                }),
                CanExecuteCommand);

            // These three subscriptions must be removed in OnClosingView with the same type
            // arguments and keys, or they would keep delivering to this instance.
            MessagingCenter.Subscribe<BroadcastSource, VehicleRemovedEventArgs>(
                this,
                MessagingCenterKeys.VehicleCompleted,
                async (source, args) =>
                {
                    await OnVehicleRemoved(args);
                });
            MessagingCenter.Subscribe<BroadcastSource, DocumentStatusChangedEventArgs>(
                this,
                MessagingCenterKeys.DocumentStatusChanged,
                (source, args) =>
                {
                    UpdateDocumentStatus(args);
                });
            MessagingCenter.Subscribe<BroadcastSource, PushNotificationHandledEventArgs>(
                this,
                MessagingCenterKeys.PushedNotificationsReceived,
                async (source, args) => await UpdateTCards());
        }

        /// <summary>
        /// Hands the ids to VehicleHelper, then marks as imported every push request whose
        /// attachment Guid is among the ids. It then broadcasts the ids of the marked requests. For
        /// example, ids {A} with requests for attachments A and B marks only A's request and sends
        /// a list holding its Id.
        /// </summary>
        private async Task RemoveDownloaded(List<Guid> ids)
        {
            using (var scope = App.CreateScope())
            {
                var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                await vehicleHelper.RemoveDownloaded(ids);

                var pushRequestIds = new List<long>();
                var context = ContextFactory.GetDataContext(scope);
                var pushRequests = context.DevicePushRequests;
                // Every DevicePushRequests row is walked, and each matching row is saved as soon
                // as it is marked.
                foreach (var pushRequest in pushRequests)
                {
                    if (!ids.Contains(pushRequest.Attachment.Guid))
                        continue;

                    pushRequest.IsImported = true;
                    context.Update(pushRequest);
                    await context.SaveChangesAsync();
                    pushRequestIds.Add(pushRequest.Id);
                }
                // The broadcast goes out even when no request matched, carrying an empty list.
                MessagingCenter.Send(new BroadcastSource(), MessagingCenterKeys.PushedJobDownloaded, pushRequestIds);
            }
        }

        private async Task RefreshDataFromServer()
        {
            // Only these three request names are synced, with the AfterLogin notification state.
            await App.SyncUserPushRequests(new[] { "push_job", "push_job_update", "remove_job" }, PushNotificationState.AfterLogin);
        }

        private async Task OnVehicleRemoved(VehicleRemovedEventArgs args)
        {
            await UpdateTCards();
        }

        /// <summary>
        /// Only the constructor's subscriptions are removed here; the SubscribeOnce handlers set by
        /// commands are not touched.
        /// </summary>
        protected override Task OnClosingView()
        {
            MessagingCenter.Unsubscribe<BroadcastSource, DocumentStatusChangedEventArgs>(
                this,
                MessagingCenterKeys.DocumentStatusChanged);
            MessagingCenter.Unsubscribe<BroadcastSource, VehicleRemovedEventArgs>(
                this,
                MessagingCenterKeys.VehicleCompleted);
            MessagingCenter.Unsubscribe<BroadcastSource, PushNotificationHandledEventArgs>(
                this,
                MessagingCenterKeys.PushedNotificationsReceived);
            return base.OnClosingView();
        }

        /// <summary>
        /// UserName has no backing field and reads App.CurrentIdentity each time, so raising its
        /// change here makes the view read it again on every appearance.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            Connectivity.ConnectivityChanged += OnConnectivityChanged;
            // The check starts off the calling thread, and CheckInternetConnection moves the work
            // to the main thread, where ServiceStatus is assigned and its change notifications are
            // raised.
            Task.Run(() => CheckInternetConnection());
            OnPropertyChanged(nameof(UserName));
        }

        public override void OnDisappearing()
        {
            base.OnDisappearing();
            Connectivity.ConnectivityChanged -= OnConnectivityChanged;
        }

        private void CheckInternetConnection()
        {
            App.BeginInvokeOnMainThread(async () =>
            {
                // Assigning ServiceStatus also raises NoInternetMessage and NoInternetAvailable
                // through the setter's callback.
                ServiceStatus = await ServiceHelper.CheckServiceReachable();
            });
        }

        private void OnConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            CheckInternetConnection();
        }

        public string UserName => App.CurrentIdentity.FullName;
        public int TodayJobsNumber
        {
            get => _todayJobsNumber;
            set => SetProperty(ref _todayJobsNumber, value);
        }
        public bool HasAnyJob
        {
            get => _hasAnyJob;
            set
            {
                // ShowStartTips is computed from HasAnyJob, so its change must be raised here for
                // the view to update.
                SetProperty(ref _hasAnyJob, value, () =>
                {
                    OnPropertyChanged(nameof(ShowStartTips));
                });
            }
        }
        public Command RefreshCommand { get; set; }
        public Command PullToRefreshCommand { get; set; }
        public bool IsPullToRefreshBussy
        {
            get => _pullToRefreshBussy;
            set
            {
                SetProperty(ref _pullToRefreshBussy, value, () =>
                {
                    // The callback reads the field only after SetProperty has stored the new
                    // value, so UpdateIsBusy gets the current state.
                    UpdateIsBusy(_pullToRefreshBussy);
                });
            }
        }

        public bool ShowStartTips => !HasAnyJob;

        public ObservableCollection<VehicleDetailsList> Vehicles
        {
            get => _vehicles;
            set => SetProperty(ref _vehicles, value);
        }

        /// <summary>
        /// Any status other than Reachable counts, including a reachable network with an
        /// unreachable service.
        /// </summary>
        public bool NoInternetAvailable => _serviceStatus != ServiceHelper.ServiceStatus.Reachable;

        public string NoInternetMessage
        {
            get
            {
                // NoNetwork gets the connection message and Reachable gets an empty string; every
                // other status falls to the service-unreachable text.
                switch (_serviceStatus)
                {
                    case ServiceHelper.ServiceStatus.NoNetwork:
                        return TextResources.check_internet_connection;
                    case ServiceHelper.ServiceStatus.Reachable:
                        return "";
                    default:
                        return TextResources.v4_service_unreachable;
                }
            }
        }

        public ServiceHelper.ServiceStatus ServiceStatus
        {
            get => _serviceStatus;
            set => SetProperty(ref _serviceStatus, value, () =>
            {
                OnPropertyChanged(nameof(NoInternetMessage));
                OnPropertyChanged(nameof(NoInternetAvailable));
            });
        }

        public string SearchText
        {
            get => _searchText;
            set
            {
                // IsClearButtonVisible depends on SearchText, so its change is raised with every
                // text change.
                SetProperty(ref _searchText, value, () =>
                {
                    OnPropertyChanged(nameof(IsClearButtonVisible));
                });
            }
        }

        /// <summary>
        /// Each read of this property creates a new Command. The analytics event is sent whenever
        /// the text is exactly one character long. Each call then waits 300 ms and rebuilds using
        /// whatever SearchText holds at that moment.
        /// </summary>
        public ICommand SearchTextChangedCommand => new Command(async () =>
        {
            if (SearchText.Length == 1)
                new AnalyticsHelper().SendEvent("home_search_used");

            await Task.Delay(300);
            await UpdateTCards();
        });

        public ICommand ClearSearchCommand => new Command(AsyncCommand(async () =>
        {
            // Setting an empty string also hides the clear button through the SearchText setter.
            SearchText = "";
            await UpdateTCards();
        }), CanExecuteCommand);

        public bool IsClearButtonVisible => !string.IsNullOrEmpty(SearchText);

        /// <summary>
        /// The handler rebuilds the list whenever the popup reports closing, whatever bool it
        /// sends. Here the subscription is made before the popup is pushed.
        /// </summary>
        public ICommand AddJobCommand => new Command(AsyncCommand(async () =>
        {
            var page = new AddJobPopupPage("ProfileLoadingProgress", "ProgressCancelled");
            MessagingCenterHelper.SubscribeOnce<AddJobViewModel, bool>(
                this,
                "AddJobPopupPageClosed",
                async (pSender, result) =>
                {
                    await UpdateTCards();
                });
            await PopupNavigation.Instance.PushAsync(page);
        }),
        CanExecuteCommand);

        public ICommand DownloadAllJobs { get; set; }

        /// <summary>
        /// Walks every vehicle in every group and sets the new status on the description with the
        /// matching id. It then recalculates progress for every vehicle that has descriptions, not
        /// just the one holding the changed document.
        /// </summary>
        private void UpdateDocumentStatus(DocumentStatusChangedEventArgs args)
        {
            foreach (var dayGroup in Vehicles)
            {
                foreach (var vehicle in dayGroup)
                {
                    if (vehicle.DocumentDescriptions.IsNullOrEmpty())
                    {
                        continue;
                    }
                    var desc = vehicle.DocumentDescriptions.FirstOrDefault(d => d.Id == args.DocumentId);
                    if (desc != null)
                    {
                        desc.Status = args.NewStatus;
                    }
                    UpdateSendingProgress(vehicle);
                }
            }
        }

        /// <summary>
        /// Averages the stage percentages of the descriptions that show progress. For example,
        /// Uploaded (80) and Submitted (100) give 180 / 2 = 90, so Progress is 0.9 and the text is
        /// "90%". If any counted description is in error, the bar shows 0 and "!" instead. With
        /// none counted, the bar is hidden.
        /// </summary>
        private void UpdateSendingProgress(VehicleDetailsBase vehicle)
        {
            var hasError = false;
            var totalProgress = 0f;
            var counter = 0;
            foreach (var desc in vehicle.DocumentDescriptions)
            {
                if (desc.IsProgressVisible)
                {
                    var progress = GetSendingProgress(desc);
                    totalProgress += progress;
                    counter++;
                    // Once any counted description is in error, the flag stays set, and the
                    // average is never used.
                    hasError |= desc.IsErrorStatus;
                }
            }

            if (counter > 0)
            {
                if (hasError)
                {
                    vehicle.Progress = 0;
                    vehicle.ProgressText = "!";
                    vehicle.IsErrorStatus = true;
                }
                else
                {
                    // Progress is stored as a 0 to 1 fraction. ProgressText keeps the percentage,
                    // rounded to a whole number by the "0" format.
                    totalProgress /= counter;
                    var progress = totalProgress / 100;
                    vehicle.Progress = progress;
                    vehicle.ProgressText = $"{totalProgress:0}%";
                    vehicle.IsErrorStatus = false;
                }
                vehicle.IsProgressVisible = true;
            }
            else
            {
                vehicle.IsProgressVisible = false;
            }
        }

        /// <summary>
        /// Maps each submission stage to a fixed percentage. Statuses not listed give 0. Error maps
        /// to 100, but UpdateSendingProgress shows an error through IsErrorStatus instead of the
        /// average.
        /// </summary>
        private int GetSendingProgress(DocumentDescription description)
        {
            switch (description.Status)
            {
                case SubmitDocumentStatus.PreSubmitting:
                    return 15;
                case SubmitDocumentStatus.PreSubmitted:
                    return 30;
                case SubmitDocumentStatus.Uploaded:
                    return 80;
                case SubmitDocumentStatus.Submitting:
                    return 90;
                case SubmitDocumentStatus.Submitted:
                case SubmitDocumentStatus.Error:
                    return 100;
            }

            return 0;
        }

        public override async Task LoadAsync()
        {
            await UpdateTCards();
        }

        /// <summary>
        /// Single source of the unfiltered pushed-job query, used for both the existence check and
        /// the search filter.
        /// </summary>
        private IQueryable<PushedJob> GetPushedJobs(DataContext context)
        {
            return context.PushedJobs;
        }

        public async Task UpdateTCards()
        {
            try
            {
                using (var scope = App.CreateScope())
                {
                    var entityCache = ContextFactory.GetService<EntityCache>(scope);
                    var context = entityCache.Context;
                    // The existence checks ignore SearchText, so a search that matches nothing
                    // still leaves HasAnyJob true and the start tips hidden.
                    bool hasAnyVehicle = await context.Vehicles.AnyAsync();
                    bool hasAnyJob = hasAnyVehicle || await GetPushedJobs(context).AnyAsync();
                    HasAnyJob = hasAnyJob;
                    // With no vehicles and no pushed jobs, the list is replaced with an empty one
                    // and the counter reset before returning.
                    if (!(hasAnyJob))
                    {
                        Vehicles = new ObservableCollection<VehicleDetailsList>();
                        TodayJobsNumber = 0;
                        return;
                    }

                    var today = DateTime.Now.Date;
                    // This local-vehicle count is taken before any search filter. TodayJobsNumber
                    // therefore counts all local vehicles due today, but only pushed jobs that
                    // pass the search, which are added later.
                    int todaysJobsCount =
                        await context.Vehicles.ProjectTo<VehicleDetailsShort>().Where(vehicleDetail => vehicleDetail.RequiredDateValue.Value.Date == today).CountAsync();
                    var allPushedJobs = GetPushedJobs(context);
                    if (!string.IsNullOrEmpty(SearchText))
                    {
                        // Matching ignores case because both the registration number and the
                        // search text are upper-cased.
                        allPushedJobs = GetPushedJobs(context).Where(j => (j.RegNo.ToUpper().Contains(SearchText.ToUpper())));
                    }
                    // Pushed jobs are split by the date part of RequiredDate compared with today's
                    // local date; every other date goes to the future list.
                    var todaysJobsList = await allPushedJobs.Where(j => (j.RequiredDate.Value.Date == today)).ProjectTo<VehicleDetailsShort>().ToListAsync();
                    var futureJobsList = await allPushedJobs.Where(j => j.RequiredDate.Value.Date != today).ProjectTo<VehicleDetailsShort>().ToListAsync();
                    todaysJobsCount += todaysJobsList.Count;
                    // With no vehicles, the id list is empty. With an empty search, it holds every
                    // vehicle id. Otherwise it holds only ids whose Code contains the search text,
                    // ignoring case.
                    var vehicleIds = !(hasAnyVehicle) ? new List<long>() : (string.IsNullOrEmpty(SearchText)) ?
                        await context.Vehicles.Select(v => v.Id).ToListAsync() :
                        await context.Vehicles.Where(v => v.Code.ToUpper().Contains(SearchText.ToUpper())).Select(v => v.Id).ToListAsync();

                    var todaysJobs = new VehicleDetailsList
                    {
                        Key = TextResources.v4_todays_jobs 
                    };
                    var futureJobs = new VehicleDetailsList
                    {
                        Key = TextResources.v4_future_jobs
                    };

                    var groupedJobs = new ObservableCollection<VehicleDetailsList>();
                    foreach (var vehicleId in vehicleIds)
                    {
                        // Details are loaded one id at a time from the entity cache. Ids that
                        // return null are skipped, and progress is computed before each vehicle is
                        // placed in a group.
                        var vehicleDetail = await entityCache.GetVehicleDetails<VehicleDetailsShort>(vehicleId);
                        if (vehicleDetail == null)
                        {
                            continue;
                        }

                        UpdateSendingProgress(vehicleDetail);
                        // A vehicle with no required date goes to the future group.
                        if (vehicleDetail.RequiredDateValue.HasValue && vehicleDetail.RequiredDateValue.Value.Date == today)
                        {
                            todaysJobsList.Add(vehicleDetail);
                        }
                        else
                        {
                            futureJobsList.Add(vehicleDetail);
                        }
                    }

                    if (todaysJobsList.Count > 0)
                    {
                        // RequiredDateValue is compared with its arguments swapped relative to
                        // DeliveryTimeOrder, so the two keys sort in opposite directions.
                        // DeliveryTimeOrder only breaks ties.
                        todaysJobsList.Sort((v1, v2) =>
                        {
                            int result = v2.RequiredDateValue.Compare(v1.RequiredDateValue);
                            if (result != 0)
                                return result;
                            return v1.DeliveryTimeOrder.Compare(v2.DeliveryTimeOrder);
                        });
                        // A group is added only when it has jobs, so an empty header never
                        // appears.
                        todaysJobs.AddRange(GroupLinkedJobs(todaysJobsList));
                        groupedJobs.Add(todaysJobs);
                    }
                    if (futureJobsList.Count > 0)
                    {
                        futureJobsList.Sort((v1, v2) =>
                        {
                            int result = v2.RequiredDateValue.Compare(v1.RequiredDateValue);
                            if (result != 0)
                                return result;
                            return v1.DeliveryTimeOrder.Compare(v2.DeliveryTimeOrder);
                        });
                        futureJobs.AddRange(GroupLinkedJobs(futureJobsList));
                        groupedJobs.Add(futureJobs);
                    }
                    // The whole collection is replaced in one assignment, so the view gets a
                    // single property change for the rebuilt list.
                    Vehicles = groupedJobs;
                    TodayJobsNumber = todaysJobsCount;
                }
            }
            catch (Exception e)
            {
                await EventManager.LogException(e, EventLevel.Caught);
                System.Console.WriteLine(e.Message);
                System.Console.WriteLine(e.StackTrace);
            }

        }

        /// <summary>
        /// Keeps the input order but moves each job's partner next to it. A partner is the job
        /// whose BaseUniqueId equals the item's LinkedVehicleGuid, and both are marked LinkedInUI.
        /// For example, [A, B, C] with A linked to C gives [A, C, B]. If A is a return vehicle, it
        /// gives [C, A, B].
        /// </summary>
        public List<VehicleDetailsShort> GroupLinkedJobs(List<VehicleDetailsShort> originalList)
        {
            var added = new HashSet<Guid>();
            var result = new List<VehicleDetailsShort>();
            
            foreach (var item in originalList)
            {
                // A job already placed as a partner is skipped when the loop reaches it. Jobs
                // without a BaseUniqueId can never be partners, so they are never skipped.
                if (item.BaseUniqueId.HasValue && added.Contains(item.UniqueId))
                    continue;

                // Jobs missing either id are added as they come, with no pairing.
                if (!item.BaseUniqueId.HasValue || !item.LinkedVehicleGuid.HasValue)
                {
                    result.Add(item);
                    added.Add(item.UniqueId);
                    continue;
                }

                var linked = originalList.FirstOrDefault(
                    v => v.BaseUniqueId == item.LinkedVehicleGuid);

                if (linked != null 
                    && !added.Contains(linked.UniqueId))
                {
                    item.LinkedInUI = true;
                    linked.LinkedInUI = true;

                    // On tablets, an empty placeholder is added when the result has an odd count,
                    // so every pair starts at an even position.
                    if (Device.Idiom == TargetIdiom.Tablet && result.Count % 2 == 1)
                    {
                        result.Add(new VehicleDetailsShort());
                    }

                    // A return vehicle is placed after its partner; otherwise the item comes
                    // first.
                    if (item.IsReturnVehicle)
                    {
                        result.Add(linked);
                        result.Add(item);
                    }
                    else
                    {
                        result.Add(item);
                        result.Add(linked);
                    }

                    added.Add(item.UniqueId);
                    added.Add(linked.UniqueId);
                }
                else
                {
                    result.Add(item);
                    added.Add(item.UniqueId);
                }
            }
            return result;
        }

        public ICommand ItemTappedCommand
        {
            get
            {
                // Each read builds a new command. Taps on anything that is not a
                // VehicleDetailsShort are ignored.
                return new Command(AsyncCommand<object>(async (e) =>
                {
                    var description = e as VehicleDetailsShort;
                    if (description == null)
                    {
                        return;
                    }

                    // A job that is not loaded yet opens the download popup with a remove button.
                    // The handler treats Confirm and Remove the same way: it clears the job's
                    // pending push request and rebuilds the list.
                    if (description.IsNotLoaded)
                    {
                        var data = Mapper.Map<VehicleDetailsShort, PushJobDownloadPopupPage.DataModel>(description);
                        var model = new PushJobDownloadViewModel(data, withRemoveButton: true);
                        var page = new PushJobDownloadPopupPage(model);
                        await PopupNavigation.Instance.PushAsync(page);
                        MessagingCenterHelper.SubscribeOnce<PushJobDownloadViewModel, PushJobDownloadViewModel.Result>(
                            this,
                            "AddJobPopupPageClosed",
                            async (pSender, result) =>
                            {
                                if (result == PushJobDownloadViewModel.Result.Confirm)
                                {
                                    await RemoveDownloaded(new List<Guid> { description.UniqueId });
                                    await UpdateTCards();
                                }
                                else if (result == PushJobDownloadViewModel.Result.Remove)
                                {
                                    await RemoveDownloaded(new List<Guid> { description.UniqueId });
                                    await UpdateTCards();
                                }
                            });
                    }
                    else
                    {
                        // Only a job whose UserGuid matches the signed-in identity opens straight
                        // away; any other job first asks for a pin code.
                        bool isOwn = App.CurrentIdentity.IsAuthenticated && description.UserGuid == App.CurrentIdentity.Guid;
                        if (isOwn)
                        {
                            await ShowPushedJobDetails(description);
                        }
                        else
                        {
                            var page2 = new PinCodeConfirmationPopupPage(description.Id, description.RegNo, description.VehicleTypeImage, true);
                            MessagingCenterHelper.SubscribeOnce<PinCodeConfirmationViewModel, PinCodeConfirmationModel>(
                                this,
                                "PinCodeConfirmed",
                                async (pSender, result) =>
                                {
                                    await OnPinCodeConfirmed(result);
                                });
                            await PopupNavigation.Instance.PushAsync(page2);
                        }
                    }

                    // Runs after whichever branch above finished. If location tracking was
                    // requested and no HasBeenViewed record exists for this vehicle, a notice is
                    // shown; closing it stores the record, so the notice appears once per vehicle.
                    using (var scope = App.CreateScope())
                    {
                        var dataContext = ContextFactory.GetService<DataContext>(scope);
                        var jobActionRecord = dataContext.JobActionRecord.Where(v => v.VehicleId == description.Id && v.JobAction == JobAction.HasBeenViewed).FirstOrDefault();

                        if (description.LocationTracking && jobActionRecord == null)
                        {
                            // The popup is built and shown on the main thread because it creates
                            // UI.
                            await App.InvokeOnMainThreadAsync(() =>
                            {
                                var popup = new SimpleMessagePopup(TextResources.location_tracking_update, TextResources.ok_upper, TextResources.location_tracking_has_been_requested_on_this_vehicle);
                                MessagingCenterHelper.SubscribeOnce<SimpleMessagePopup.ViewModel, bool>(
                                    this,
                                    popup,
                                    MessagingCenterKeys.SimpleMessagePopupClosed,
                                    (pSender, result) =>
                                    {
                                        HasBeenViewed(description.Id);
                                    });
                                popup.Show();
                            });
                        }
                    }
                }),
                CanExecuteCommandWithParameter);
            }
        }

        /// <summary>
        /// An Id of 0 means the job is not stored locally yet. Its options then come from the first
        /// push request for the same vehicle Guid that is not imported, not deleted and not a
        /// send_message request. Any other Id reads the options of the stored vehicle.
        /// </summary>
        public ICommand OpenFactoryOptionsCommand => new Command<VehicleDetailsShort>(AsyncCommand<VehicleDetailsShort>(async (vehDetails) =>
        {
            using (var scope = App.CreateScope())
            {
                var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                var context = ContextFactory.GetDataContext(scope);

                if (vehDetails.Id == 0)
                {
                    var notificationData = context.DevicePushRequests
                        .Where(e => e.VehicleGuid == vehDetails.UniqueId
                            && e.IsImported == false
                            && e.RequestName != "send_message"
                            && e.IsDeleted == false)
                        .FirstOrDefault();
                    var attachment = notificationData.Attachment as PushRequestJobAttachment;
                    var data = Mapper.Map<PushRequestJobAttachment, PushJobDownloadPopupPage.DataModel>(attachment);
                    await vehicleHelper.OpenVehicleOptionsPopup(
                        data.VehicleOptions,
                        data.RegNo,
                        data.Make,
                        data.Model,
                        data.Derivative,
                        data.Color);
                }
                else
                    await vehicleHelper.OpenVehicleOptionsPopupFor(vehDetails.Id);
            }
        }), CanExecuteCommandWithParameter);

        /// <summary>
        /// Writes a new HasBeenViewed record synchronously, in its own scope, each time it is
        /// called.
        /// </summary>
        private void HasBeenViewed(long vehicleId)
        {
            using (var scope = App.CreateScope())
            {
                var context = ContextFactory.GetService<DataContext>(scope);
                var record = new JobActionRecord
                {
                    VehicleId = vehicleId,
                    JobAction = JobAction.HasBeenViewed
                };
                context.Add(record);
                context.SaveChanges();
            }
        }

        /// <summary>
        /// If the stored vehicle is not yet encrypted in the database, it is saved again with the
        /// entered pin code. Full details are then loaded, and every document whose properties are
        /// not encrypted gets UpdateImageGuids and is saved again. The page opens only after the
        /// scope is disposed, using the details captured inside it.
        /// </summary>
        private async Task OnPinCodeConfirmed(PinCodeConfirmationModel model)
        {
            VehicleDetails vehicleDetails;
            using (var scope = App.CreateScope())
            {
                var entityCache = ContextFactory.GetService<EntityCache>(scope);
                var vehicle = await entityCache.GetVehicle(model.VehicleId);
                if (!vehicle.IsEncryptedInDb)
                {
                    await entityCache.SaveVehicle(vehicle, model.PinCode);
                }
                vehicleDetails = await entityCache.GetVehicleDetails<VehicleDetails>(model.VehicleId, true, true);
                foreach (var unencryptedDocument in vehicleDetails.DocumentDescriptions.Where(d => !d.ArePropertiesEncrypted))
                {
                    var document = await entityCache.GetDocument(unencryptedDocument.Id);
                    document.UpdateImageGuids();
                    await entityCache.SaveDocument(document);
                }
            }

            var page = new JobDetailsPage(vehicleDetails);
            await Navigation.PushAsync(page);
        }

        private async Task ShowPushedJobDetails(VehicleDetailsShort description)
        {
            VehicleDetails vehicleDetails;
            using (var scope = App.CreateScope())
            {
                var entityCache = ContextFactory.GetService<EntityCache>(scope);
                // The vehicle's user Guid is registered with the cache before the details are
                // loaded.
                entityCache.AddVehicleUserGuid(description.Id, description.UserGuid.Value);
                vehicleDetails = await entityCache.GetVehicleDetails<VehicleDetails>(description.Id, true, true);
            }

            var page = new JobDetailsPage(vehicleDetails);
            await Navigation.PushAsync(page);
            // The job details page can report the pushed job removed; that report triggers a
            // rebuild through OnVehicleRemoved.
            MessagingCenterHelper.SubscribeOnce<JobDetailsViewModel, VehicleRemovedEventArgs>(
                this,
                MessagingCenterKeys.PushedJobRemoved,
                async (source, args) =>
                {
                    await OnVehicleRemoved(args);
                });
        }

        private async Task OnVehicleDetailsDialogClosed(VehicleDetailsDialogResult result)
        {
            // Only Update rebuilds the list; Edit and Submit take no action here.
            switch (result.SelectedOption)
            {
                case VehicleDetailsDialogResult.Option.Update:
                    await UpdateTCards();
                    break;
                case VehicleDetailsDialogResult.Option.Edit:
                    break;
                case VehicleDetailsDialogResult.Option.Submit:
                    break;
            }
        }
    }
}
