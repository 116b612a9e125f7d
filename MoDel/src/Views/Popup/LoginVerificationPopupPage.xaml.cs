/*
 * Builds a login verification popup that pairs a view model, carrying the user name and success
 * callback, with the compiled XAML view.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.ViewModels;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginVerificationPopupPage : PopupPageBase
    {
        public LoginVerificationPopupPage (string username, Action successAction)
        {
            InitViewModel(new LoginVerificationViewModel
                {
                    UserName = username,
                    SuccessAction = successAction
                }
            );
            
            InitializeComponent();
            // Runs only after InitializeComponent has created the page's controls.
            LoadViewModel();
        }
    }
}
