/*
 * Hosts a password-reset popup that creates its own view model, passes it to the base page, builds
 * the XAML and then loads the view model; the focus handlers pass password entries to FieldHelper.
 */
using MoDel.UI.Helpers;
using MoDel.ViewModels.Popup;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ResetPasswordPopupView : PopupPageBase
    {
        private readonly ResetPasswordViewModel _vm;

        public ResetPasswordPopupView()
        {
            _vm = new ResetPasswordViewModel();
            InitViewModel(_vm);
            InitializeComponent();
            LoadViewModel();
        }

        /// <summary>
        /// The sender is cast to Entry, so wiring this handler or the unfocus one to another
        /// control type throws InvalidCastException.
        /// </summary>
        private void EditorFiltered_Focused(object sender, FocusEventArgs e)
        {
            // Bug in iOS UIEntryFild
            FieldHelper.PasswordFieldAZERTYFixOnIOS_Focussed((Entry)sender);
        }

        private void EditorFiltered_Unfocused(object sender, FocusEventArgs e)
        {
            // Bug in iOS UIEntryFild
            FieldHelper.PasswordFieldAZERTYFixOnIOS_Unfocussed((Entry)sender);
        }
    }
}
