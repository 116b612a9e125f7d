/*
 * Holds the display state of one vehicle job: its identity, registration, dates, documents, type
 * icons, progress and location tracking. Properties backed by fields raise change notices through
 * SetProperty, while the plain auto-properties raise none, so bound views see later changes to
 * those only if something else refreshes them. Derived values such as image names and labels are
 * computed on each read, and those that depend on notifying properties are raised again from that
 * property's setter callback.
 */
using MoDel.DataLayer.Data;
using MoDel.Resx;
using MoDel.ViewModels;
using System;
using System.Collections.Generic;
using www.ralrador.com.MoDel.Entities;
using VehicleType = www.ralrador.com.MoDel.Entities.VehicleType;

namespace MoDel.Models
{
    /// <summary>
    /// Abstract, so only derived types are created; the code here adds no behaviour beyond property
    /// storage and change notices.
    /// </summary>
    public abstract class VehicleDetailsBase : BindableViewModelBaseLite
    {
        float _progress;
        bool _isProgressVisible;
        string _progressText;
        bool _isErrorStatus;
        bool _isLocationTrackingActivated;
        VehicleType _vehicleType;
        bool _isNotLoaded;

        public long Id { get; set; }
        
        public Guid UniqueId { get; set; }

        public Guid? BaseUniqueId { get; set; }

        public long? ProfileId { get; set; }

        public string RegNo { get; set; }

        public string Make { get; set; }

        public string Model { get; set; }

        public string Specification { get; set; }

        public string DeliveryDateLabel { get; set; }

        public string RequiredDate { get; set; }

        public string AvailableDate { get; set; }

        public DateTime? RequiredDateValue { get; set; }
        
        /// <summary>
        /// Computed on each read from IsReturnVehicle, which raises no notice itself.
        /// </summary>
        public string RequiredDateLabel => IsReturnVehicle ? TextResources.requiredDateOfReturn : TextResources.requiredDeliveryDate;

        public bool IsReturnVehicle { get; set; }

        /// <summary>
        /// This is always the negation of IsReturnVehicle and, like it, raises no notice.
        /// </summary>
        public bool IsDeliveryVehicle => !IsReturnVehicle;

        public VehicleSource? VehicleSource { get; set; }

        public string Documents { get; set; }

        public List<DocumentDescription> DocumentDescriptions { get; set; }
        
        public DocumentDescription ExpensesDescription { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// This status is free text and is not linked to the progress or error flags below; setting
        /// it updates none of them.
        /// </summary>
        public string Status { get; set; }

        public VehicleType VehicleType
        {
            get => _vehicleType;
            // Both image names depend on VehicleType, so both are raised when it changes.
            set => SetProperty(ref _vehicleType, value, () =>
            {
                OnPropertyChanged(nameof(VehicleTypeImage));
                OnPropertyChanged(nameof(VehicleTypeImageWhite));
            });
        }

        /// <summary>
        /// Every type other than Van maps to the car image.
        /// </summary>
        public string VehicleTypeImage => VehicleType == VehicleType.Van ? "van.png" : "car.png";

        public string VehicleTypeImageWhite => VehicleType == VehicleType.Van ? "van_white.png" : "car_white.png";

        public string CollectionTown { get; set; }

        public string DeliveryTransactionTown { get; set; }

        /// <summary>
        /// No range is enforced on this value; any float is stored and raised as given.
        /// </summary>
        public float Progress
        {
            get => _progress;
            set => SetProperty(ref _progress, value);
        }

        public string ProgressText
        {
            get => _progressText;
            set => SetProperty(ref _progressText, value);
        }

        /// <summary>
        /// This is a stored flag rather than a value computed from Status, so whoever changes the
        /// job state must set it explicitly.
        /// </summary>
        public bool IsProgressVisible
        {
            get => _isProgressVisible;
            set => SetProperty(ref _isProgressVisible, value);
        }

        /// <summary>
        /// This is also stored rather than derived, so it stays as last set until written again.
        /// </summary>
        public bool IsErrorStatus
        {
            get => _isErrorStatus;
            set => SetProperty(ref _isErrorStatus, value);
        }

        public bool LocationTracking { get; set; }

        public bool IsLocationTrackingActivated
        {
            get => _isLocationTrackingActivated;
            // The callback runs after the new value is stored. For example, with LocationTracking
            // true, turning activation on makes the raised image read "ic_gps_fixed_black.png".
            set => SetProperty(ref _isLocationTrackingActivated, value, () => OnPropertyChanged(nameof(LocationTrackingImage)));
        }

        /// <summary>
        /// With LocationTracking off this is an empty string whatever the activation state; only
        /// activation changes raise a refresh.
        /// </summary>
        public string LocationTrackingImage => LocationTracking
                ? IsLocationTrackingActivated
                    ? "ic_gps_fixed_black.png"
                    : "ic_gps_not_fixed_black.png"
                : "";

        public bool IsNotLoaded
        {
            get => _isNotLoaded;
            set => SetProperty(ref _isNotLoaded, value);
        }

        public Guid? UserGuid { get; set; }

        public DateTime? RemovedAt { get; set; }

        public JobProfileType JobProfile { get; set; }
    }
}
