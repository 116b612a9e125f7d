/*
 * Backs a yes/no dialog about a vehicle's job details. The constructor stores the vehicle and
 * works out whether its job profile is an on-site inspection. Confirm and Decline record the
 * answer in a field and close the view, and the recorded answer is broadcast under
 * "AddVehicleDialogClosed" only when the view disappears. A third command opens the vehicle's
 * options popup through a helper resolved from a fresh service scope.
 */
using www.ralrador.com.MoDel.Entities;
using MoDel.Models;
using System;
using System.ComponentModel.DataAnnotations;
using Xamarin.Forms;
using MoDel.Extensions;
using System.Windows.Input;
using Microsoft.Extensions.Logging;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Services;
using Microsoft.Extensions.DependencyInjection;
using MoDel.Data;
using MoDel.Helpers;

namespace MoDel.ViewModels
{
    public class AddJobDetailsViewModel : ViewModelBase
    {
        #region Public properties

        public AddJobDetailsViewModel(VehicleDetails vehicleDetails)
        {
            Vehicle = vehicleDetails;
            // Worked out once here, so assigning Vehicle later leaves IsOnSiteInspection
            // unchanged.
            IsOnSiteInspection = Vehicle.JobProfile == JobProfileType.OnSiteInspection;
        }

        private VehicleDetails _vehicle;
        /// <summary>
        /// Holds the answer until OnDisappearing sends it; it stays false unless Confirm sets it.
        /// </summary>
        private bool isAnswerPositive;
        private bool _isOnSiteInspection;

        public bool IsOnSiteInspection { get => _isOnSiteInspection; set => SetProperty(ref _isOnSiteInspection, value); }

        public VehicleDetails Vehicle
        {
            get => _vehicle;
            set
            {
                SetProperty(ref _vehicle, value);
            }
        }
        #endregion Public properties

        public override void OnDisappearing()
        {
            // Subscribers get the answer here rather than from the commands, so one message goes
            // out per disappearance, whichever button closed the view.
            MessagingCenter.Send(this, "AddVehicleDialogClosed", this.isAnswerPositive);
            base.OnDisappearing();
        }

        public ICommand ConfirmCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    // The answer is stored before the view closes, so it is already in place when
                    // OnDisappearing broadcasts it.
                    this.isAnswerPositive = true;
                    await CloseView();
                }), CanExecuteCommand);
            }
        }

        public ICommand DeclineCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    this.isAnswerPositive = false;
                    await CloseView();
                }), CanExecuteCommand);
            }
        }

        public ICommand OpenFactoryOptionsCommand
        {
            get
            {
                return new Command(AsyncCommand(async () =>
                {
                    // The scope and the helper resolved from it are disposed once the popup call
                    // has completed.
                    using var scope = App.CreateScope();
                    var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
                    await vehicleHelper.OpenVehicleOptionsPopup(vehicleOptions: Vehicle.VehicleOptions, regNo: Vehicle.RegNo, make: Vehicle.Make, model: Vehicle.Model, specification: Vehicle.Specification, color: Vehicle.Color);
                }));
            }
        }
    }
}
