/*
 * Stores the chosen service environment and the driver's notification settings in device
 * preferences. The environment is kept as two preferences: Endpoint, a URL from app config, and
 * EndpointLocation, an environment name. GetLocationSetting derives the name from the URL when
 * only the URL is stored, and SelectEnvironment sets both from a popup choice. LoadSettings writes
 * the notification flags from server settings and UploadSettings sends them back, while the
 * SettingsNeedUpdload preference records whether an upload is pending.
 */
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using PCLAppConfig;
using System.Threading.Tasks;
using MoDel.ViewModels.Popup;
using Rg.Plugins.Popup.Services;
using MoDel.Views.Popup;
using MoDel.Models;
using MoDel.Resx;

namespace MoDel.Helpers
{
    class SettingsHelper
    {
        public static string GetLocationSetting()
        {
            // A stored name wins. The URL comparison below runs only when no name is stored, and a
            // matched result is cached so later calls return early.
            var location = Preferences.Get("EndpointLocation", String.Empty);
            if (!String.IsNullOrWhiteSpace(location))
                return location;
            var endpointLocation = String.Empty; 
            var ukUrl = ConfigurationManager.AppSettings["BrokerServiceUrl"];
            var euEnvironment = ConfigurationManager.AppSettings["BrokerServiceinternationalUrl"];
            var endpoint = Preferences.Get("Endpoint", String.Empty);
            if (String.Equals(ukUrl, endpoint, StringComparison.OrdinalIgnoreCase))
            {
                endpointLocation = Entities.Environments.UK.ToString();
                Preferences.Set("EndpointLocation", endpointLocation);
            }
            else if (String.Equals(euEnvironment, endpoint, StringComparison.OrdinalIgnoreCase))
            {
                endpointLocation = Entities.Environments.EU.ToString();
                Preferences.Set("EndpointLocation", Entities.Environments.EU.ToString());
            }
                       
            // When the stored URL matches neither config URL, empty is returned and nothing is
            // cached, so the comparison repeats on the next call.
            return endpointLocation;
        }

        public async Task SelectEnvironment(Action action)
        {

            var languagesList = new List<ListMenuItem>();

            foreach (var envVal in Enum.GetNames(typeof(Entities.Environments)))
            {
                var name = EnumHelper.GetDisplayName(envVal, typeof(Entities.Environments));
                languagesList.Add(new ListMenuItem
                {
                    Title = name,
                    Tag = envVal
                });
            }
            await App.InvokeOnMainThreadAsync(async () =>
            {
                var page = new EnvironmentPickerPopupPage(languagesList);
                // The handler is subscribed before the popup is pushed. The choice is handled in
                // this callback, not when this method returns, so work that must follow a choice
                // belongs in action.
                MessagingCenterHelper.SubscribeOnce<EvironmentPickerViewModel, object>(this, page, "LocationSelected", async (pSender, result) =>
                {
                    if (result is ListMenuItem listItem)
                    {
                        var enumVal = listItem.Tag.ToString();
                        string url = String.Empty;
                        // A tag that doesn't parse leaves the preferences unchanged and the popup
                        // open. An environment with no case in the switch stores an empty
                        // Endpoint.
                        if (Enum.TryParse(enumVal, out Entities.Environments selectedEnvironment))
                        {
                            switch (selectedEnvironment)
                            {
                                case Entities.Environments.UK:
                                    url = ConfigurationManager.AppSettings["BrokerServiceUrl"];
                                    break;
                                case Entities.Environments.EU:
                                    url = ConfigurationManager.AppSettings["BrokerServiceinternationalUrl"];
                                    break;
                            }
                            Preferences.Set("Endpoint", url);
                            Preferences.Set("EndpointLocation", enumVal);

                            // The popup is removed before action runs, and both preferences are
                            // already written when action is invoked.
                            await PopupNavigation.Instance.RemovePageAsync(page, true);
                            action.Invoke();
                        }
                    }
                });
                await PopupNavigation.Instance.PushAsync(page, true);
            });
        }

        public static void LoadSettings(www.ralrador.com.MoDel.Entities.DriverSettings settings)
        {
            if (settings != null)
            {
                Preferences.Set("JobNotificationDisplayNotifications", settings.JobNotificationDisplayNotifications);
                Preferences.Set("JobNotificationEnableSound", settings.JobNotificationEnableSound);
                Preferences.Set("JobNotificationShowPopup", settings.JobNotificationShowPopup);
            }
            else
            {
                // With no server settings, all three notification options default to on.
                Preferences.Set("JobNotificationDisplayNotifications", true);
                Preferences.Set("JobNotificationEnableSound", true);
                Preferences.Set("JobNotificationShowPopup", true);
            }
        }
        public static Task UploadSettings()
        {
            // Missing preferences are sent as false, unlike LoadSettings, which defaults them to
            // true.
            var driverSettings = new www.ralrador.com.MoDel.Entities.DriverSettings
            {
                JobNotificationDisplayNotifications = Preferences.Get("JobNotificationDisplayNotifications",false),
                JobNotificationEnableSound = Preferences.Get("JobNotificationEnableSound", false),
                JobNotificationShowPopup = Preferences.Get("JobNotificationShowPopup", false),
            };
            return ServiceHelper.Using<XamarinServiceClient>(async (client) =>
            {
                await client.SaveDriverSettingsAsync(driverSettings);
                // The pending flag is cleared only after the save completes. If the save throws,
                // Using rethrows the exception and the flag stays set.
                Preferences.Set("SettingsNeedUpdload", false);
            });
        }

        public static void MarkSettingsNeedUpload()
        {
            // SettingsNeedUpload reads this same key and UploadSettings clears it, so all three
            // must keep the exact spelling.
            Preferences.Set("SettingsNeedUpdload", true);
        }

        public static bool SettingsNeedUpload()
        {
            return Preferences.Get("SettingsNeedUpdload", false);
        }
    }
}
