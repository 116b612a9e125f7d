/*
 * Carries out the confirmation-code step of a password reset for a given email and username. The
 * base class decides when these overrides run. Requesting sends the email, username and current
 * culture to the service, confirming validates the entered code, and completing opens the
 * new-password page.
 */
using System;
using System.Threading.Tasks;
using MoDel.Helpers;
using MoDel.Resx;
using MoDel.Views.RestoreUser;

namespace MoDel.ViewModels.Registration
{
    public class PasswordResetRequestCodeViewModel : RequestCodeViewModelBase
    {
        readonly string email;
        readonly string username;

        public PasswordResetRequestCodeViewModel(string email, string username)
        {
            this.email = email;
            this.username = username;
        }

        /// <summary>
        /// The page texts are set after the base class has done its own appearing work.
        /// </summary>
        public override void OnAppearing()
        {
            base.OnAppearing();
            
            ContentTitle = TextResources.v4_request_confirmation_code;
            ContentDescription = TextResources.v4_request_confirmation_code_description1;
            LoadingContentDescription = TextResources.v4_request_confirmation_code_description2;
            InitialButtonTitle = TextResources.v4_send_the_code;
            ActionTitle = TextResources.btn_next;
        }

        protected override async Task  ResendConfirmationCode()
        {
           await DoRequest(ServiceHelper.Using<XamarinServiceClient>(async client =>
           {
               // The current culture name is passed along with the email and username.
               await client.RequestResetCodeAsync(email, username, App.GetCurrentCultureName());
           }));
        }

        protected override async Task ConfirmTheCode()
        {
            await DoRequest(ServiceHelper.Using<XamarinServiceClient>(async client =>
            {
                await client.ValidateResetCodeAsync(username, VerificationCode);
            }));
        }

        protected override async Task CompletePage()
        {
           // Hands the username and the validated code on to the next page.
           await Navigation.PushAsync(new PasswordResetNewPasswordPage(username, VerificationCode));
        }
    }
    
}
