/*
 * Code-behind for a compiled XAML page that attaches a new recover-username view model, then loads
 * its XAML markup.
 */
using MoDel.ViewModels.RestoreUser;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.RestoreUser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestoreUserRecoverUsernamePage : ContentPageBase
    {
        public RestoreUserRecoverUsernamePage()
        {
            // This runs before InitializeComponent, so the view model is in place when the XAML
            // markup is loaded.
            InitViewModel(new RestoreUserRecoverUsernameViewModel());
            InitializeComponent();
        }
    }
}
