/*
 * Plain data classes with no base interface hold document, location, tracking-activity and vehicle
 * fields. FlatCarSelectorGroup and JobActionRecord are IEntityBase entities tied to a vehicle.
 * Every property of EncryptedDocument reappears with the same name and type in DocumentModel. The
 * EncryptionVersion constant of EncryptedDocument seeds DocumentModel.EncryptionVersion. Each
 * class here only stores values and has no methods or validation.
 */
using System;
using System.Collections.Generic;
using www.ralrador.com.MoDel.Entities;
using MoDel.Shared.Security;

namespace MoDel.DataLayer.Entities
{
	public class EncryptedDocument
	{
		/// <summary>
		/// DocumentModel reads this as its initial EncryptionVersion, so changing it affects new
		/// DocumentModel instances while existing ones keep the version they were given.
		/// </summary>
		public const int EncryptionVersion = 0;

		public string UserName { get; set; }

		public string UserPhone { get; set; }

		//Customer
		public string CustomerEmail { get; set; }
		public string CustomerEmailCC { get; set; }
		public string AuctionHouseEmail { get; set; }

		// Delivery driver
		public string DeliveryDriverName { get; set; }

		public ICollection<PictureFieldValue2> FormControlPictures { get; set; }

		public ICollection<PictureFieldValue2> Pictures { get; set; }

		public ICollection<NoteFieldValue2> Notes { get; set; }

		public ICollection<PictureFieldValue2> NestedPictures { get; set; }

		public ICollection<FlatCarRecord> FlatCars { get; set; }

		public ICollection<NoteFieldValue2> NotesHistory { get; set; }
	}

	/// <summary>
	/// Holds only a coordinate pair; EncryptedTrackingActivity adds a device number and activity
	/// text to the same two values.
	/// </summary>
	public class EncryptedLocationData
	{
		public double Longitude { get; set; }

		public double Latitude { get; set; }
	}

	public class EncryptedTrackingActivity
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public string DeviceNo { get; set; }
		public string ActivityData { get; set; }
	}

	public class EncryptedVehicle
	{
		/// <summary>
		/// Kept separate from EncryptedDocument.EncryptionVersion, although both are 0, so vehicle
		/// and document payload versions can differ.
		/// </summary>
		public const int EncryptionVersion = 0;

		public string DealerName { get; set; }

		public string LeaseName { get; set; }

		public string GroupName { get; set; }

		public string EndUserName { get; set; }

		public string Notes { get; set; }

		public DateTime? FirstRegDate { get; set; }

		public string ExtraFields { get; set; }

		public string TransportingCompanyName { get; set; }

		public string AuctionName { get; set; }

		public string OrderNo { get; set; }

		public string VIN { get; set; }

		public string RadioCode { get; set; }

		public string KeyNumber { get; set; }

		public string ImmobiliserCode { get; set; }

		/// <summary>
		/// VehicleOptions is the only collection here; every other member is a string, apart from
		/// the nullable FirstRegDate.
		/// </summary>
		public ICollection<VehicleOption2> VehicleOptions { get; set; }

		public string DeliveryDriverAddressLine1 { get; set; }
		public string DeliveryDriverAddressLine2 { get; set; }
		public string DeliveryDriverTown { get; set; }
		public string DeliveryDriverCounty { get; set; }
		public string DeliveryDriverPostCode { get; set; }
		public string DeliveryDriverEmail { get; set; }
		public string DeliveryDriverFax { get; set; }
		public string DeliveryDriverFirstName { get; set; }
		public string DeliveryDriverLastName { get; set; }
		public string DeliveryDriverTelephone { get; set; }
		public string DeliveryTransactionAddressLine1 { get; set; }
		public string DeliveryTransactionAddressLine2 { get; set; }
		public string DeliveryTransactionCounty { get; set; }
		public string DeliveryTransactionPostCode { get; set; }
		public string DeliveryTransactionSpecialInstructions { get; set; }
		public string ExternalReference { get; set; }
		public string CollectionName { get; set; }
		public string DriverFullName { get; set; }
		public string CollectionEmail { get; set; }
		public string DefaultCCEmail { get; set; }
		public string IncubatorVehicleNotes { get; set; }
		public string CollectionFullName { get; set; }
		public string DriverEmail { get; set; }
		public string CollectionAddress { get; set; }
		public string CollectionTelephone { get; set; }
		public string CollectionPostcode { get; set; }
		public string CollectionAddress2 { get; set; }
		public string CollectionTown { get; set; }
		public string CollectionCounty { get; set; }
		public string DeliveryFullName { get; set; }
		public string SpecialNotes { get; set; }
	}

	/// <summary>
	/// Ties an array of selectors and a selector name to one vehicle by VehicleUid, with an
	/// optional UserGuid.
	/// </summary>
	public class FlatCarSelectorGroup : IEntityBase, IPrivateEntity
	{
		public long Id { get; set; }

		public FlatCarSelector2[] Selectors { get; set; }

		public Guid VehicleUid { get; set; }

		public string SelectorName { get; set; }

		public Guid? UserGuid { get; set; }
	}

	/// <summary>
	/// Records an amount for one JobAction on a vehicle referenced by its numeric VehicleId rather
	/// than a Guid.
	/// </summary>
	public class JobActionRecord : IEntityBase
	{
		public long Id { get; set; }

		public long VehicleId { get; set; }

		public JobAction JobAction { get; set; }

		public int ActionAmount { get; set; }
	}
}
