using System.Runtime.CompilerServices;

using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Rg.Plugins.Popup.Services;

using MoDel.UI.Helpers;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PasswordConfirmationPopupPage : PopupPageBase
    {
        public PasswordConfirmationPopupPage() : base() 
        {
            // The view model is set before InitializeComponent so the XAML bindings (UserName,
            // Password, ConfirmCommand) resolve against it.
            InitViewModel(new ViewModels.Popup.PasswordConfirmationViewModel());
            
            InitializeComponent();

            LoadViewModel();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Focus is requested after base.OnAppearing so the password field takes the keyboard
            // as soon as the popup shows; the Focused handler below then applies the iOS fix.
            PasswordET.Focus();
        }

        /// <summary>
        /// For some reason the entry in this view
        /// requires additional fixing on iOS once focussed
        /// Probably because it is rendered inside the popup,
        /// which uses a different iOS element (external to application content (?))
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        void EditorFiltered_Focused(object sender, FocusEventArgs e)
        {
            // The cast assumes the sender is an Entry; the XAML attaches this handler only to
            // PasswordET.
            FieldHelper.PasswordFieldAZERTYFixOnIOS_Focussed((Entry)sender);
        }

        void EditorFiltered_Unfocused(object sender, FocusEventArgs e)
        {
            // Pairs with the Focused handler so the field is restored when focus leaves.
            FieldHelper.PasswordFieldAZERTYFixOnIOS_Unfocussed((Entry)sender);
        }
    }
}
