/*
 * Status page code-behind: hands a new StatusViewModel to the base page, builds the XAML, then has
 * the base page load the view model.
 */
using MoDel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StatusPage : ContentPageBase
    {
        public StatusPage()
        {
            InitViewModel(new StatusViewModel());
            InitializeComponent();
            LoadViewModel();
        }
    }
}
