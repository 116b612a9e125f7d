/*
 * Sends and checks the registration confirmation code, using the flow in RequestCodeViewModelBase.
 * On appearing it sets the page texts and removes from the navigation stack every page except the
 * login and code pages, so Back cannot reach the earlier registration steps. The code is requested
 * for the stored Username and checked against the stored UserGuid. Completing the page pushes the
 * summary.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using MoDel.Helpers;
using MoDel.Views;
using MoDel.Views.Registration;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationRequestCodeViewModel : RequestCodeViewModelBase
    {
        public override void OnAppearing()
        {
            base.OnAppearing();

            ContentTitle = Resx.TextResources.v4_request_confirmation_code;
            ContentDescription = Resx.TextResources.v4_request_confirmation_code_description1;
            LoadingContentDescription = Resx.TextResources.v4_request_confirmation_code_description2;
            InitialButtonTitle = Resx.TextResources.v4_send_the_code;
            ActionTitle = Resx.TextResources.btn_next;
            // Runs after the texts are set, on each appearing, once the registration pages are
            // already on the stack.
            ClearPreviousRegistrationPages();
        }

        private void ClearPreviousRegistrationPages()
        {
            // The stack is copied with ToList first, so removing pages does not change the
            // sequence being looped over.
            var pages = Navigation.NavigationStack.ToList();
            foreach (var page in pages)
            {
                if (!(page is LoginPage) && !(page is RequestCodePage))
                    Navigation.RemovePage(page);
            }
        }

        protected override async Task ResendConfirmationCode()
        {
            await DoRequest(ServiceHelper.Using(async (XamarinServiceClient client) =>
            {
                // Sends the current culture name along with the username.
                await client.RequestPasswordConfirmationCodeForUsernameAsync(RegistrationHandler.Data.Username, App.GetCurrentCultureName());
            }));
        }

        protected override async Task ConfirmTheCode()
        {
            await DoRequest(ServiceHelper.Using(async (XamarinServiceClient client) =>
            {
                // UserGuid is nullable, and .Value throws when it has no value, so it must be set
                // before a code is confirmed.
                await client.ValidatePasswordConfirmCodeAsync(RegistrationHandler.Data.UserGuid.Value, VerificationCode);
            }));
        }

        protected override async Task CompletePage()
        {
            await Navigation.PushAsync(new RegistrationSummaryPage());
        }
    }
}
