/*
 * Local document entity that combines form-tracking state with the payload fields
 * EncryptedDocument also declares. The tracking state covers status, vehicle and form links,
 * filling and submission times, and retry counters. It also holds a field dictionary and
 * byte-array forms of the data. The string indexer reads and writes DataSet, so DataSet must be
 * assigned before either accessor is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using www.ralrador.com.MoDel.Entities;
using MoDel.Shared.Extensions;
using MoDel.Shared.Security;

namespace MoDel.DataLayer.Entities
{
	public class DocumentModel : IEntityBase, IEncryptedEntity, IPrivateEntity
	{
		/// <summary>
		/// Starts at the EncryptedDocument.EncryptionVersion constant (0) on each new instance;
		/// being nullable, it can also be cleared.
		/// </summary>
		public int? EncryptionVersion { get; set; } = EncryptedDocument.EncryptionVersion;

		/// <summary>
		/// Puts each new document in the New state for both its form status and its submit status.
		/// </summary>
		public DocumentModel()
		{
			Status = DocumentStatus.New;
			SubmitStatus = SubmitDocumentStatus.New;
		}

		public long Id { get; set; }

		public DocumentStatus Status { get; set; }

		public SubmitDocumentStatus SubmitStatus { get; set; }

		public int SigningCount { get; set; }

		public long VehicleId { get; set; }

		public bool IsMandatory { get; set; }

		public long ParentDocumentId { get; set; }

		public Guid Guid { get; set; }

		public int Sequence { get; set; }

		public long FormId { get; set; }

		public DateTime? FillingStarted { get; set; }

		public DateTime? FillingFinished { get; set; }

		public DateTime? SubmittedAt { get; set; }

		// from here EncryptedDocument data

		public string UserName { get; set; }

		public string AgentFullName { get; set; }

		public string UserPhone { get; set; }

		//Customer
		public string CustomerEmail { get; set; }
		public string CustomerEmailCC { get; set; }
		public string AuctionHouseEmail { get; set; }

		// Delivery driver
		public string DeliveryDriverName { get; set; }

		public Dictionary<string, FieldValueBase2> DataSet { get; set; }

		public byte[] EncryptedDataSet { get; set; }

		public string SecurityKey { get; set; }

		public ICollection<PictureFieldValue2> Pictures { get; set; }
		public ICollection<PictureFieldValue2> FormControlPictures { get; set; }

		public ICollection<NoteFieldValue2> Notes { get; set; }

		public ICollection<PictureFieldValue2> NestedPictures { get; set; }

		public ICollection<FlatCarRecord> FlatCars { get; set; }

		public bool IsRejected { get; set; }

		public ICollection<NoteFieldValue2> NotesHistory { get; set; }

		public Guid VehicleUid { get; set; }

		public long ProfileId { get; set; }

		public byte[] EncryptedData { get; set; }

		/// <summary>
		/// Computed on every read from EncryptedData through the IsNotEmpty extension, and it has
		/// no setter; IsEncryptedInDb is stored separately.
		/// </summary>
		public bool IsEncrypted => EncryptedData.IsNotEmpty();

		public bool IsEncryptedInDb { get; set; }

		public ICollection<Guid> ImageGuids { get; set; }

		public int SendingAttempt { get; set; }

		public DateTime? FailedAt { get; set; }

		public Guid? UserGuid { get; set; }

		public FieldValueBase2 this[string key]
		{

			get
			{
				// A missing key leaves value at its default, so the getter returns that instead of
				// throwing KeyNotFoundException as DataSet[key] would.
				DataSet.TryGetValue(key, out var value);
				return value;
			}

			set
			{
				DataSet[key] = value;
			}
		}
	}
}
