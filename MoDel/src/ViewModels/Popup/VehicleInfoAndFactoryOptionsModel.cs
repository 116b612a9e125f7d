/*
 * Popup view model showing a vehicle's info and factory options from the page's DataModel.
 * IsVehicleOptionsPresent is true only when VehicleOptions exists and is non-empty, so null data
 * hides the options. The notification image defaults to car.png, and Cancel just closes the popup.
 */
using System;
using System.Windows.Input;
using MoDel.Helpers;
using MoDel.Models;
using Xamarin.Forms;
using MoDel.Entities;
using MoDel.Views.Popup;
using MoDel.Resx;

namespace MoDel.ViewModels.Popup
{
    public class VehicleInfoAndFactoryOptionsModel : ViewModelBase
    {
        private String _notificationTypeImage;

        public VehicleInfoAndFactoryOptionsModel(VehicleInfoAndFactoryOptionsPage.DataModel data)
        {
            this.Data = data;
            NotificationTypeImage = "car.png";
        }

        public VehicleInfoAndFactoryOptionsPage.DataModel Data { get; }
        public bool IsVehicleOptionsPresent => this.Data?.VehicleOptions?.Length > 0;

        public string NotificationTypeImage
        {
            get => _notificationTypeImage;
            set => SetProperty(ref _notificationTypeImage, value);
        }

        public virtual ICommand CancelCommand => new Command(AsyncCommand(async () =>
        {           
            await this.CloseView();

        }));
    }

}
