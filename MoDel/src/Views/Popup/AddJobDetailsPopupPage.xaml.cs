/*
 * Shows a popup for adding job details, backed by a view model built from the given vehicle
 * details.
 */
using MoDel.Models;
using MoDel.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddJobDetailsPopupPage : PopupPageBase
    {
        public AddJobDetailsPopupPage(VehicleDetails vehicleDetails)
        {
            InitViewModel(new AddJobDetailsViewModel(vehicleDetails));
            // The XAML is built after the view model is set and before it is loaded.
            InitializeComponent();
            LoadViewModel();
        }
    }
}
