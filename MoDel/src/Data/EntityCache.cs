/*
 * Keeps three per-instance LRU caches of forms, documents and vehicles over one DataContext, each
 * filled on a miss by a loader that queries the database and, for documents and vehicles, decrypts
 * with a key hash. That key is looked up per vehicle in two static maps shared by all instances:
 * vehicle to account guid, and vehicle to PIN-derived hash. A vehicle's key must be registered,
 * through SaveVehicle, AddVehiclePassword or AddVehicleUserGuid, before its vehicle or documents
 * can be loaded; otherwise the loaders yield null. Writes encrypt and save the entity, then cache
 * the plaintext object under the saved id.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using Microsoft.EntityFrameworkCore.Metadata;
using MoDel.DataLayer.Data;
using MoDel.Logging;
using www.ralrador.com.MoDel.Entities;
using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Helpers;
using MoDel.Localization;
using MoDel.Models;
using MoDel.Security;
using MoDel.Shared.Extensions;

namespace MoDel.Data
{
	public class EntityCache
	{
		/// <summary>
		/// Static and keyed by vehicle id, so a PIN hash registered through any instance is visible
		/// to all; SaveVehicle fills it only for unauthenticated saves.
		/// </summary>
		private static readonly ConcurrentDictionary<long, PasswordHash> _vehiclePasswords = new ConcurrentDictionary<long, PasswordHash>();
		/// <summary>
		/// Vehicle id to owning account guid; GetVehiclePasswordHash checks this before the PIN
		/// hashes.
		/// </summary>
		private static readonly ConcurrentDictionary<long, Guid> _vehicleUserGuids = new ConcurrentDictionary<long, Guid>();
		
		/// <summary>
		/// Capacities passed to each LruCache below.
		/// </summary>
		private const int DOCUMENT_CACHE_SIZE = 20;
		private const int FORM_CACHE_SIZE     = 20;
		private const int VEHICLE_CACHE_SIZE  = 5;
		
		private readonly LruCache<long, Form2>           _formCache;
		private readonly LruCache<long, DocumentModel>    _documentCache;
		private readonly LruCache<long, Vehicle2>        _vehicleCache;
		
		public EntityCache(DataContext ctx)
		{
			Context = ctx;

			// Miss loader; it yields null on a query error, a missing row, no registered key for
			// the document's vehicle, or a decryption error, so callers cannot tell these cases
			// apart.
			_documentCache = new LruCache<long, DocumentModel>(DOCUMENT_CACHE_SIZE, async (key) =>
			{
				DocumentModel document;
				try
				{
					document = await Context.Documents.Where(d => d.Id == key).FirstOrDefaultAsync();
				}
				catch (Exception e)
				{
					await EventManager.LogException(e, EventLevel.Fatal, $"DocumentCache - Failed to get document with Id={key}");
					return null;
				}

				if (document == null)
					return null;

				// The key belongs to the document's vehicle, so a document is unreadable until
				// that vehicle's guid or PIN is registered.
				byte[] documentPasswordHash = GetDocumentPasswordHash(document);

				if (documentPasswordHash == null)
				{
					await EventManager.LogEvent(EventLevel.Warning, $"DocumentCache - Password hash is null for document with Id={key} and vehicle with Id={document.VehicleId}");
					
					return null;
				}
				
				// Stays null if Decrypt throws, so the failure is returned like a missing row.
				DocumentModel decryptedDocument = null;
				try
				{
					decryptedDocument = EntityEncryption.Decrypt(document, documentPasswordHash);
				}
				catch (Exception e)
				{
					await EventManager.LogException(e, EventLevel.Fatal, $"DocumentCache - Failed to decrypt document with Id={key}");
				}

				return decryptedDocument;
			});
			
			_formCache = new LruCache<long, Form2>(FORM_CACHE_SIZE, async (key) =>
			{
				Form2 form;
				try
				{
					// Forms are returned as stored, with no decryption step.
					form = await Context.Forms.Where(f => f.Id == key).FirstOrDefaultAsync();
				}
				catch (Exception e)
				{
					await EventManager.LogException(e, EventLevel.Fatal, $"FormCache - Failed to get form with Id={key}");
					return null;
				}
				
				return form;
			});

			_vehicleCache = new LruCache<long, Vehicle2>(VEHICLE_CACHE_SIZE, async (key) =>
			{
				Vehicle2 vehicle;
				try
				{
					// AsNoTracking leaves the cached vehicle detached from Context.
					vehicle = await Context.AllVehicles.AsNoTracking().Where(v => v.Id == key).FirstOrDefaultAsync();
				}
				catch (Exception e)
				{
					await EventManager.LogException(e, EventLevel.Fatal, $"VehicleCache - Failed to get vehicle with Id={key}");
					return null;
				}
				
				if (vehicle == null)
				{
					await EventManager.LogEvent(EventLevel.Warning, $"VehicleCache - Vehicle with Id={key} is null");
					return null;
				}
				
				Vehicle2 decryptedVehicle = null;

				try
				{
					// Unlike the document loader there is no null check on the hash; any exception
					// from lookup or Decrypt is logged and null returned.
					byte[] passwordHash = GetVehiclePasswordHash(key);
					decryptedVehicle = EntityEncryption.Decrypt(vehicle, passwordHash);
				}
				catch (Exception e)
				{
					await EventManager.LogException(e, EventLevel.Fatal, $"VehicleCache - Failed to decrypt vehicle with Id={key}");
				}

				return decryptedVehicle;
			});
			
		}
		
		public DataContext Context { get; }

		/// <summary>
		/// Set by VehicleDownloadHelper.PrepareJobData for the final save of a downloaded job and
		/// cleared after it.
		/// </summary>
		public static bool ShouldSave { get; set; }
		
		#region DocumentCache

		/// <summary>
		/// Overwrites any earlier hash for this vehicle.
		/// </summary>
		public void AddVehiclePassword(long vehicleId, string pinCode)
		{
			var hash = new PasswordHash(pinCode);
			_vehiclePasswords[vehicleId] = hash;
		}
		
		public byte[] GetDocumentPasswordHash(DocumentModel document)
		{
			return GetVehiclePasswordHash(document.VehicleId);
		}
		
		/// <summary>
		/// An account guid match wins over a PIN hash; e.g. vehicle 7 mapped to the current
		/// identity returns the user security hash even if a PIN hash is also stored. A guid of
		/// another account falls through to the PIN hash, and null means neither is known.
		/// </summary>
		public byte[] GetVehiclePasswordHash(long vehicleId)
		{
			// check if under authenticated account
			if (_vehicleUserGuids.TryGetValue(vehicleId, out var userGuid))
			{
				if (userGuid == App.CurrentIdentity.Guid)
				{
					return EntityEncryption.GetUserSecurityHash();
				}
			}
			
			
			if (_vehiclePasswords.TryGetValue(vehicleId, out var passwordHash))
				return passwordHash.Value;

			return null;
		}

		/// <summary>
		/// True when no PIN hash is stored, so a vehicle known only by its account guid counts as
		/// expired.
		/// </summary>
		public bool IsVehiclePasswordExpired(long vehicleId)
		{
			return !_vehiclePasswords.TryGetValue(vehicleId, out var passwordHash) || passwordHash.IsExpired;
		}

		/// <summary>
		/// Does nothing when the vehicle has no PIN hash.
		/// </summary>
		public void RenewPasswordExpiration(long vehicleId)
		{
			if (_vehiclePasswords.TryGetValue(vehicleId, out var passwordHash))
			{
				passwordHash.RenewExpiration();
			}
		}
		
		public async Task<Form2> GetForm(long id)
		{
			Form2 form = await _formCache.GetOrCreate(id);
			
			// if form is null, then there's not form with that Id (obvious) or something went wrong (not obvious)
			return form;
		}
		
		public async Task<DocumentModel> GetDocument(long id)
		{
			DocumentModel document = await _documentCache.GetOrCreate(id);
			return document;
		}

		/// <summary>
		/// After saving, the database-generated id from encryptedDocument is copied onto the
		/// plaintext document, and that plaintext instance is cached so GetDocument returns it
		/// without decrypting.
		/// </summary>
		public async Task AddDocument(DocumentModel document)
		{
			var encryptedDocument = EntityEncryption.Encrypt(document, GetDocumentPasswordHash(document));
			
			Context.Add(encryptedDocument);
			await Context.SaveChangesAsync();
			
			long documentId = encryptedDocument.Id;
			document.Id = documentId;

			_documentCache.Put(documentId, document);
		}

		/// <summary>
		/// Replaces cache entries with the given instances only; nothing is encrypted or written to
		/// the database.
		/// </summary>
		public void UpdatedCachedDocuments(List<DocumentModel> documents)
		{
			foreach (var document in documents)
			{
				_documentCache.Put(document.Id, document);
			}
		}

		/// <summary>
		/// Encrypts with the vehicle key and upserts, without touching the document cache. A
		/// concurrency conflict is retried once with the local values; a second conflict, or a
		/// conflicting entry of another type, propagates.
		/// </summary>
		public async Task SaveDocument(DocumentModel document)
		{
			var encryptedDocument = EntityEncryption.Encrypt(document, GetDocumentPasswordHash(document));

			try
			{
				encryptedDocument.IsEncryptedInDb = true;
				Context.AddOrUpdate(encryptedDocument);
				await Context.SaveChangesAsync();
			}
			catch (DbUpdateConcurrencyException ex)
			{
				foreach (var entry in ex.Entries)
				{
					if (entry.Entity is DocumentModel)
					{
						PropertyValues proposedValues = entry.CurrentValues;
            			PropertyValues databaseValues = entry.GetDatabaseValues();

            			foreach(IProperty property in proposedValues.Properties)
            			{
            				object proposedValue = proposedValues[property];
            				object databaseValue = databaseValues[property];
            				object valueToWrite;
            				
            				// Both branches leave the proposed value: when the two are equal,
            				// databaseValue equals proposedValue; e.g. proposed "A" against stored
            				// "B" writes "A".
            				if (!Equals(proposedValue, databaseValue))
            				{
            					valueToWrite = proposedValue;
            				}
            				else
            				{
            					valueToWrite = databaseValue;
            				}
            				
            				proposedValues[property] = valueToWrite;
            			}

            			// Resetting the original values to the current database row makes the
            			// retry's concurrency check match, so the local values overwrite the row.
            			entry.OriginalValues.SetValues(databaseValues);
					}
					else
					{
						throw new NotSupportedException("Unexpected concurrency conflicts for " + entry.Metadata.Name);
					}
				}

				await Context.SaveChangesAsync();
			}
		}

		public void ClearDocuments()
		{
			_documentCache.Clear();
		}
		
		public void RemoveDocument(long documentId)
		{
			_documentCache.Remove(documentId);
		}
		
		/// <summary>
		/// Only evicts cached entries; database rows stay. Query filters are ignored so every row
		/// of this vehicle and user is found, with the user defaulting to the current identity.
		/// </summary>
		public async Task RemoveDocumentsByVehicleId(long vehicleId, Guid? userGuid = null)
		{
			Guid guid = userGuid ?? App.CurrentIdentity.Guid;
			
			var documentIds = await Context.Documents.IgnoreQueryFilters().Where(d => d.VehicleId == vehicleId && d.UserGuid == guid).Select(d => d.Id).ToListAsync();

			if (documentIds.IsNotEmpty())
			{
				foreach (var documentId in documentIds)
				{
					RemoveDocument(documentId);
				}
			}
		}
		
		#endregion
		
		
		#region VehicleCache

		public async Task<Vehicle2> GetVehicle(long id)
		{
			Vehicle2 vehicle = await _vehicleCache.GetOrCreate(id);
			
			return vehicle;
		}
		
		/// <summary>
		/// UserGuid is stamped before encryption so it is stored with the row. Afterwards exactly
		/// one key source is registered, the account guid when authenticated, else the PIN hash, so
		/// later loads of this vehicle and its documents can decrypt.
		/// </summary>
		public async Task SaveVehicle(Vehicle2 vehicle, string pinCode)
		{
			if (App.CurrentIdentity.IsAuthenticated)
			{
				Guid userGuid = App.CurrentIdentity.Guid;
				vehicle.UserGuid = userGuid;
			}
			var encryptedVehicle = EntityEncryption.Encrypt(vehicle, pinCode);
			encryptedVehicle.IsEncryptedInDb = true;
			
			Context.AddOrUpdate(encryptedVehicle);
			await Context.SaveChangesAsync();
			
			long vehicleId = encryptedVehicle.Id;
			vehicle.Id = vehicleId;

			if (App.CurrentIdentity.IsAuthenticated)
			{
				Guid userGuid = App.CurrentIdentity.Guid;
				AddVehicleUserGuid(vehicleId, userGuid);
			}
			else
			{
				AddVehiclePassword(vehicleId, pinCode);
			}

			_vehicleCache.Put(vehicleId, vehicle);
		}

		public void AddVehicleUserGuid(long vehicleId, Guid userGuid)
		{
			_vehicleUserGuids[vehicleId] = userGuid;
		}

		public void RemoveVehicle(long vehicleId)
		{
			_vehicleCache.Remove(vehicleId);
		}
		
		/// <summary>
		/// With decryptVehicle the vehicle comes through the cache loader and is decrypted;
		/// otherwise a cached plaintext entry is used if present, else the raw row, which may still
		/// hold stored encrypted values.
		/// </summary>
		public async Task<T> GetVehicleDetails<T>(long vehicleId, bool populateDocumentDescriptions = true, bool decryptVehicle = false) where T : VehicleDetailsBase, new()
		{
			Vehicle2 vehicle;
			if (decryptVehicle)
			{
				vehicle = await GetVehicle(vehicleId);
			}
			else if (!_vehicleCache.TryGetValue(vehicleId, out vehicle))
			{
				vehicle = await Context.AllVehicles.AsNoTracking().Where(v => v.Id == vehicleId).FirstOrDefaultAsync();
			}


			if (vehicle == null)
				return null;
			T vehicleDetails = Mapper.Map<T>(vehicle);
			// Tracking counts as active if any row for this vehicle is neither removed, completed
			// nor paused.
			bool isLocationTrackingActivated = await Context.ActiveVehicles
				.Where(
					av => av.VehicleId == vehicleId &&
					      !av.Removed &&
					      !av.Completed &&
					      !av.Paused
				).AnyAsync();
			vehicleDetails.IsLocationTrackingActivated = isLocationTrackingActivated;

			bool sendJobActive = false;
			// SendJobActive is copied only for VehicleDetails; for any other T it stays false and
			// the custom ordering below is skipped.
			if (vehicleDetails is VehicleDetails details)
			{
				sendJobActive = vehicle.SendJobActive;
				details.SendJobActive = sendJobActive;	
			}
			
			
			if (populateDocumentDescriptions)
			{
				int submittedDocumentsCount = 0;
				int totalDocumentsCount = 0;
				
				try
				{
					var statusTranslation = new SubmitDocumentStatusTranslation();
					// An inner join with Forms, so documents whose form row is absent are left
					// out; status text is filled in memory after the query.
					List<DocumentDescription> documents = (await Context.Documents.Join(Context.Forms,
							o => o.FormId,
							i => i.Id,
							(Document, Form) => new {Document, Form})
						.Where(d => d.Document.VehicleId == vehicle.Id)
						.Select(d => new DocumentDescription
						{
							Id                   = d.Document.Id,
							Guid                 = d.Document.Guid,
							Title                = d.Form.Name,
							FormId               = d.Document.FormId,
							VehicleId            = d.Document.VehicleId,
							IsMandatory          = d.Document.IsMandatory,
							Status               = d.Document.SubmitStatus,
							FailedAt             = d.Document.FailedAt,
							ArePropertiesEncrypted = d.Document.IsEncryptedInDb,
							FormOrder            = d.Form.FormOrder,
							IsFinal              = d.Form.IsFinal,
							IsEnabled            = true,
							TypeName             = d.Form.TypeName,
							SubmittedAt          = d.Document.SubmittedAt,
						}).ToListAsync()).Select(d =>
					{
						d.StatusText = statusTranslation.GetTranslation(d.Status);
						return d;
					}).ToList();

					List<DocumentDescription> ordering = new List<DocumentDescription>();

					// Expenses documents are excluded from both counts and the list. E.g. one
					// Success document with SubmittedAt set and one Pending document without it
					// give 1 submitted, 1 total and one listed document.
					foreach (var doc in documents.EmptyIfNull())
					{
						if (DocumentHelper.IsExpensesForm(doc))
							continue;
						// submitted document with status greater than Pending
						// Pending also counts as not submitted
						if (doc.Status >= SubmitDocumentStatus.Success && doc.Status != SubmitDocumentStatus.MarkAsDeleted)
						{
							submittedDocumentsCount++;
						}

						// not submitted (no SubmittedAt) or not marked as deleted (do not include MarkAsDeleted, they are not gonna be submitted by any means)
						if (!doc.SubmittedAt.HasValue && doc.Status != SubmitDocumentStatus.MarkAsDeleted)
						{
							totalDocumentsCount++;
							ordering.Add(doc);
						}

						if (sendJobActive)
						{
							// Two queries per document, overriding FormOrder and IsFinal with a
							// per-vehicle ordering row matched by the vehicle's UniqueId and the
							// form's TypeName.
							var formName = await Context.Forms.Where(
								d => d.Id == doc.FormId).Select(e => e.TypeName).FirstOrDefaultAsync();
							
							var specialFormsAccessor = await Context.VehicleFormOrdering.Where(
								d => d.VehicleUid == vehicle.UniqueId && d.FormType == formName).FirstOrDefaultAsync();

							if (specialFormsAccessor != null)
							{
								doc.FormOrder = specialFormsAccessor.FormOrder;
								doc.IsFinal = specialFormsAccessor.IsFinal;
							}
						}
					}

					// Taken from the full list, so the first expenses document is exposed
					// separately.
					vehicleDetails.ExpensesDescription = documents
						.Where(d => DocumentHelper.IsExpensesForm(d)).FirstOrDefault();

					if (sendJobActive)
					{
						// Non-negative orders come first ascending, then negative ones ascending;
						// e.g. 2, -1, 0, -3 sorts to 0, 2, -3, -1.
						ordering.Sort((d1, d2) =>
						{
							if (d1.FormOrder < 0 && d2.FormOrder < 0)
							{
								return d1.FormOrder.CompareTo(d2.FormOrder);
							}
							
							if (d1.FormOrder < 0)
							{
								return 1;
							}

							if (d2.FormOrder < 0)
							{
								return -1;
							}

							return d1.FormOrder.CompareTo(d2.FormOrder);
						});
						FormsHelper.UpdateOrderedDocuments(ordering);
					}

					vehicleDetails.DocumentDescriptions = ordering;
				}
				catch (Exception e)
				{
					// DocumentDescriptions is then left as mapped, and the counts below show only
					// what was counted before the failure.
					await EventManager.LogException(e, EventLevel.Fatal, "GetVehicleDetails() failed for vehicle.Id={0}", vehicle.Id);
				}

				// Runs even after a failure, as submitted/total.
				vehicleDetails.Documents = $"{submittedDocumentsCount}/{totalDocumentsCount}";
			}

			return vehicleDetails;
		}


		
		#endregion

		/// <summary>
		/// Empties the three instance caches; the static key maps keep their entries.
		/// </summary>
		public void Clear()
		{
			_documentCache.Clear();
			_formCache.Clear();
			_vehicleCache.Clear();
		}

		/// <summary>
		/// The callback always returns true, so a save always follows; the message is sent before
		/// that save.
		/// </summary>
		public async Task SetDocumentSubmitStatus(long documentId, SubmitDocumentStatus newStatus)
		{
			await ModifyEncryptedDocument(documentId, document =>
			{
				document.SubmitStatus = newStatus;
				
				MessagingCenterHelper.Send<BroadcastSource, DocumentStatusChangedEventArgs>(App.BroadcastSource, "DocumentStatusChanged", new DocumentStatusChangedEventArgs()
				{
					DocumentId = documentId,
					NewStatus = newStatus,
					FailedAt = document.FailedAt
				});
				
				return true;
			});
		}

		/// <summary>
		/// On a cache miss the tracked database row is edited and saved directly, without
		/// re-encryption, and may be null if the id is unknown. On a hit the plaintext cached
		/// document is edited and written back through SaveDocument, which encrypts it. A false
		/// return skips both the sibling closing and the save.
		/// </summary>
		public async Task ModifyEncryptedDocument(long documentId, Func<DocumentModel, bool> modifyCallback)
		{
			if (!_documentCache.TryGetValue(documentId, out DocumentModel document))
			{
				document = await Context.Documents.IgnoreQueryFilters().Where(d => d.Id == documentId).FirstOrDefaultAsync();
				if (modifyCallback.Invoke(document))
				{
					if (!IsExpensesDocument(document) && document.SubmitStatus >= SubmitDocumentStatus.Success)
					{
						await CloseSameDocumentOnOtherAccountIfGivenIsFilled(document);
					}
					
					await Context.SaveChangesAsync();
				}
			}
			else
			{
				if (modifyCallback.Invoke(document))
				{
					if (!IsExpensesDocument(document) && document.SubmitStatus >= SubmitDocumentStatus.Success)
					{
						await CloseSameDocumentOnOtherAccountIfGivenIsFilled(document);	
					}
					
					await SaveDocument(document);
				}
			}
		}

		/// <summary>
		/// A synchronous query per call; false when the form is missing.
		/// </summary>
		public bool IsExpensesDocument(DocumentModel document)
		{
			return Context.Forms.Where(f => f.Id == document.FormId).FirstOrDefault()?.TypeName == "EXPENSES";
		}

		/// <summary>
		/// Self-join on VehicleUid that ignores query filters. E.g. document 10 for form 4 reaching
		/// Success marks document 11 with the same VehicleUid and form, Pending and unsubmitted, as
		/// MarkAsDeleted. Nothing is saved here; the tracked changes go out with the caller's next
		/// SaveChangesAsync.
		/// </summary>
		private async Task CloseSameDocumentOnOtherAccountIfGivenIsFilled(DocumentModel document)
		{
			if (document.SubmitStatus < SubmitDocumentStatus.Success)
				return;
			
			var toCompleteSameDocuments = await Context.Documents.IgnoreQueryFilters()
				.Join(Context.Documents.IgnoreQueryFilters(),
					d1 => d1.VehicleUid,
					d2 => d2.VehicleUid,
					(d1, d2) => new {d1, d2})
				.Where(o =>
					o.d1.FormId == o.d2.FormId &&
					o.d2.Id == document.Id &&
					o.d1.Id != document.Id &&
					o.d1.SubmittedAt == null && 
					o.d1.SubmitStatus < SubmitDocumentStatus.Success)
				.Select(o => o.d1).ToListAsync();

			foreach (var sameDocument in toCompleteSameDocuments)
			{
				sameDocument.SubmitStatus = SubmitDocumentStatus.MarkAsDeleted;
			}
		}

	}
}
