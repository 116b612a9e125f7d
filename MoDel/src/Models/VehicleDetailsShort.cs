/*
 * Two models derived from VehicleDetailsBase. The short form has postcodes, link flags and a
 * delivery order; the full form has contact, address, driver and notes fields. Each declares its
 * own Color and VehicleOptions instead of getting them from the base. The flags on both are
 * computed from other properties on every read.
 */
using System;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Models
{
    public class VehicleDetailsShort : VehicleDetailsBase
    {
        public string CollectionPostcode { get; set; }

        public string DeliveryPostcode { get; set; }

        public Guid? LinkedVehicleGuid { get; set; }

        /// <summary>
        /// True when a linked vehicle is presented as a special item in the vehicle list.
        /// </summary>
        public bool LinkedInUI { get; set; }

        /// <summary>
        /// Indicates whether the vehicle is a linked vehicle and is a delivery.
        /// </summary>
        public bool LinkedDeliveryVehicle => !IsReturnVehicle && LinkedInUI;

        /// <summary>
        /// Indicates whether the vehicle is a linked vehicle and is a return.
        /// </summary>
        public bool LinkedReturnVehicle => IsReturnVehicle && LinkedInUI;

        /// <summary>
        /// Compares UniqueId, from the base class, with default(Guid). An entry whose UniqueId was
        /// never set therefore reports true.
        /// </summary>
        public bool IsDumyVehicle => UniqueId == default(Guid);

        public bool IsNotDumyVehicle => !IsDumyVehicle;

        /// <summary>
        /// Nullable, so an entry can have no delivery-time position at all.
        /// </summary>
        public int? DeliveryTimeOrder { get; set; }
        
        public string Color { get; set; }
        public VehicleOption2[] VehicleOptions { get; set; }
    }

    /// <summary>
    /// Fuller vehicle record. Each Is...Visible property checks on every read whether its text is
    /// null or empty.
    /// </summary>
    public class VehicleDetails : VehicleDetailsBase
    {
        public string VIN { get; set; }

        public string Notes { get; set; }

        public string DeliveryContact { get; set; }

        public string SpecialNotes { get; set; }

        public string ImportedJobNotes { get; set; }

        public bool IsImportedJobNotesVisible => !string.IsNullOrEmpty(ImportedJobNotes);

        public bool IsSpecialNotesVisible => !string.IsNullOrEmpty(SpecialNotes);

        public bool IsNotesVisible => !string.IsNullOrEmpty(Notes);
        
        /// <summary>
        /// True when Notes or SpecialNotes has text; ImportedJobNotes has no effect. For example,
        /// empty Notes with SpecialNotes "x" gives true.
        /// </summary>
        public bool IsNotesSeperatorVisible => !string.IsNullOrEmpty(Notes) || !string.IsNullOrEmpty(SpecialNotes);

        /// <summary>
        /// Chassis number visibility follows VIN.
        /// </summary>
        public bool IsChassisNumberVisible => !string.IsNullOrEmpty(VIN);

        public string CollectionPostcode { get; set; }

        public string CollectionTelephone { get; set; }

        public string CollectionTelephone2 { get; set; }

        public string CollectionFullName { get; set; }

        public string DeliveryTransactionPostCode { get; set; }

        public string DeliveryDriverTelephone { get; set; }

        public string DeliveryDriverTelephone2 { get; set; }

        public string CollectionAddress { get; set; }

        public string DeliveryAddress { get; set; }

        public string DeliveryDriverName { get; set; }

        public string DeliveryDriverLastName { get; set; }

        public VehicleCardStatusIcon StatusIcon { get; set; }

        public string OrderNo { get; set; }

        public bool SendJobActive { get; set; }

        public string DeliveryTime { get; set; }
        
        public string Color { get; set; }
        public VehicleOption2[] VehicleOptions { get; set; }
    }
}
