/*
 * Shows the entered registration data after the code step. On appearing it removes every page
 * except the login page and itself from the navigation stack, then fills its display fields from
 * RegistrationHandler.Data. Leaving the page calls StartNew. Next replaces the whole main page
 * with a new navigation page that starts at login.
 */
using System.Linq;
using MoDel.Helpers;
using MoDel.Views;
using MoDel.Views.Registration;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationSummaryViewModel : ViewModelBase
    {
        private string _name;
        private string _email;
        private string _mobileNumber;
        private string _username;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Email
        {
            get => _email;
            set => SetProperty(ref _email, value);
        }

        public string MobileNumber
        {
            get => _mobileNumber;
            set => SetProperty(ref _mobileNumber, value);
        }

        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            // Cleared before reading data, so Back from the summary cannot return to any
            // registration step.
            ClearPreviousRegistrationPages();

            var data = RegistrationHandler.Data;
            // Joined with one space; a missing first or last name leaves a leading or trailing
            // space.
            Name = data.FirstName + " " + data.LastName;
            Email = data.EmailAddress;
            // Prefix and number are joined directly, for example "+44" and "7911123456" give
            // "+447911123456". The number was saved without its leading zero.
            MobileNumber = data.PhoneNumberPrefix + data.PhoneNumber;
            Username = data.Username;
        }

        public override void OnDisappearing()
        {
            // Called before base.OnDisappearing, so the next registration starts through StartNew
            // again.
            RegistrationHandler.StartNew();
            base.OnDisappearing();
        }

        private void ClearPreviousRegistrationPages()
        {
            var pages = Navigation.NavigationStack.ToList();
            foreach (var page in pages)
            {
                if (!(page is LoginPage) && !(page is RegistrationSummaryPage))
                    Navigation.RemovePage(page);
            }
        }

        public Command NextClickedCommand => new Command(() =>
        {
            // Setting MainPage drops the current navigation stack entirely instead of popping back
            // to the login page.
            Application.Current.MainPage = new TransparentNavigationPage(new LoginPage());
        });
    }
}
