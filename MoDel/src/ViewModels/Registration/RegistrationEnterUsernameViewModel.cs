/*
 * Handles the username step of registration. Next first runs the Required attribute check, then
 * asks the service whether the name is free. Either step can add an entry to Errors. Only an empty
 * result saves the username into RegistrationHandler.Data and pushes the password page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MoDel.AttributeValidators;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Views.Registration;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationEnterUsernameViewModel : ViewModelBase
    {
        private string _username;

        public Dictionary<string, string> Errors { get; private set; }

        [Required("v4_err_username_empty")]
        public string Username
        {
            get => _username;
            set => SetProperty(ref _username, value);
        }

        public override void OnAppearing()
        {
            base.OnAppearing();

            Username = RegistrationHandler.Data.Username;
        }

        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            Errors = AttributeValidator.ValidateProperties(this);

            // The service call is made only for a name that passed local validation, so an empty
            // username never reaches the server.
            if (Errors.Count == 0)
                await CheckIfUsernameAvaliable();

            // Raised once, after both checks, so the page shows the local and the server errors
            // together.
            OnPropertyChanged(nameof(Errors));

            if (Errors.Count == 0)
            {
                RegistrationHandler.Data.Username = Username;
                await Navigation.PushAsync(new RegistrationEnterPasswordPage());
            }
        }), CanExecuteCommand);

        /// <summary>
        /// Adds to the dictionary already set by ValidateProperties, so it must run after that
        /// call.
        /// </summary>
        private async Task CheckIfUsernameAvaliable()
        {
            try
            {
                var usernameAvailable = await ServiceHelper.Using(async (XamarinServiceClient client) => await client.CheckIsUsernameAvailableAsync(Username));
                if (!usernameAvailable)
                {
                    Errors["Username"] = TextResources.v4_username_already_taken;
                }
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
                // Any failure, not only a network one, is logged and shown as a connection
                // message. Because an error is added, Next does not move on when the check cannot
                // be completed.
                Errors["Username"] = TextResources.check_internet_connection;
            }
        }
    }
}
