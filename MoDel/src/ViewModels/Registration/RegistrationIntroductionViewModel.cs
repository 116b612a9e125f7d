/*
 * Starts registration: Next calls RegistrationHandler.StartNew and pushes the first data page, the
 * name step.
 */
using System;
using MoDel.Helpers;
using MoDel.Views.Registration;
using Xamarin.Forms;

namespace MoDel.ViewModels.Registration
{
    public class RegistrationIntroductionViewModel : ViewModelBase
    {
        public Command NextClickedCommand => new Command(AsyncCommand(async () =>
        {
            // Called before any data page is shown. The summary page calls it again when it
            // disappears.
            RegistrationHandler.StartNew();

            await Navigation.PushAsync(new RegistrationEnterNamePage());
        }), CanExecuteCommand);
    }
}
