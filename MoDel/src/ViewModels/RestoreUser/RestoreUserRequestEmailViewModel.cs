/*
 * Fills RequestCodeViewModelBase for username recovery, where no code is typed in. The four
 * details given to the constructor are sent in an SMS request. Confirming does nothing, the code
 * entry is hidden, and Next is enabled only once the request was made and nothing is busy.
 * Completing replaces the main page with the login page.
 */
using System;
using System.Threading.Tasks;
using MoDel.Helpers;
using MoDel.Views;
using Xamarin.Forms;

namespace MoDel.ViewModels.RestoreUser
{
    public class RestoreUserRequestEmailViewModel : RequestCodeViewModelBase
    {
        /// <summary>
        /// Read-only after construction; ResendConfirmationCode sends all four fields with the
        /// request.
        /// </summary>
        private readonly string firstName;
        private readonly string lastName;
        private readonly string phoneNumber;
        private readonly string email;

        public RestoreUserRequestEmailViewModel(string firstName, string lastName, string phoneNumber, string email)
        {
            this.firstName = firstName;
            this.lastName = lastName;
            this.phoneNumber = phoneNumber;
            this.email = email;
        }

        public override void OnAppearing()
        {
            base.OnAppearing();
            ContentTitle = Resx.TextResources.v4_request_user_name;
            // Null, unlike the other texts, so this page shows no first description.
            ContentDescription = null;
            LoadingContentDescription = Resx.TextResources.v4_request_user_name_description2;
            InitialButtonTitle = Resx.TextResources.v4_send_username;
            ActionTitle = Resx.TextResources.v4_take_me_to_login_page;
        }

        /// <summary>
        /// Requires a request to have been made, since there is no typed code to check.
        /// </summary>
        public override bool CanClickNext => !IsBusy && HasRequestedTheCode;

        /// <summary>
        /// Hides the code field, because this flow sends the username instead of a code.
        /// </summary>
        public override bool ShowEditText => false;

        protected override Task CompletePage()
        {
            Application.Current.MainPage = new TransparentNavigationPage(new LoginPage());

            // Returns an already completed task, as this page does no asynchronous work when it
            // finishes.
            return Task.FromResult(true);
        }

        protected override Task ConfirmTheCode()
        {
            // A completed task with no request: there is nothing to confirm on this page.
            return Task.FromResult(true);
        }

        protected override Task ResendConfirmationCode()
        {
            return DoRequest(ServiceHelper.Using(async (XamarinServiceClient client) =>
            {
                await client.SendUsernameSMSAsync(firstName, lastName, phoneNumber, email);
            }));
        }
    }
}
