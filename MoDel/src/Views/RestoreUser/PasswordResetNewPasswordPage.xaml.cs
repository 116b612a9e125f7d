/*
 * Shows the password-reset step where a new password is chosen, building its view model from the
 * username and reset code before loading the XAML. Focus changes on password entries are passed to
 * a helper that handles the iOS AZERTY keyboard.
 */
using System.Runtime.CompilerServices;
using MoDel.UI.Controls;
using MoDel.UI.Helpers;
using MoDel.ViewModels;
using MoDel.ViewModels.RestoreUser;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.RestoreUser
{
    [XamlCompilation( XamlCompilationOptions.Compile )]
    public partial class PasswordResetNewPasswordPage : ContentPageBase
    {
        public PasswordResetNewPasswordPage(string username, string resetCode) : base()
        {
            InitViewModel(new PasswordResetNewPasswordViewModel(username, resetCode));

            InitializeComponent();
        }

        private void EditorFiltered_Focused(object sender, FocusEventArgs e)
        {
            // The sender is cast directly, so this handler throws if it is attached to anything
            // other than an Entry.
            FieldHelper.PasswordFieldAZERTYFixOnIOS_Focussed((Entry)sender);
        }

        private void EditorFiltered_Unfocused(object sender, FocusEventArgs e)
        {
            FieldHelper.PasswordFieldAZERTYFixOnIOS_Unfocussed((Entry)sender);
        }
    }
}
