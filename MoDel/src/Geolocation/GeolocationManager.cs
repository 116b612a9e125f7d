/*
 * Keeps one shared location tracker running while any active vehicle in the local database is
 * neither removed, completed nor paused. StartTracking checks location permission and the device
 * location settings, then starts the geolocator listener and wires up error and position handlers.
 * When something is missing, the user gets a popup or a notification instead. Fixes go through
 * UpdatePosition, which throttles them to roughly one per 30 seconds, converts them to
 * LocationData and hands them to ProcessData. ProcessData stores and queues the data, and when the
 * sender reports that tracking should end it stops listening and schedules a delayed upload if
 * anything is still unsent.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MoDel.CrossPlatformServices;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Tasks;
using MoDel.ViewModels.Popup;
using MoDel.Views.Popup;
using Plugin.DeviceInfo;
using Plugin.Geolocator;
using Plugin.Geolocator.Abstractions;
using Plugin.LocalNotification;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Geolocation
{
    public class GeolocationManager
    {
        /// <summary>
        /// Minimum gap between the timestamps of two kept fixes when duplicates are ignored.
        /// </summary>
        private readonly TimeSpan _duplicatedUpdateInterval = TimeSpan.FromSeconds(30);

        /// <summary>
        /// A zero time interval puts no time limit on the listener, so only _minimumDistance limits
        /// how often updates arrive.
        /// </summary>
        private TimeSpan _minimumUpdateInterval =  TimeSpan.FromSeconds(0);
        /// <summary>
        /// Timeout for the one-off position request in ProcessLastPosition.
        /// </summary>
        private readonly TimeSpan _firstUpdateInterval = TimeSpan.FromSeconds(10);

        private const int DEFAULT_MIN_DISTANCE = 3000;
        /// <summary>
        /// SetMinimumDistance rejects values below DEFAULT_MIN_DISTANCE, so this never drops below
        /// 3000.
        /// </summary>
        private int _minimumDistance = DEFAULT_MIN_DISTANCE;

        /// <summary>
        /// PublicationOnly lets racing threads each build an instance, but only the first one to
        /// finish is published as Current.
        /// </summary>
        private static readonly Lazy<GeolocationManager> _implementation = new Lazy<GeolocationManager>(() => new GeolocationManager(), LazyThreadSafetyMode.PublicationOnly);

        public static GeolocationManager Current => _implementation.Value;

        private readonly LocationDataCollector _locationCollector = new LocationDataCollector();
        private readonly LocationDataSender _locationDataSender = new LocationDataSender();

        /// <summary>
        /// The two notification ids differ so the disabled and timeout warnings can be shown and
        /// cancelled independently.
        /// </summary>
        private const int _gpsDisabledNotificationId = 10;
        private const int _gpsTimeoutNotificationId = 12;
        /// <summary>
        /// Timestamp of the last fix that passed the duplicate filter; it starts at the default
        /// DateTimeOffset value.
        /// </summary>
        private DateTimeOffset _lastTimestamp;
        /// <summary>
        /// Carried as ReturningData on both GPS notifications so OnNotificationTapped can recognise
        /// them.
        /// </summary>
        private const string NoGpsNotificationString = "NoGPSNotification";
        private readonly ILocationSettingsService _locationSettingsService;
        /// <summary>
        /// Set when the user cancels the enable-location popup during StartTracking.
        /// OnApplicationResume passes it as suppressDialogs, so that popup is not raised again on
        /// resume.
        /// </summary>
        private bool _isLocationDialogCancelled;

        private GeolocationManager()
        {
            _locationSettingsService = Xamarin.Forms.DependencyService.Get<ILocationSettingsService>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance);
            NotificationCenter.Current.NotificationTapped += OnNotificationTapped;
        }

        private void OnNotificationTapped(NotificationTappedEventArgs e)
        {
            if (e.Data == NoGpsNotificationString)
            {
                // Tapping a GPS warning retries the start with dialogs allowed, on a worker thread
                // so the tap handler returns immediately.
                Task.Run(() => EnsureGeolocationStarted(false));
            }
        }
        
        /// <summary>
        /// restart forces the listener to stop and start again, for example so a new minimum
        /// distance takes effect. suppressDialogs replaces prompts with a notification.
        /// </summary>
        public async Task StartTracking(bool restart = false, bool suppressDialogs = false)
        {
            //don't restart if it's already running, this would lead to a GeolocationException
            if (!restart && CrossGeolocator.Current.IsListening)
            {
                return;
            }
            
            // Only reached when restarting. The running listener must be stopped first, and false
            // is broadcast so the non-iOS receiver also stops.
            if (CrossGeolocator.Current.IsListening)
            {
                await CrossGeolocator.Current.StopListeningAsync();
                MessagingCenterHelper.Send(App.BroadcastSource, "GeolocationService", false);
            }
            
            // Returns without listening when permission or location settings are missing;
            // EnsureGeolocationEnabled has already shown a popup or notification.
            if (!await EnsureGeolocationEnabled(suppressDialogs, true))
            {
                return;
            }

            // Background updates are allowed and automatic pausing is off, so tracking continues
            // while the app is not in the foreground.
            var isStarted = await CrossGeolocator.Current.StartListeningAsync(
                _minimumUpdateInterval,
                _minimumDistance,
                false,
                new Plugin.Geolocator.Abstractions.ListenerSettings
                {
                    ActivityType = Plugin.Geolocator.Abstractions.ActivityType.AutomotiveNavigation,
                    AllowBackgroundUpdates = true,
                    DeferLocationUpdates = true,
                    ListenForSignificantChanges = false,
                    PauseLocationUpdatesAutomatically = false,
                    ShowsBackgroundLocationIndicator = true
                });

            // Removing before adding keeps a single subscription when StartTracking runs
            // repeatedly.
            _locationDataSender.OnLastTrackingActivitieSent -= OnLastTrackingActivitiesSent;
            _locationDataSender.OnLastTrackingActivitieSent += OnLastTrackingActivitiesSent;

            CrossGeolocator.Current.PositionError -= CurrentOnPositionError;
            CrossGeolocator.Current.PositionError += CurrentOnPositionError;

            // Only iOS receives positions through PositionChanged here. Other platforms get no
            // handler and are signalled through the messaging-center broadcast instead.
            if (CrossDeviceInfo.Current.Platform == Plugin.DeviceInfo.Abstractions.Platform.iOS)
            {   
                CrossGeolocator.Current.PositionChanged -= OnCurrentPositionChanged;
                CrossGeolocator.Current.PositionChanged += OnCurrentPositionChanged;
            }
            else
            {
                MessagingCenterHelper.Send(App.BroadcastSource, "GeolocationService", true);
            }
        }

        public async Task OnApplicationResume()
        {
            await EnsureGeolocationStarted(_isLocationDialogCancelled);
        }

        public async Task EnsureGeolocationStarted(bool suppressDialogs = false)
        {
            // The vehicle query below needs the database, so nothing is started before it is
            // initialised.
            if (!App.IsDbInitialized)
            {
                return;
            }
            
            using (var scope = App.CreateScope())
            {
                DataContext context = ContextFactory.GetDataContext(scope);

                // Tracking is needed only if at least one active vehicle is not removed, completed
                // or paused.
                var shouldStartLocationTracking =
                    await context.ActiveVehicles.Where(av => !av.Removed && !av.Completed && !av.Paused).AnyAsync();

                if (shouldStartLocationTracking)
                {
                    // restart stays false, so a listener that is already running is left
                    // untouched.
                    await StartTracking(suppressDialogs: suppressDialogs);
                }

            }
        }
        
        private void CurrentOnPositionError(object sender, PositionErrorEventArgs e)
        {
            // An Unauthorized error shows the disabled-tracking warning; any other error shows the
            // timeout warning.
            ShowNoGPSNotification(e.Error == GeolocationError.Unauthorized);
        }

        private static void ShowNoGPSNotification(bool isGpsDisabled)
        {

            // With Ongoing set and AutoCancel off, the notification stays until UpdatePosition or
            // StopTracking cancels it by id.
            NotificationRequest notification = new NotificationRequest()
            {
                ReturningData = NoGpsNotificationString,
                Android =
                {
                    ChannelId = "location_notification",
                    AutoCancel = false,
                    Ongoing = true,
                    IconName = "modelnew_small.png",
                }
            };


            if (isGpsDisabled)
            {
                notification.NotificationId = _gpsDisabledNotificationId;
                notification.Title = TextResources.disabled_tracking;
                notification.Description = TextResources.switch_on_gps_tracking;
            }
            else
            {
                notification.NotificationId = _gpsTimeoutNotificationId;
                notification.Title = TextResources.tracking_timeout;
                notification.Description = TextResources.check_gps_tracking;
            }

            NotificationCenter.Current.Show(notification);
        }

        /// <summary>
        /// Returns true only when permission is granted, device location is on and the settings
        /// service does not report it disabled. Otherwise it returns false, even if the user later
        /// confirms the popup.
        /// </summary>
        public async Task<bool> EnsureGeolocationEnabled(bool suppressDialogs = false, bool rememberIfCancelled = false)
        {
            var hasPermissions = await EnsureGpsPermissions(suppressDialogs);
            if (hasPermissions && CrossGeolocator.Current.IsGeolocationEnabled && !_locationSettingsService.IsDisabled)
            {
                return true;
            }

            // No prompts are allowed, so the disabled-tracking notification is the only feedback;
            // tapping it retries through OnNotificationTapped.
            if (suppressDialogs)
            {
                ShowNoGPSNotification(true);
                return false;

            }

            //ask to turn on GPS
            await App.InvokeOnMainThreadAsync(() =>
            {
                ConfirmationPopupPage page;

                if (CrossDeviceInfo.Current.Platform == Plugin.DeviceInfo.Abstractions.Platform.iOS)
                {   
                    // On iOS, device location being on means the app permission is what's missing,
                    // so the text asks the user to allow it; otherwise it asks them to switch
                    // location on.
                    if (CrossGeolocator.Current.IsGeolocationEnabled)
                    {
                        page = new ConfirmationPopupPage(TextResources.disabled_tracking, TextResources.v4_allow_app_gps_tracking_manually, false);
                    }
                    else
                    {
                        page = new ConfirmationPopupPage(TextResources.disabled_tracking, TextResources.v4_switch_on_gps_tracking_manually, false);
                    }
                }
                else
                {
                    page = new ConfirmationPopupPage(TextResources.disabled_tracking, TextResources.switch_on_gps_tracking, false);
                }
            
                page.ConfirmButtonText = TextResources.ok_upper;
                page.CancelButtonText = TextResources.cancel;
                // This callback runs after the method has already returned false. Confirming opens
                // the location settings; cancelling records the choice only when
                // rememberIfCancelled is set, which StartTracking does.
                return page.ShowPopup(this, async (ConfirmationViewModel pSender, ConfirmationResult confirmationResult) =>
                {
                    if (confirmationResult.Confirmed)
                    {
                        bool result = await _locationSettingsService.OpenLocationSettings();
                    }
                    else if (rememberIfCancelled)
                    {
                        _isLocationDialogCancelled = true;
                    }
                });
            });
            // Tracking is not started here even after the user fixes the settings; a later
            // EnsureGeolocationStarted call, such as from OnApplicationResume, has to do that.
            return false;
        }

        /// <summary>
        /// Fire and forget: the caller gets no task to await, and any failure is only logged. With
        /// ignoreDuplicates false the fix bypasses the 30-second filter.
        /// </summary>
        public void ProcessCurrentLocationData(bool ignoreDuplicates = true)
        {
            // Lets try to fetch position async
            Task.Factory.StartNew(async () =>
            {

                try
                {
                    var position = await LocationHelper.GetCurrentPosition(5);
                    await UpdatePosition(position, ignoreDuplicates);
                }
                catch (Exception e)
                {
                    await EventManager.LogException(e, EventLevel.error);
                }
            }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Listener fixes always go through the duplicate filter.
        /// </summary>
        private async void OnCurrentPositionChanged(object sender, PositionEventArgs e)
        {
            await UpdatePosition(e.Position);
        }

        public async Task SetMinimumDistance(int minimumDistance)
        {
            // Equal values are a no-op. Values below the default are ignored, while larger ones
            // restart the listener without dialogs. For example, 5000 while at 3000 is stored and
            // restarts tracking; 1000 is dropped.
            if (minimumDistance != _minimumDistance)
            {
                if (minimumDistance < DEFAULT_MIN_DISTANCE)
                {
                    //don't allow configuration of minimum distance that is less than default
                    return;
                }

                _minimumDistance = minimumDistance;
                await StartTracking(true, true);
            }
        }

        public async Task UpdatePosition(Position position, bool ignoreDuplicates = true)
        {
            // A null position still runs ProcessData, so the stop check happens. The throttle
            // baseline and the warning notifications are left unchanged.
            if (position == null)
            {
                await ProcessData(null);
                return;
            }

            // The baseline only moves forward when a fix is kept, so a steady stream of fixes
            // under 30 seconds apart still records one about every 30 seconds. On the first call
            // the baseline is DateTimeOffset.MinValue, so the difference is huge and the fix is
            // kept.
            var lastTimestamp = _lastTimestamp;
            var lastUpdated = position.Timestamp;
            // With fixes at 0 s, 20 s and 31 s: the first is kept, 20 s is dropped since 20 is
            // less than 30, and 31 s is kept since 31 − 0 is not less than 30.
            if (ignoreDuplicates && lastUpdated.Subtract(lastTimestamp) < _duplicatedUpdateInterval)
            {
                return;
            }
            _lastTimestamp = lastUpdated;


            // TimeZone holds the fix's UTC offset in milliseconds (+02:00 gives 7,200,000), while
            // RetrievalTime is the same instant in UTC.
            LocationData locationData = new LocationData
            {
                Longitude = position.Longitude,
                Latitude = position.Latitude,
                TimeZone = (long)lastUpdated.Offset.TotalMilliseconds,
                RetrievalTime = lastUpdated.UtcDateTime
            };
            // A usable fix shows GPS is working, so both warnings are cleared.
            NotificationCenter.Current.Cancel(_gpsDisabledNotificationId);
            NotificationCenter.Current.Cancel(_gpsTimeoutNotificationId);

            await ProcessData(locationData);
        }

        /// <summary>
        /// Takes a single fix with a 10-second timeout. If location is unavailable or the request
        /// fails, null is passed on, which still runs the stop check. Duplicates are not filtered.
        /// </summary>
        public async Task ProcessLastPosition()
        {
            Position lastPos = null;
            if (CrossGeolocator.Current.IsGeolocationAvailable && CrossGeolocator.Current.IsGeolocationEnabled && !_locationSettingsService.IsDisabled)
            {
                try
                {
                    lastPos = await CrossGeolocator.Current.GetPositionAsync(_firstUpdateInterval);
                }
                catch (Exception)
                {
                    // ignored
                }
            }

            await UpdatePosition(lastPos, false);
        }

        private void OnLastTrackingActivitiesSent(object sender, DataLayer.Entities.Geolocation.ActivityType activityType)
        {
            // Once job-location activities have been sent, a fresh fix is fetched at once,
            // bypassing the throttle.
            if (activityType == DataLayer.Entities.Geolocation.ActivityType.JobLocation)
            {
                ProcessCurrentLocationData(false);
            }
        }

        /// <summary>
        /// Runs in order: the collector stores the fix, the sender queues what can be sent, then
        /// the sender decides whether tracking is finished.
        /// </summary>
        private async Task ProcessData(LocationData locationData)
        {
            await _locationCollector.ProcessLocationData(locationData);
            await _locationDataSender.AddToSendableQueue();
            var isFinished = await _locationDataSender.ShouldStopTracking();

            if (isFinished)
            {
                await StopTracking();
                var isEverythingUploaded = await _locationDataSender.IsEverythingUploaded();
                if (!isEverythingUploaded)
                {
                    // Anything still unsent is handed to the task manager as a delayed upload,
                    // since the listener is now stopped.
                    var sendTask = new DelayedSendTrackingData();
                    TaskManager.Instance.Add(sendTask, false);
                }
            }
        }
        
        /// <summary>
        /// Undoes the wiring from StartTracking. OnLastTrackingActivitiesSent stays subscribed, and
        /// StartTracking re-adds it without duplicating it.
        /// </summary>
        private async Task StopTracking()
        {
            CrossGeolocator.Current.PositionError -= CurrentOnPositionError;
            if (CrossDeviceInfo.Current.Platform == Plugin.DeviceInfo.Abstractions.Platform.iOS)
            {
                CrossGeolocator.Current.PositionChanged -= OnCurrentPositionChanged;
            }
            else
            {
                MessagingCenterHelper.Send(App.BroadcastSource, "GeolocationService", false);
            }

            if (CrossGeolocator.Current.IsListening)
            {
                var isStopped = await CrossGeolocator.Current.StopListeningAsync();
            }

            NotificationCenter.Current.Cancel(_gpsDisabledNotificationId);
            NotificationCenter.Current.Cancel(_gpsTimeoutNotificationId);

        }

        /// <summary>
        /// Only foreground location permission is required.
        /// </summary>
        private static readonly Permission[] _requiredPermissions = {Permission.LocationWhenInUse};

        /// <summary>
        /// Returns true when nothing is missing. With suppressDialogs, a missing permission returns
        /// false without prompting. Otherwise it requests the missing permissions and returns true
        /// only if every result is Granted.
        /// </summary>
        private async Task<bool> EnsureGpsPermissions(bool suppressDialogs = false)
        {
            var missingPermissions = await GetMissingPermissions(_requiredPermissions);
            if (missingPermissions != null
                && missingPermissions.Length > 0)
            {
                if (suppressDialogs)
                {
                    return false;
                }
                var result = await CrossPermissions.Current.RequestPermissionsAsync(missingPermissions);
                return result.All(p => p.Value == PermissionStatus.Granted);
            }

            return true;
        }

        private async Task<bool> IsMissingPermissions()
        {
            var missingPermissions = await GetMissingPermissions(_requiredPermissions);
            return missingPermissions != null
                       && missingPermissions.Length > 0;
        }

        /// <summary>
        /// Checks each permission in turn and returns an empty array, never null, when all are
        /// granted.
        /// </summary>
        private async Task<Permission[]> GetMissingPermissions(params Permission[] permissions)
        {
            var missingPermissions = new System.Collections.Generic.List<Permission>();
            foreach (var permission in permissions)
            {
                var status = await CrossPermissions.Current.CheckPermissionStatusAsync(permission);
                if (status != PermissionStatus.Granted)
                {
                    missingPermissions.Add(permission);
                }
            }

            return missingPermissions.ToArray();
        }
    }
}
