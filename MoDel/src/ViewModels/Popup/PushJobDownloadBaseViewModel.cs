/*
 * Base view model for a popup that previews one pushed job. The constructor copies the
 * registration, postcodes and required date from the DataModel and starts in Preview mode.
 * ConfirmCommand, CancelCommand and RemoveCommand are virtual and null here, for subclasses to
 * override. Subclasses set Error and switch modes through SetMode. OpenFactoryOptionsCommand opens
 * the vehicle options popup for the job's vehicle in a fresh service scope.
 */
using Microsoft.Extensions.DependencyInjection;
using MoDel.Data;
using MoDel.Helpers;
using MoDel.Models;
using MoDel.Resx;
using static MoDel.Views.Popup.PushJobDownloadPopupPage;
using System;
using System.Windows.Input;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.ViewModels.Popup
{
	public class PushJobDownloadBaseViewModel : ViewModelBase
	{
		#region Fields

		private string _vehicleTypeImage;
		private string _notificationTypeImage;
		private string _collectionPostcode;
		private string _deliveryPostcode;
		private DateTime? _requiredDate;
		private Mode _mode;
		private float _progress;
		private string _proressText;
		private bool _isOnSiteInspection;
		private string _error;

		#endregion Fields

		/// <summary>
		/// HasRemoveButton and IsReadOnly have no setters, so the constructor arguments fix them
		/// for the popup's lifetime. NotificationTypeImage starts as car.png for every job.
		/// </summary>
		public PushJobDownloadBaseViewModel(DataModel data, bool withRemoveButton, bool isReadOnly)
		{
			Data = data;
			RegNo = data.RegNo;
			CollectionPostcode = data.CollectionPostcode;
			DeliveryPostcode = data.DeliveryPostcode;
			RequiredDate = data.RequiredDate;
			NotificationTypeImage = "car.png";
			IsReadOnly = isReadOnly;
			HasRemoveButton = withRemoveButton;
			IsOnSiteInspection = data.JobProfile == JobProfileType.OnSiteInspection;
			SetMode(Mode.Preview);
		}

		#region Properties

		public DataModel Data { get; }

		public string RegNo { get; }

		public bool HasRemoveButton { get; }

		public string Error
		{
			get => _error;
			protected set => SetProperty(ref _error, value);
		}

		public bool IsOnSiteInspection
		{
			get => _isOnSiteInspection;
			set => SetProperty(ref _isOnSiteInspection, value);
		}

		public float Progress
		{
			get => _progress;
			set => SetProperty(ref _progress, value);
		}

		public string ProgressText
		{
			get => _proressText;
			set => SetProperty(ref _proressText, value);
		}

		public string CollectionPostcode
		{
			get => _collectionPostcode;
			set => SetProperty(ref _collectionPostcode, value);
		}

		public string DeliveryPostcode
		{
			get => _deliveryPostcode;
			set => SetProperty(ref _deliveryPostcode, value);
		}

		public DateTime? RequiredDate
		{
			get => _requiredDate;
			set => SetProperty(ref _requiredDate, value);
		}

		public string NotificationTypeImage
		{
			get => _notificationTypeImage;
			set => SetProperty(ref _notificationTypeImage, value);
		}

		public virtual ICommand ConfirmCommand { get; }

		public virtual ICommand CancelCommand { get; }

		public virtual ICommand RemoveCommand { get; }

		public virtual string CancelText => TextResources.cancel;

		/// <summary>
		/// Exactly one mode is active, and the three Is...Mode flags are derived from it.
		/// </summary>
		public enum Mode
		{
			Preview,
			Loading,
			Downloading
		}

		public bool IsPreviewMode => _mode == Mode.Preview;

		public bool IsLoadingMode => _mode == Mode.Loading;

		public bool IsDownloadingMode => _mode == Mode.Downloading;

		public bool IsReadOnly { get; }

		#endregion Properties

		#region Commands and command methods

		/// <summary>
		/// Raises change events for all three flags, because each is computed from _mode and is
		/// bound separately. For example, moving from Preview to Loading turns IsPreviewMode false
		/// and IsLoadingMode true in one call.
		/// </summary>
		protected void SetMode(Mode mode)
		{
			_mode = mode;

			OnPropertyChanged(nameof(IsPreviewMode));
			OnPropertyChanged(nameof(IsLoadingMode));
			OnPropertyChanged(nameof(IsDownloadingMode));
		}

		#endregion Commands and command methods

		public string VehicleTypeImage
		{
			get => _vehicleTypeImage;
			set => SetProperty(ref _vehicleTypeImage, value);
		}

		/// <summary>
		/// A new command is built on each read. The helper receives the options, registration,
		/// make, model, derivative and colour straight from Data.
		/// </summary>
		public ICommand OpenFactoryOptionsCommand => new Command(
			AsyncCommand(
				async () =>
				{
					using (IServiceScope scope = App.CreateScope())
					{
						VehicleHelper vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);

						await vehicleHelper.OpenVehicleOptionsPopup(
							Data.VehicleOptions,
							Data.RegNo,
							Data.Make,
							Data.Model,
							Data.Derivative,
							Data.Color);
					}
				}));
	}
}
