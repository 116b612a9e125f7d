/*
 * Hosts the app's side menu and the page area beside it. The constructor makes a view model and
 * sets it as the binding context, puts the main page in the detail navigation stack, loads the
 * XAML, sets the status-bar inset and turns off the swipe gesture. When a menu item is chosen, its
 * Id picks the action: push a page onto the detail stack, show a popup, open a web page, log out,
 * close the app, or show the support dialog. Afterwards the selection is cleared and the menu is
 * hidden.
 */
using MoDel.Helpers;
using MoDel.Models;
using MoDel.UI;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenu : MasterDetailPage
    {
        /// <summary>
        /// Set once in the constructor and also written by UpdateSafeArea.
        /// </summary>
        readonly ViewModels.MenuViewModel _viewModel;

        public MainMenu()
        {
            _viewModel = new ViewModels.MenuViewModel();
            // The binding context is set before InitializeComponent, so XAML bindings resolve
            // against this view model when the XAML loads.
            BindingContext = _viewModel;

            this.MasterBehavior = MasterBehavior.SplitOnLandscape;

            Detail = new TransparentNavigationPage(new MainPage());
            
            InitializeComponent();

            // This must run after _viewModel is assigned, because it writes to it.
            UpdateSafeArea();

            // With swiping off, the menu opens only through IsPresented or the toolbar toggle.
            IsGestureEnabled = false;
		}


        protected void UpdateSafeArea()
        {
            ISafeAreaInsetsProvider safeAreaProvider = DependencyService.Get<ISafeAreaInsetsProvider>();
            float statusBarHeight = safeAreaProvider.GetStatusBarHeight();
            // The status-bar height becomes top padding only. For example, a height of 24 gives
            // Thickness(0, 24, 0, 0).
            _viewModel.SafeAreaStatusBar = new Thickness(0, statusBarHeight, 0, 0);
        }



        public async void MainMenuItem_Selected(object sender, SelectedItemChangedEventArgs e)
        {
            var item = e.SelectedItem as MainMenuItem;
            // Setting SelectedItem to null below raises this event again with a null item, and
            // this check makes that second call do nothing.
            if (item != null)
            {
                switch (item.Id)
                {
                    case (int)AppPage.ProfilePage:
                        await Detail.Navigation.PushAsync(new DriverProfilePage());
                        break;
                    case (int)AppPage.StatusPage:
                        await Detail.Navigation.PushAsync(new StatusPage());
                        
                        break;
                    case (int)AppPage.SendDiagsPage:
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new Popup.DiagnosticsUploadPopupPage());
                        break;
                    case (int)AppPage.PrivacyStatement:
                        await Browser.OpenAsync(new Uri(App.PrivacyPolicyUrl));
                        break;
                    case (int)AppPage.TermsAndConditions:
                        await Browser.OpenAsync(new Uri(App.TermsAndConditionsUrl));
                        break;
                    case (int)AppPage.Settings:
                        await Detail.Navigation.PushAsync(new SettingsPage());
                        break;
                    case (int)AppPage.LogoutPage:
                        // The identity is replaced with an empty user, and the root page is
                        // swapped, which drops the menu and its whole detail stack.
                        App.SetIdentity(new Server.Entities.MobileMembership.MobileUserView(), null, false);
                        Application.Current.MainPage = new TransparentNavigationPage(new LoginPage() );
                        break;
                    case (int)AppPage.CloseApplication:
                        var closer = DependencyService.Get<CrossPlatformServices.ICloseApplication>();
                        closer?.CloseApplication();
                        break;
                    default:
                        // Any Id that matches no case opens the support dialog.
                        await SupportHelper.ShowSupportDialog();
                        break;
                }
                // Clearing the selection lets the same item be chosen again.
                MenuListView.SelectedItem = null;
                IsPresented = false;
            }
        }

	}


}
