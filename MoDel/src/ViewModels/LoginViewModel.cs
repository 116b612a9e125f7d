/*
 * Signs a driver in and opens the main screen. LoadAsync prepares the database, restores the last
 * username and decides whether the terms check box shows. Login checks the fields and then has
 * three outcomes: a server login, the account cached on the device when there is no internet or
 * the server cannot be reached, or an error message. After a login succeeds, the identity is set,
 * the username is remembered and ShowMainScreen replaces the app's main page on the main thread.
 * IsLoading hides the form while each of these steps runs.
 */
using System;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Input;
using MoDel.Framework.Faults;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Security;
using MoDel.Server.Entities.MobileMembership;
using MoDel.Shared;
using MoDel.ViewModels.Popup;
using MoDel.Views;
using MoDel.Views.Popup;
using MoDel.Views.Registration;
using MoDel.Views.RestoreUser;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ViewModels
{
    /// <summary>
    /// The login page: prepares the database, signs the driver in on the server (or from the
    /// account cached on this device when the server cannot be reached) and opens the main screen.
    /// </summary>
    public class LoginViewModel : ViewModelBase
    {
        string _username;
        string _password;
        string _errorMessage;
        /// <summary>
        /// Starts true so the form stays hidden until LoadAsync has prepared the database and sets
        /// it to false.
        /// </summary>
        bool _isLoading = true;
        bool _isTermsAndConditionsAccepted;
        bool _isTermsAndConditionsVisible;

        public LoginViewModel()
        {
            // Every command except the two field-change commands goes through AsyncCommand and
            // CanExecuteCommand from the base class.
            LoginClickedCommand = new Command(AsyncCommand(Login), CanExecuteCommand);
            RegisterClickedCommand = new Command(AsyncCommand(async () =>
                await Navigation.PushAsync(new RegistrationIntroductionPage())), CanExecuteCommand);
            HaveProblemClickedCommand = new Command(AsyncCommand(async () =>
                await Navigation.PushAsync(new RestoreUserActionSelectPage())), CanExecuteCommand);
            TermsClickedCommand = new Command(AsyncCommand(async () =>
                await Browser.OpenAsync(new Uri(App.TermsAndConditionsUrl))), CanExecuteCommand);
            // Editing either field takes the last error away.
            UsernameChangedCommand = new Command(() => ErrorMessage = null);
            PasswordChangedCommand = new Command(() => ErrorMessage = null);
        }

        public ICommand LoginClickedCommand { get; }
        public ICommand RegisterClickedCommand { get; }
        public ICommand HaveProblemClickedCommand { get; }
        public ICommand TermsClickedCommand { get; }
        public ICommand UsernameChangedCommand { get; }
        public ICommand PasswordChangedCommand { get; }

        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        public string Password
        {
            get => _password;
            set => SetProperty(ref _password, value);
        }

        public string ErrorMessage
        {
            get => _errorMessage;
            // IsErrorVisible is derived from this value, so its change is raised together with it.
            set => SetProperty(ref _errorMessage, value, () => OnPropertyChanged(nameof(IsErrorVisible)));
        }

        public bool IsErrorVisible => !string.IsNullOrEmpty(ErrorMessage);

        /// <summary>
        /// True while the database is prepared or a login runs; the form is hidden meanwhile.
        /// </summary>
        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value, () => OnPropertyChanged(nameof(IsLoaded)));
        }

        public bool IsLoaded => !IsLoading;

        public bool IsTermsAndConditionsAccepted
        {
            get => _isTermsAndConditionsAccepted;
            // Ticking or unticking the box clears a "please agree" error left by an earlier
            // attempt.
            set => SetProperty(ref _isTermsAndConditionsAccepted, value, () => ErrorMessage = null);
        }

        /// <summary>
        /// The terms must be accepted before the first login on this device; once a driver has
        /// logged in here the check box is not shown again.
        /// </summary>
        public bool IsTermsAndConditionsVisible
        {
            get => _isTermsAndConditionsVisible;
            set => SetProperty(ref _isTermsAndConditionsVisible, value);
        }

        public override async Task LoadAsync()
        {
            IsLoading = true;
            try
            {
                // A database failure does not stop the page: the error is shown, and the username
                // and terms state below are still set.
                await App.InitDatabase();
            }
            catch (Exception)
            {
                // InitDatabase has logged the failure already.
                ErrorMessage = TextResources.unknown_error;
            }

            var lastUsername = Preferences.Get(PreferenceKeys.LastUsername, null);
            // A username the driver has already typed is not overwritten by the stored one.
            if (string.IsNullOrEmpty(Username))
                Username = lastUsername;
            // The stored username is only written after a successful login, so no stored username
            // means no driver has logged in here yet. For example, on a fresh install lastUsername
            // is null and the terms box is shown.
            IsTermsAndConditionsVisible = string.IsNullOrEmpty(lastUsername);
            IsLoading = false;
        }

        async Task Login()
        {
            ErrorMessage = null;
            // A username of spaces only counts as empty, but the password is tested only for null
            // or empty, so a password of spaces passes here.
            if (string.IsNullOrWhiteSpace(Username) || string.IsNullOrEmpty(Password))
            {
                ErrorMessage = TextResources.please_fill_all_fields;
                return;
            }
            // The checks are made in this order, so missing fields are reported before unaccepted
            // terms.
            if (IsTermsAndConditionsVisible && !IsTermsAndConditionsAccepted)
            {
                ErrorMessage = TextResources.please_agree_with_terms;
                return;
            }

            // The username is trimmed and the password is not, and both the server and the cache
            // receive these exact values.
            var username = Username.Trim();
            var password = Password;
            MobileUserView user;
            bool offline = false;

            IsLoading = true;
            try
            {
                // With no internet access the server is not tried, and only an account cached by
                // an earlier online login can sign the driver in.
                if (Connectivity.NetworkAccess != NetworkAccess.Internet)
                {
                    user = await App.TryToRetrieveCachedUser(username, password);
                    if (user == null)
                    {
                        ErrorMessage = TextResources.check_internet_connection;
                        // Every return inside the try still reaches the finally block, so
                        // IsLoading is reset on each failed path.
                        return;
                    }
                    offline = true;
                }
                else
                {
                    try
                    {
                        // The current culture name, OS type and OS version are sent along with the
                        // credentials.
                        user = await ServiceHelper.Using<XamarinServiceClient, MobileUserView>(client =>
                            client.AuthenticateUserAsync(username, password, App.GetCurrentCultureName(), App.OsType, App.OsVersion));
                    }
                    catch (FaultException<SecurityFault> e)
                    {
                        if (e.Detail?.Message == "UserNotActivated")
                        {
                            // Once the account is activated the same credentials are tried again.
                            await PopupNavigation.Instance.PushAsync(new LoginVerificationPopupPage(username, () => LoginClickedCommand.Execute(null)));
                            return;
                        }
                        // Any other security fault code is turned into a message by
                        // SecurityErrorsHelper.
                        ErrorMessage = SecurityErrorsHelper.GetErrorDetailsFromCode(e.Detail?.Message);
                        return;
                    }
                    catch (Exception e) when (ServiceHelper.CheckExceptionServiceUnreachable(e) != ServiceHelper.ServiceStatus.OtherFail)
                    {
                        // The server cannot be reached: the account cached by an earlier online
                        // login, unlocked with the same password, lets the driver work offline.
                        user = await App.TryToRetrieveCachedUser(username, password);
                        if (user == null)
                        {
                            // NoNetwork asks the driver to check the connection; any other
                            // unreachable status reports that the service cannot be reached.
                            ErrorMessage = ServiceHelper.CheckExceptionServiceUnreachable(e) == ServiceHelper.ServiceStatus.NoNetwork
                                ? TextResources.check_internet_connection
                                : TextResources.v4_service_unreachable;
                            return;
                        }
                        offline = true;
                    }
                    catch (Exception e)
                    {
                        // This exception is not a reachability failure, so the cached account is
                        // not tried and a general login error is shown.
                        await EventManager.LogException(e);
                        ErrorMessage = TextResources.error_login;
                        return;
                    }
                }

                // The identity is set on both paths, and the offline flag records which path
                // produced it.
                App.SetIdentity(user, new PasswordHash(password), offline);
                if (!offline)
                {
                    // Only an online login refreshes the cached account, so the offline path
                    // always depends on the last online login.
                    await App.CacheUserData(user, password);
                    if (SettingsHelper.SettingsNeedUpload())
                    {
                        // A failed upload keeps the flag set, so it is tried again next time.
                        try
                        {
                            await SettingsHelper.UploadSettings();
                        }
                        catch (Exception e)
                        {
                            await EventManager.LogException(e);
                        }
                    }
                }
                // Remembering the username hides the terms box on later visits, as LoadAsync
                // shows.
                Preferences.Set(PreferenceKeys.LastUsername, username);
                // The password is cleared only after a successful login; after a failed one it
                // stays in the field for another try.
                Password = string.Empty;

                try
                {
                    // Failures in the post-login routine are logged and do not stop the main
                    // screen from opening.
                    await App.DoPostLoginRoutine();
                }
                catch (Exception e)
                {
                    await EventManager.LogException(e);
                }

                // Setting the main page and pushing popups are UI work, so they run on the main
                // thread.
                await App.InvokeOnMainThreadAsync(async () => await ShowMainScreen(offline));
            }
            finally
            {
                IsLoading = false;
            }
        }

        async Task ShowMainScreen(bool offline)
        {
            var mainMenu = new MainMenu();
            // Setting MainPage replaces the login page, so the driver cannot navigate back to it.
            Application.Current.MainPage = mainMenu;

            if (offline)
            {
                // An offline login shows only this warning and skips the details confirmation,
                // which needs server data.
                new SimpleMessagePopup(TextResources.offline, TextResources.ok_upper, TextResources.v4_offline_warning_message).Show();
                return;
            }

            // The driver is asked once to confirm the details the server holds; answering No
            // opens the driver profile to correct them.
            if (!Preferences.Get(PreferenceKeys.UserInfoConfirmed, false))
            {
                var popup = new ConfirmUserDataPopupPage();
                // The handler pushes the profile page onto the menu's detail page, so the profile
                // opens inside the main menu.
                MessagingCenterHelper.SubscribeOnce<ConfirmUserDataViewModel, bool>(this, popup, "RedirectToDriverDetails",
                    async (sender, redirect) => await mainMenu.Detail.Navigation.PushAsync(new DriverProfilePage()));
                await PopupNavigation.Instance.PushAsync(popup);
            }
        }
    }
}
