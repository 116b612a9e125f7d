/*
 * Shows a popup for confirming a PIN code for one vehicle: vehicle details go into the view model
 * the XAML supplies, loading starts without waiting, and pinCodeET gets focus on appearing.
 */
using MoDel.ViewModels.Popup;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MoDel.Helpers;

#pragma warning disable IDE1006, IDE0090

namespace MoDel.Views.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PinCodeConfirmationPopupPage : PopupPage
    {
        readonly PinCodeConfirmationViewModel _viewModel;

        public PinCodeConfirmationPopupPage(long vehicleId, string regNo, string vehicleTypeImage, bool updateCachedPassword)
        {
            InitializeComponent();
            // The view model comes from the XAML, so this must follow InitializeComponent; a
            // binding context of another type throws InvalidCastException here.
            _viewModel = (PinCodeConfirmationViewModel)BindingContext;
            _viewModel.RegNo = regNo;
            _viewModel.VehicleId = vehicleId;
            _viewModel.VehicleTypeImage = vehicleTypeImage;
            _viewModel.ShouldUpdateCachedPassword = updateCachedPassword;

            // Comes after the four assignments above, so they are already set when Init and
            // LoadAsync run.
            _viewModel.Init(this);

            // A constructor cannot await, so loading runs unawaited and the popup may show before
            // it finishes.
            TaskHelper.RunUnattended(async () => await _viewModel.LoadAsync());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so focus returns to pinCodeET each time the popup is
            // shown.
            pinCodeET.Focus();
        }
    }
}
