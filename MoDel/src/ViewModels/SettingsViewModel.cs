/*
 * Shows the location setting and three job-notification switches. OnAppearing reads the switches
 * from Preferences, each defaulting to false, straight into the backing fields and raises change
 * notifications, so the setters' side effects do not run on load. Each setter writes its
 * preference and marks settings for upload, and OnDisappearing uploads them only when marked.
 */
using System;
using System.Threading.Tasks;
using MoDel.Helpers;
using MoDel.ApiClient;
using MoDel.Resx;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace MoDel.ViewModels
{
    public class SettingsViewModel : ViewModelBase
    {
        string _location;
        bool _jobDisplayNotification;
        bool _jobEnableSound;
        bool _jobShowPopup;

        public SettingsViewModel()
        {
            LocationClickedCommand = new Command(
                AsyncCommand(async () =>
                {
                    await SelectEnvironment();
                }));
        }

        public override void OnAppearing()
        {
            Location = SettingsHelper.GetLocationSetting();

            // Fields are set directly instead of through the properties so loading does not
            // rewrite preferences or mark an upload.
            _jobDisplayNotification = Preferences.Get("JobNotificationDisplayNotifications", false);
            _jobEnableSound = Preferences.Get("JobNotificationEnableSound", false);
            _jobShowPopup = Preferences.Get("JobNotificationShowPopup", false);

            OnPropertyChanged(nameof(JobDisplayNotification));
            OnPropertyChanged(nameof(JobEnableSound));
            OnPropertyChanged(nameof(JobShowPopup));
        }

        public override void OnDisappearing()
        {
            if (SettingsHelper.SettingsNeedUpload()) SettingsHelper.UploadSettings();
        }

        public Command LocationClickedCommand { get; }

        public string Location
        {
            get => _location;
            set => SetProperty(ref _location, value);
        }

        public bool JobDisplayNotification
        {
            get => _jobDisplayNotification;
            set
            {
                // The preference write and upload mark happen even when the value is unchanged,
                // because SetProperty's result is not checked.
                SetProperty(ref _jobDisplayNotification, value);
                Preferences.Set("JobNotificationDisplayNotifications", value);
                SettingsHelper.MarkSettingsNeedUpload();

                // Turning notifications off also turns sound off through its setter, which stores
                // that value and marks the upload too.
                if (!value) JobEnableSound = false;
            }
        }

        public bool JobEnableSound
        {
            get => _jobEnableSound;
            set
            {
                SetProperty(ref _jobEnableSound, value);
                Preferences.Set("JobNotificationEnableSound", value);
                SettingsHelper.MarkSettingsNeedUpload();
            }
        }

        public bool JobShowPopup
        {
            get => _jobShowPopup;
            set
            {
                SetProperty(ref _jobShowPopup, value);
                Preferences.Set("JobNotificationShowPopup", value);
                SettingsHelper.MarkSettingsNeedUpload();
            }
        }

        /// <summary>
        /// The callback given to the helper re-reads the location into Location and clears the
        /// broker client's cached routes.
        /// </summary>
        async Task SelectEnvironment()
        {
            var helper = new SettingsHelper();
            await helper.SelectEnvironment(() =>
            {
                Location = SettingsHelper.GetLocationSetting();
                XamarinBrokerServiceClient.ClearRoutes();
            });


        }
    }
}
