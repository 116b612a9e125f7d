/*
 * Builds the main menu's fixed item list and the version label shown under its title.
 */
using System.Collections.Generic;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Views;

namespace MoDel.ViewModels
{
    /// <summary>
    /// The main menu: the app version under its title and one item per AppPage entry.
    /// </summary>
    public class MenuViewModel : ViewModelBase
    {
        public MenuViewModel()
        {
            // Each item's Id is the AppPage value cast to int, and the list order is the order in
            // which the menu shows the items.
            MainMenuItems = new List<MainMenuItem>
            {
                new MainMenuItem { Id = (int)AppPage.ProfilePage, Title = TextResources.v4_driver_profile },
                new MainMenuItem { Id = (int)AppPage.StatusPage, Title = TextResources.status },
                new MainMenuItem { Id = (int)AppPage.Settings, Title = TextResources.settings },
                new MainMenuItem { Id = (int)AppPage.SendDiagsPage, Title = TextResources.diagnostics },
                new MainMenuItem { Id = (int)AppPage.PrivacyStatement, Title = TextResources.privacy_policy },
                new MainMenuItem { Id = (int)AppPage.TermsAndConditions, Title = TextResources.terms_and_conditions },
                new MainMenuItem { Id = (int)AppPage.Support, Title = TextResources.support },
                new MainMenuItem { Id = (int)AppPage.LogoutPage, Title = TextResources.v4_logout },
                new MainMenuItem { Id = (int)AppPage.CloseApplication, Title = TextResources.exit }
            };
        }

        public List<MainMenuItem> MainMenuItems { get; }

        /// <summary>
        /// The label text followed by App.VersionNumber, separated by one space.
        /// </summary>
        public string AppVersion => $"{TextResources.v4_app_version} {App.VersionNumber}";
    }
}
