/*
 * Backs a popup that asks for a vehicle's PIN code. VehicleId is read when ConfirmCommand runs, so
 * it must be set first. The command checks the PIN through VehicleHelper in a fresh service scope.
 * On a match it may store the PIN in EntityCache, sends PinCodeConfirmed with the id and PIN, and
 * closes; otherwise it shows the error. Cancel sends PinCodeConfirmationCanceled with the same
 * kind of model and closes.
 */
using Microsoft.Extensions.DependencyInjection;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Resx;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace MoDel.ViewModels.Popup
{
	public class PinCodeConfirmationViewModel : ViewModelBase
	{
		#region Fields

		private string _regNo;
		private string _pinCode;
		private bool _isErrorVisible;
		private string _vehicleTypeImage;

		#endregion Fields

		#region Constructors

		public PinCodeConfirmationViewModel()
		{
			Title = TextResources.v4_enter_pin_code;
			ConfirmCommand = new Command(async () =>
			{
				// One scope serves both the check and the cache update, so both services come from
				// it and are disposed together when the using block ends.
				using (IServiceScope scope = App.CreateScope())
				{
					VehicleHelper vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);
					if (await vehicleHelper.IsPinCodeCorrect(VehicleId, PinCode))
					{
						if (ShouldUpdateCachedPassword)
						{
							UpdateCachedPassword(VehicleId, PinCode, scope);
						}

						MessagingCenter.Send(
							this,
							"PinCodeConfirmed",
							new PinCodeConfirmationModel(VehicleId, PinCode));
						await CloseView();
					}
					else
					{
						IsErrorVisible = true;
					}
				}
			});
		}

		#endregion Constructors

		#region Commands and command methods

		#endregion Commands and command methods

		/// <summary>
		/// Defaults to false, so a confirmed PIN is written to the cache only when a caller opts
		/// in.
		/// </summary>
		public bool ShouldUpdateCachedPassword { get; set; } = false;

		public string RegNo
		{
			get => _regNo;
			set => SetProperty(ref _regNo, value);
		}

		public string PinCode
		{
			get => _pinCode;
			set => SetProperty(ref _pinCode, value);
		}

		public bool IsErrorVisible
		{
			get => _isErrorVisible;
			set => SetProperty(ref _isErrorVisible, value);
		}

		public long VehicleId { get; set; }

		public ICommand ConfirmCommand { get; }

		public new ICommand CancelCommand
		{
			get => new Command(
				AsyncCommand(
					async () =>
					{
						MessagingCenter.Send(
							this,
							"PinCodeConfirmationCanceled",
							new PinCodeConfirmationModel(VehicleId, PinCode));
						await CloseView();
					}),
				CanExecuteCommand);
		}

		public string VehicleTypeImage
		{
			get => _vehicleTypeImage;
			set => SetProperty(ref _vehicleTypeImage, value);
		}

		private void UpdateCachedPassword(long vehicleId, string pinCode, IServiceScope serviceProvider)
		{
			var entityCache = ContextFactory.GetService<EntityCache>(serviceProvider);
			entityCache.AddVehiclePassword(vehicleId, pinCode);
		}
	}
}
