/*
 * Builds the restore-user action selection page, giving it a new view model and then loading its
 * compiled XAML.
 */
using System.Net.Http;
using MoDel.ViewModels.RestoreUser;
using P42.Utils;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.RestoreUser
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RestoreUserActionSelectPage : ContentPageBase
    {
        public RestoreUserActionSelectPage()
        {
            // This runs before InitializeComponent, so the view model is already attached when the
            // XAML is built.
            InitViewModel(new RestoreUserActionSelectViewModel());

            InitializeComponent();
        }
       
    }
}
