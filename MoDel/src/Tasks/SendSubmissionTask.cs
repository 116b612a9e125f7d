/*
 * Moves one locally stored, completed document through a staged submission to the server, one
 * background run at a time. Each run that is not cancelled opens a service scope and loads the
 * document with its form and a projection of its vehicle. For non-expense documents it first
 * submits the vehicle's document group if that has not been done, then dispatches on the stored
 * SubmitStatus: BeingSent uploads the document, Sent uploads pictures, and later states poll the
 * server for Received, Confirmed or Complete. Status changes go through SetDocumentStatus so the
 * database and the in-memory document stay in step. The _attempt counter, reset after each
 * successful upload, picks the retry delay exposed as ReEnqueueDelay.
 */
using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using MoDel.Data;

using www.ralrador.com.MoDel.Entities;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Logging;
using MoDel.Resx;
using MoDel.Shared.Extensions;
using MoDel.Views.Popup;
using Xamarin.Essentials;


namespace MoDel.Tasks
{
	public class SendSubmissionTask : TaskBase
	{
		private readonly long _documentId;
		private static readonly TimeSpan CONFIRMATION_TIMEOUT_1 = TimeSpan.FromSeconds(30); // 30 seconds
		private static readonly TimeSpan CONFIRMATION_TIMEOUT_2 = TimeSpan.FromMinutes(1); // 1 minute
		private static readonly TimeSpan CONFIRMATION_TIMEOUT_3_4 = TimeSpan.FromMinutes(5); // 5 minutes
		private static readonly TimeSpan CONFIRMATION_TIMEOUT_5 = TimeSpan.FromMinutes(30); // 30 minutes
		private static readonly TimeSpan CONFIRMATION_TIMEOUT_MAX = TimeSpan.FromHours(2); // 2 hours
		/// <summary>
		/// Counts runs since the last ResetAttempts; it drives UpdateReEnqueueDelay and the skipped
		/// poll in EnsureSent.
		/// </summary>
		private int _attempt;
		/// <summary>
		/// Reloaded from the database at the start of every run, so in-memory changes not written
		/// through EntityCache do not carry over to the next run.
		/// </summary>
		private DocumentModel _document;
		private VehicleInfo _vehicle;
		private TimeSpan _reEnqueueDelay;
		/// <summary>
		/// Set per run in DoInBackground and disposed when that run ends, so no service obtained
		/// from it may be kept between runs.
		/// </summary>
		private Microsoft.Extensions.DependencyInjection.IServiceScope _scope;
		private bool _sendJobActive;
		/// <summary>
		/// True only when the send job is active and VehicleFormOrdering marks this form type as
		/// final for the vehicle and user.
		/// </summary>
		private bool _isFinal;
		private DataContext _context;

		/// <summary>
		/// Read-only projection loaded with AsNoTracking, so setting its properties is never saved
		/// back to the vehicle row.
		/// </summary>
		private class VehicleInfo
		{
			public long Id { get; set; }
			public Guid UniqueId { get; set; }
			public string SecureKey { get; set; }
			public bool LocationTracking { get; set; }
			public long? ProfileId { get; set; }
			public Guid? UserGuid { get; set; }
		}

		public
			SendSubmissionTask(long documentId)
			: base($"Submission task for document: {documentId}")
		{
			_documentId = documentId;
		}

		public override string Description => string.Format("Sending completed Document Id={0} to server", _documentId);
		public override bool ReEnqueueOnError => true;
		public override TimeSpan ReEnqueueDelay => _reEnqueueDelay;

		public long DocumentId => _documentId;

		/// <summary>
		/// Returns true at once when cancellation was requested, without touching the document.
		/// Otherwise _attempt is increased before the delay is computed, so the third run uses the
		/// 5-minute delay.
		/// </summary>
		protected override async Task<bool> DoInBackground(params object[] args)
		{
			if (CancelRequested) return true;
			using (var scope = App.CreateScope())
			{
				_scope = scope;
				_attempt++;
				UpdateReEnqueueDelay();
				return await SendInBackground();
			}
		}

		private async Task<bool> SendInBackground()
		{
			try
			{
				// The context is kept in _context so IsLastDocumentConfirmed and the email-record
				// lookups use the same instance within this run.
				var context = ContextFactory.GetDataContext(_scope);
				this._context = context;
				var userGuid = DatabaseInfo.UserGuid;
				// Falls back to the preference stored under LastUserGuid when the database reports
				// no current user.
				if (userGuid == default)
				{
					if (Preferences.ContainsKey(@"LastUserGuid"))
					{
						userGuid = new Guid(Preferences.Get(@"LastUserGuid", default(string)));
					}
				}

				// Query filters are ignored so the document and its form are found by id and owner
				// alone.
				var result = await context.Documents.IgnoreQueryFilters().Join(context.Forms, o => o.FormId, i => i.Id,
						(Document, Form) => new { Document, Form })
					.FirstOrDefaultAsync(d => d.Document.Id == this._documentId && d.Document.UserGuid == userGuid);
				_document = result?.Document;
				if (_document != null)
				{
					var form = result.Form;
					var isExpensesDocument = DocumentHelper.IsExpensesForm(form);
					// Ignored and cancelled documents end the task with true and no further server
					// traffic.
					if (_document.SubmitStatus == SubmitDocumentStatus.FailedAndShouldBeIgnored ||
					    _document.SubmitStatus == SubmitDocumentStatus.Canceled)
					{
						return true;
					}

					var vehicle = await context.AllVehicles  // We need all vehicles in case it is a transport and its compound will be submitted first
						.IgnoreQueryFilters()
						.AsNoTracking()
						.Where(v => v.Id == _document.VehicleId)
						.Select(v => new VehicleInfo
						{
							Id = v.Id,
							UniqueId = v.UniqueId,
							SecureKey = v.SecureKey,
							ProfileId = v.ProfileId,
							LocationTracking = v.LocationTracking,
							UserGuid = v.UserGuid
						})
						.FirstOrDefaultAsync();
					_vehicle = vehicle;
					if (_vehicle == null)
					{
						await EventManager.LogEvent(EventLevel.Error,
							@"SendSubmissionTask failed: Vehicle is missing. Probably already removed. Document GUID={0}",
							_document.Guid);
						return true;
					}

					// Reads the flag straight from the database rather than from the projection,
					// and it is stored for CheckSubmissionSent.
					var sendJobStatus = await context.AllVehicles.IgnoreQueryFilters().AsNoTracking().Where(v => v.Id == _vehicle.Id).Select(v => v.SendJobActive).FirstOrDefaultAsync();
					this._sendJobActive = sendJobStatus;

					var formType = await context.Forms.AsNoTracking().Where(f => f.Id == _document.FormId)
						.Select(f => f.TypeName).FirstOrDefaultAsync();
					
					this._isFinal = _sendJobActive && await context.VehicleFormOrdering.AsNoTracking().Where(f => f.VehicleUid == _vehicle.UniqueId && f.UserGuid == _vehicle.UserGuid && f.FormType == formType && f.IsFinal == true).Select(f => f.IsFinal).FirstOrDefaultAsync();
					
					var documentGroup = await context.DocumentGroups.IgnoreQueryFilters()
						.Where(dg => dg.VehicleId == _document.VehicleId)
						.FirstOrDefaultAsync();

					// The else branch tests !isExpensesDocument first, so an expenses document
					// with no group never dereferences the null documentGroup.
					if (documentGroup == null && !isExpensesDocument)
					{
						await EventManager.LogEvent(EventLevel.Error,
							@"SendSubmissionTask failed: DocumentGroup is missing. Probably already removed. Document GUID={0}",
							_document.Guid);
						return true;
					}
					else if (!isExpensesDocument && !documentGroup.IsSubmitted)
					{
						// The group is marked submitted and saved only after the server call
						// returns; if that call throws, the flag stays false and the next run
						// tries again.
						await this.SubmitDocumentGroup(documentGroup);
						documentGroup.IsSubmitted = true;
						await context.SaveChangesAsync();
					}

					// Relies on the numeric order of SubmitDocumentStatus: earlier states and
					// Failed restart at BeingSent, so a document failed by the catch below is
					// re-uploaded on the next run.
					if ((int) _document.SubmitStatus < (int) SubmitDocumentStatus.BeingSent ||
					    _document.SubmitStatus == SubmitDocumentStatus.Failed)
					{
						await this.SetDocumentStatus(SubmitDocumentStatus.BeingSent);
					}
					return await this.ProceedSendingState();
				}
				else
				{
					await EventManager.LogEvent(EventLevel.Error,
						$@"SendSubmissionTask failed: Document with Id={_documentId} was null, probably already removed");
				}

				return true;
			}
			catch (Exception ex)
			{
				// SendDocument sets FailedAndShouldBeIgnored before rethrowing a specific server
				// fault; that case is caught here and ends the task with true.
				await EventManager.LogException(ex, EventLevel.Trace);
				if (_document != null)
				{
					if (_document.SubmitStatus == SubmitDocumentStatus.FailedAndShouldBeIgnored)
					{
						return true;
					}

					if ((int) this._document.SubmitStatus < (int) SubmitDocumentStatus.Confirmed)
					{
						try
						{
							await IncreaseSendingAttempts();
							await SetDocumentStatus(SubmitDocumentStatus.Failed);
						}
						catch (Exception e)
						{
							await EventManager.LogException(e, EventLevel.Trace);
						}
						return false;
					}
				}
				return false;
			}
		}

        /// <summary>
        /// Updates the in-memory count, then copies it into the stored encrypted record. The
        /// callback returns true, which, judging by the false returned in SendDocument when nothing
        /// changed, marks the record as modified.
        /// </summary>
        private async Task IncreaseSendingAttempts()
        {
            _document.SendingAttempt++;
            await ContextFactory.GetService<EntityCache>(_scope).ModifyEncryptedDocument(_document.Id, 
                doc =>
                {
                    doc.SendingAttempt = _document.SendingAttempt;
                    return true;
                });

        }

		/// <summary>
		/// Asks the server for unsubmitted damage pictures first and for ordinary pictures only
		/// when there are none.
		/// </summary>
		private async Task<bool> HasPictures()
		{
			var hasPictures = await ServiceHelper.Using(async (XamarinServiceClient client) =>
			{
				var damagePictureGuids = await client.GetUnsubmittedBinariesAsync(DocumentBinaryType.DamagePicture, _document.Guid, _document.SecurityKey);
				if (damagePictureGuids.IsNotEmpty())
					return true;
				var pictureGuids = await client.GetUnsubmittedBinariesAsync(DocumentBinaryType.Picture, _document.Guid, _document.SecurityKey);
				return pictureGuids.IsNotEmpty();
			});
			return hasPictures;
		}

		/// <summary>
		/// Returns true only when the server reports Complete. Every failure, including the
		/// SecurityException thrown for a missing key, is swallowed and gives false.
		/// </summary>
		private async Task<bool> CheckSubmissionSent()
		{
			try
			{
				if (_document == null)
					return false;
				if (_document.SecurityKey == null)
					throw new System.Security.SecurityException($@"Document.SecurityKey was null");

				var isExpensesDocument = ContextFactory.GetDataContext(_scope).Forms.Any(f => f.Id == _document.FormId && f.TypeName == "EXPENSES");

				var documentStatus = await this.GetDocumentStatusAsync();
				if (!isExpensesDocument)
				{
					var vehicleHelper = ContextFactory.GetService<VehicleHelper>(_scope);

					// Tracking is handled only for a Confirmed server status on a vehicle with an
					// active send job and location tracking enabled.
					if (IsSendJobActiveAndLocationTrackingEnabled() && IsValidDocumentStatus(documentStatus))
					{
						bool isHoopearCheckIn = await IsCheckedIn(_vehicle.UniqueId);

						if (!isHoopearCheckIn)
						{
							// Activation is skipped only when the form is final and
							// IsLastDocumentConfirmed also returns true.
							bool shouldActivate = !_isFinal || !await IsLastDocumentConfirmed();
							if (shouldActivate)
							{
								await vehicleHelper.ActivateVehicle(_vehicle.Id, true, true);
							}
						}
					}

					// Tracking is turned off only when it is enabled and the document is Confirmed,
					// and either this is the final form or IsLastDocumentConfirmed() is true.
					if (IsSendJobActiveAndLocationTrackingEnabled() && IsValidDocumentStatus(documentStatus) && (_isFinal || await IsLastDocumentConfirmed())) //we turn off hoopwear job when last document in form is confirmed
					{
						if (await vehicleHelper.IsLocationTrackingActivatedFor(_vehicle.Id))
						{
							await vehicleHelper.SetJobInactive(_vehicle.Id, true, false);

							await App.InvokeOnMainThreadAsync(() =>
							{
								new SimpleMessagePopup(TextResources.location_tracking_update, TextResources.ok_upper,
									TextResources.background_location_tracking_disabled).Show();
							});
						}
					}
				}

				// Server Received maps to local Sent, and Confirmed maps to Confirmed. A Complete
				// status also gives Rejected or Completed, depending on IsRejected.
				if (documentStatus == DocumentStatus.Received)
				{
					await this.SetDocumentStatus(SubmitDocumentStatus.Sent);
				}
				else if (documentStatus == DocumentStatus.Confirmed)
				{
					await this.SetDocumentStatus(SubmitDocumentStatus.Confirmed);
				}
				else if (documentStatus == DocumentStatus.Complete)
				{
					if (_document.IsRejected)
						await this.SetDocumentStatus(SubmitDocumentStatus.Rejected);
					else
						await this.SetDocumentStatus(SubmitDocumentStatus.Completed);
					await TryToCompleteTheVehicle(_vehicle.Id);  // Finalize all forms 
					return true;
				}
			}
			catch (Exception)
			{
				// ignored
			}

			return false;
		}

		private async Task<DocumentStatus> GetDocumentStatusAsync()
		{
			return await ServiceHelper.Using(async (XamarinServiceClient client) =>
				await client.GetDocumentStatusAsync(_document.Guid, _document.SecurityKey));
		}

		/// <summary>
		/// Compares counts only: a vehicle whose first group lists 3 document GUIDs and which has 3
		/// local non-expense documents gives true, whatever those documents' statuses are.
		/// </summary>
		private async Task<bool> IsLastDocumentConfirmed()
		{
			var documentGuids = await _context.DocumentGroups.IgnoreQueryFilters()
				.Where(dg => dg.VehicleId == _vehicle.Id)
				.Select(dg => dg.DocumentGuids)
				.FirstOrDefaultAsync();

			var documents = await _context.Documents.IgnoreQueryFilters().Join(_context.Forms, o => o.FormId, i => i.Id,
					(Document, Form) => new { Document, Form })
				.Where(d => d.Document.VehicleId == _vehicle.Id && d.Form.TypeName != "EXPENSES")
				.ToArrayAsync();

			return documentGuids.Length == documents.Length;
		}

		private bool IsSendJobActiveAndLocationTrackingEnabled()
		{
			return _sendJobActive && _vehicle.LocationTracking;
		}

		private bool IsValidDocumentStatus(DocumentStatus documentStatus)
		{
			return documentStatus == DocumentStatus.Confirmed;
		}

		/// <summary>
		/// The newest record is the one with the highest Id. With no records, or with a check-out
		/// as the newest record, the result is false.
		/// </summary>
		private async Task<bool> IsCheckedIn(Guid vehicleGuid)
		{
			var lastRecord = await ContextFactory.GetDataContext(_scope).CheckInOut
				.Where(c => c.VehicleGuid == vehicleGuid)
				.OrderByDescending(c => c.Id)
				.FirstOrDefaultAsync();

			return lastRecord != null && lastRecord.Action == CheckInOutAction.CheckIn;
		}

		private async Task TryToCompleteTheVehicle(long vehicleId)
		{
			var vehicleHelper = ContextFactory.GetService<VehicleHelper>(_scope);
			await vehicleHelper.TryToCompleteTheVehicle(vehicleId, false);
		}

		/// <summary>
		/// Does nothing when the status is unchanged. FailedAt is stamped before the status write,
		/// and the in-memory copy is updated last so ProceedSendingState sees the new state.
		/// </summary>
		private async Task SetDocumentStatus(SubmitDocumentStatus newStatus)
		{
			if (_document.SubmitStatus == newStatus)
				return;
			if (newStatus == SubmitDocumentStatus.FailedAndShouldBeIgnored)
			{
				await ContextFactory.GetService<EntityCache>(_scope).ModifyEncryptedDocument(_document.Id, document =>
				{
					document.FailedAt = App.GetCurrentTime();
					return true;
				});
			}
			await ContextFactory.GetService<EntityCache>(_scope)
				.SetDocumentSubmitStatus(_document.Id, newStatus);
			_document.SubmitStatus = newStatus;
		}

		private async Task SubmitDocumentGroup(DocumentGroup group)
		{
			await ServiceHelper.Using(async (XamarinServiceClient client) =>
			{
				await client.SubmitDocumentGroupAsync(_vehicle.UniqueId, _vehicle.SecureKey, group.DocumentGuids);
			});
		}

		/// <summary>
		/// Called after a successful upload so the polling that follows starts again from the
		/// shortest delay.
		/// </summary>
		protected void ResetAttempts()
		{
			_attempt = 0;
			_reEnqueueDelay = CONFIRMATION_TIMEOUT_1;
		}

		/// <summary>
		/// Maps _attempt to a delay: 0 or 1 gives 30 seconds, 2 gives 1 minute, 3 or 4 give 5
		/// minutes, 5 gives 30 minutes, and 6 or more give 2 hours.
		/// </summary>
		protected void UpdateReEnqueueDelay()
		{
			if (_attempt < 2)
			{
				_reEnqueueDelay = CONFIRMATION_TIMEOUT_1;
			}
			else if (_attempt == 2)
			{
				_reEnqueueDelay = CONFIRMATION_TIMEOUT_2;
			}
			else if (_attempt <= 4)
			{
				_reEnqueueDelay = CONFIRMATION_TIMEOUT_3_4;
			}
			else if (_attempt == 5)
			{
				_reEnqueueDelay = CONFIRMATION_TIMEOUT_5;
			}
			else
			{
				_reEnqueueDelay = CONFIRMATION_TIMEOUT_MAX;
			}
		}

		private async Task<bool> ProceedSendingState()
		{
			switch (_document.SubmitStatus)
			{
				case SubmitDocumentStatus.BeingSent:
					return await SendDocument();

				case SubmitDocumentStatus.Sent:
					return await SendPictures();

				case SubmitDocumentStatus.Received:
					return await GetConfirmation();

				case SubmitDocumentStatus.Confirmed:
					await RemoveRecordFromDocumentSendToEmail();
					return await EnsureConfirmed();

				// Any other status, such as Completed or Rejected, only polls the server through
				// EnsureSent.
				default:
					return await EnsureSent();
			}
		}

		private async Task RemoveRecordFromDocumentSendToEmail()
		{
			// The removal is only staged on _context; this method does not save it.
			var documentSendToEmail = await _context.DocumentSendToEmail.IgnoreQueryFilters()
				.Where(x => x.DocumentId == _document.Id).Cast<MoDel.DataLayer.Entities.DocumentSendToEmail>().FirstOrDefaultAsync();
			if (documentSendToEmail != null)
				_context.Remove(documentSendToEmail);

		}

		private async Task<bool> EnsureSent()
		{
			// After a reset the counter is 0, so the poll happens at once. The next run raises it
			// to 1 and returns false here with a 30-second delay instead of querying the server,
			// and later runs poll with growing delays.
			if (_attempt == 1)
			{
				_reEnqueueDelay = CONFIRMATION_TIMEOUT_1;
				return false;
			}

			if (await CheckSubmissionSent())
				return true;
			UpdateReEnqueueDelay();
			return false;
		}

		private async Task<bool> SendDocument()
		{
			SubmitResult response;
			try
			{
				// The stored document is decrypted with its password hash and mapped to the
				// transfer type before upload.
				var convertedDocument = AutoMapper.Mapper.Map<Document2>(MoDel.Security.EntityEncryption.Decrypt(_document, ContextFactory.GetService<EntityCache>(_scope).GetDocumentPasswordHash(_document)));
				if (_vehicle.UserGuid.HasValue)
				{
					convertedDocument.EncryptedByUser = true;
				}
				var documentSendToEmail = await _context.DocumentSendToEmail.IgnoreQueryFilters()
					.Where(x => x.DocumentId == _document.Id).Cast<MoDel.DataLayer.Entities.DocumentSendToEmail>().FirstOrDefaultAsync();
				string[] emailTo = null;
				if (documentSendToEmail != null)
				{
					// Recipients may be separated by commas or semicolons, so a value joining two
					// recipients with ';' gives a two-item array.
					emailTo = documentSendToEmail.EmailTo.Split(',', ';');
				}
				var result = await ServiceHelper.Using(async (XamarinServiceClient client) => await client.SubmitDocumentAsync(
					_vehicle.UniqueId,
					_vehicle.SecureKey, convertedDocument, emailTo));
				response = result;

				// A missing response is turned into an exception, so the outer catch marks the
				// document Failed and counts the attempt.
				if (response == null)
					throw new Exception(@"No response");

				// An in-process reply leaves the status at BeingSent, so the next run uploads
				// again.
				if (response.Status == SubmitStatus.InProcess)
					return false;

				// Copies the server's key into _document when the cache hands over a different
				// instance. The stored record is rewritten only when its key differs, and false is
				// returned when nothing changed.
				await ContextFactory.GetService<EntityCache>(_scope).ModifyEncryptedDocument(_document.Id, doc =>
				{
					if (_document != doc)
					{
						_document.SecurityKey = response.Key;
					}
					if (doc.SecurityKey != response.Key)
					{
						doc.SecurityKey = response.Key;
						return true;
					}
					return false;
				});
				ResetAttempts();
			}
			catch (FaultException<MoDel.Framework.Faults.SubmissionFault> sfe)
			{
				var message = sfe.Detail?.Message;
				throw;
			}
			catch (FaultException<MoDel.Framework.Faults.GeneralFault> gfe)
			{
				var message = gfe.Detail?.Message;
				// Only this exact fault message makes the document permanently ignored; any other
				// fault is rethrown and handled as an ordinary failure.
				if (message == "Error dehydrating property value for MoDel.Server.Entities.Documents.Document.DataSet")
				{
					await SetDocumentStatus(SubmitDocumentStatus.FailedAndShouldBeIgnored);
				}
				throw;
			}
			catch (Exception)
			{
				throw;
			}

			if (response.Status == SubmitStatus.Rejected)
			{
				_document.IsRejected = true;
			}
			else
			{
				_document.IsRejected = false;
			}

			// With outstanding pictures the document moves to Sent; otherwise it moves straight to
			// Received. The recursive call then dispatches to SendPictures or GetConfirmation
			// within the same run.
			if (await HasPictures())
				await SetDocumentStatus(SubmitDocumentStatus.Sent);
			else
				await SetDocumentStatus(SubmitDocumentStatus.Received);
			return await ProceedSendingState();
		}

		private async Task<bool> SendPictures()
		{
			BitmapUploader uploader = new BitmapUploader();
			// With no pictures uploaded the status drops to Received. Otherwise it stays Sent, so
			// the next run returns here.
			var uploadedPicturesNumber = await uploader.UploadDocumentPictures(_document, ContextFactory.GetDataContext(_scope));
			if (uploadedPicturesNumber == 0)
				await SetDocumentStatus(SubmitDocumentStatus.Received);
			ResetAttempts();
			return await EnsureSent();
		}

		private async Task<bool> GetConfirmation()
		{
			return await EnsureSent();
		}

		private async Task<bool> EnsureConfirmed()
		{
			// Raises _attempt to at least 1. When it was 0, EnsureSent makes no server query and
			// returns false with a 30-second delay.
			if (_attempt < 1)
			{
				_attempt++;
			}
			return await EnsureSent();
		}
	}
}
