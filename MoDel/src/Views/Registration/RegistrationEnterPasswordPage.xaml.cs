/*
 * Code-behind for a registration page that attaches its view model, builds its XAML layout, and
 * hands the focus and unfocus events of an Entry to paired FieldHelper methods.
 */
using MoDel.UI.Helpers;
using MoDel.ViewModels.Registration;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Registration
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RegistrationEnterPasswordPage : ContentPageBase
    {
        public RegistrationEnterPasswordPage()
        {
            InitViewModel(new RegistrationEnterPasswordViewModel());
            InitializeComponent();
        }

        /// <summary>
        /// The cast assumes the handler is attached only to Entry controls; any other sender throws
        /// InvalidCastException.
        /// </summary>
        private void EditorFiltered_Focused(object sender, FocusEventArgs e)
        {
            FieldHelper.PasswordFieldAZERTYFixOnIOS_Focussed((Entry)sender);
        }

        private void EditorFiltered_Unfocused(object sender, FocusEventArgs e)
        {
            FieldHelper.PasswordFieldAZERTYFixOnIOS_Unfocussed((Entry)sender);
        }
    }
}
