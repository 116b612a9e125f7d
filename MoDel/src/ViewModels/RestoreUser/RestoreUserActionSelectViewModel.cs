/*
 * Offers two recovery paths. Each command pushes its page (password reset or username recovery)
 * onto the current navigation stack, guarded by CanExecuteCommand.
 */
using MoDel.Helpers;
using Xamarin.Forms;

namespace MoDel.ViewModels.RestoreUser
{
    public class RestoreUserActionSelectViewModel : ViewModelBase
    {
        public Command ResetPasswordCommand => new Command(AsyncCommand(async () =>
        {
            await Navigation.PushAsync(new Views.RestoreUser.PasswordResetUserDataPage());
        }), CanExecuteCommand);
        
        public Command ResetUsernameCommand => new Command(AsyncCommand(async () =>
        {
            await Navigation.PushAsync(new Views.RestoreUser.RestoreUserRecoverUsernamePage());
        }), CanExecuteCommand);
    }
}
