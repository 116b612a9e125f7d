/*
 * Fetches a vehicle job from the remote service, by registration number and PIN or by GUID, and
 * maps service faults to exceptions that carry localized text for display. It then stores the job
 * locally inside a database transaction, together with its translations, profile forms, form
 * ordering and latest messages. Cancellation goes through the "ProgressCancelled" messaging-center
 * message that CancelProcess sends with this instance as sender; DownloadVehicle and
 * PrepareJobData each subscribe once and unsubscribe before they finish. UpdateVehicleData swaps a
 * stored job for its newer server version and repoints the old row's documents, groups and active
 * entries to the new one. Smaller helpers clear pushed jobs, reload replaced details and report
 * downloads to the server.
 */
using Plugin.LocalNotification;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using FFImageLoading.Forms;
using www.ralrador.com.MoDel.Entities;
using MoDel.Data;
using MoDel.Framework.Faults;
using MoDel.Loaders;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Resx;
using MoDel.ViewModels;
using MoDel.ViewModels.Popup;
using MoDel.Views;
using MoDel.Views.Popup;
using Rg.Plugins.Popup.Extensions;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using MoDel.Tasks;
using static MoDel.Views.MainPage;
using ModelVehicle = www.ralrador.com.MoDel.Entities.Vehicle2;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using System.Diagnostics;
using System.ServiceModel;
using AutoMapper;
using Xamarin.Essentials;
using MoDel.DataLayer.Entities.Geolocation;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Storage;

namespace MoDel.Helpers
{
	class VehicleDownloadHelper
	{
		/// <summary>
		/// Thrown with a localized message that can be shown to the user as is, such as not found,
		/// cancelled or already delivered.
		/// </summary>
		public class VehicleHelperException : Exception
		{
			public VehicleHelperException(string message) : base(message)
			{

			}
		}

		/// <summary>
		/// Raised when a service fault can't be turned into a specific message, carrying the
		/// check-internet-connection text.
		/// </summary>
		public class VehicleHelperNetworkException : Exception
		{
			public VehicleHelperNetworkException(string message) : base(message)
			{

			}
		}

		/// <summary>
		/// When guid is given it wins, and registrationNumber and pinCode are ignored. Returns the
		/// vehicle, or throws one of the two helper exceptions for every service fault caught
		/// below.
		/// </summary>
		public async Task<Vehicle2> DownloadVehicle(string registrationNumber, string pinCode, Guid? guid = null)
		{
			Vehicle2 vehicle;
			try
			{
				var cts = new CancellationTokenSource();

				// The sender check makes only a CancelProcess call on this same instance cancel
				// this download.
				MessagingCenterHelper.SubscribeOnce<VehicleDownloadHelper, bool>(this, "ProgressCancelled", (pSender, isCancelled) =>
				{
					if (pSender == this && isCancelled && cts.Token.CanBeCanceled)
					{
						cts.Cancel();
						throw new VehicleHelperException(TextResources.v4_download_cancelled);
					}
				});

				if (guid != null)
				{
					// The token passed to Task.Run only stops the work from starting; the service
					// call itself gets no token, so a cancel that arrives mid-call is detected by
					// the check after it.
					vehicle = await Task.Run(async () =>
								await ServiceHelper.Using(
									async (XamarinServiceClient client) => await client.GetVehicleByGuidAsync((Guid)guid, App.DeviceType)), cts.Token);
				}
				else
				{
					vehicle = await Task.Run(async () =>
								await ServiceHelper.Using(
									async (XamarinServiceClient client) => await client.GetVehicleAsync(registrationNumber, pinCode, App.DeviceType)), cts.Token);
				}

				// A result that arrives after a cancel is dropped and reported as a cancelled
				// download.
				if (cts.IsCancellationRequested)
				{
					throw new VehicleHelperException(TextResources.v4_download_cancelled);
				}
			}
			catch (FaultException<NoVehicleFoundFault>)
			{
				throw new VehicleHelperException(TextResources.vehicle_not_found);
			}
			catch (FaultException<InvalidRegNoFault>)
			{
				throw new VehicleHelperException(TextResources.vehicle_not_found);
			}
			catch (FaultException<ProfileNotFoundFault>)
			{
				throw new VehicleHelperException(TextResources.profile_not_found);
			}
			catch (FaultException<AlreadyDeliveredFault>)
			{
				throw new VehicleHelperException(TextResources.vehicle_already_delivered);
			}
			catch (FaultException<VehicleCancelledFault>)
			{
				throw new VehicleHelperException(TextResources.vehicle_cancelled);
			}
			catch (FaultException<VehicleAbortedFault>)
			{
				throw new VehicleHelperException(TextResources.v4_job_aborted);
			}
			catch (FaultException<GeneralFault>)
			{
				throw new VehicleHelperException(TextResources.v4_failed_connect_model_server);
			}
			catch (FaultException fEx)
			{
				try
				{
					string message = ((dynamic)fEx).Detail?.Message;
					throw new VehicleHelperException(message);
				}
				catch (Exception ex)
				{
					await EventManager.LogException(ex);
					throw new VehicleHelperNetworkException(TextResources.check_internet_connection);
				}
			}
			finally
            {
				// Runs on success and failure alike, so a later ProgressCancelled message can't
				// reach this finished download.
				Xamarin.Forms.MessagingCenter.Unsubscribe<VehicleDownloadHelper, bool>(this, "ProgressCancelled");
			}

			return vehicle;
		}

		/// <summary>
		/// Returns as soon as the popup is pushed, not when it closes; onResult receives the bool
		/// that AddJobDetailsViewModel sends with "AddVehicleDialogClosed".
		/// </summary>
		public async Task DisplayVehicleConfirmationdialog(Vehicle2 vehicle, Action<bool> onResult)
        {
			var vehicleDetails = Mapper.Map<VehicleDetails>(vehicle);

			var page = new AddJobDetailsPopupPage(vehicleDetails) {
					HasSystemPadding = false
			};
			
			MessagingCenterHelper.SubscribeOnce<AddJobDetailsViewModel, bool>(this, "AddVehicleDialogClosed", (pSender, result) =>
			{
				onResult(result);
			});

			await PopupNavigation.Instance.PushAsync(page);
		}

		/// <summary>
		/// Returns false when a job with the same Code is already stored and the user declines to
		/// replace it. Returns true after a commit or a cancel rollback. Other errors are logged,
		/// rolled back and rethrown.
		/// </summary>
		public async Task<bool> PrepareJobData(Vehicle2 vehicle, string progressMessageId)
		{
			try
			{
				var newVehicleWrapper = new
				{
					vehicle = vehicle,
					downloadHelper = this
				};

				using (var scope = App.CreateScope())
				{
					var entityCache = ContextFactory.GetService<EntityCache>(scope);

					DataContext context = entityCache.Context;

					// Resetting the Id makes the downloaded vehicle go in as a new row instead of
					// matching a local key.
					newVehicleWrapper.vehicle.Id = 0;

					// AllVehicles is searched, so a job that was removed locally is also found.
					// CheckIfShouldRemoveVehicle then replaces it without asking.
					var ExistingVehicle = await context.AllVehicles.FirstOrDefaultAsync(v => v.Code == newVehicleWrapper.vehicle.Code);

					var tempVehicle = ExistingVehicle;

					IDbContextTransaction trans = context.BeginTransaction();

					// Undoes the transaction, detaches every tracked entity so none of the failed
					// changes stay in the context, and drops the new vehicle from the cache.
					// Errors here are only logged, so the caller's own exception is what
					// propagates.
					async Task RollbackTrans()
					{
						try
						{
							trans.Rollback();
							context.DetachAllEntities();
							entityCache.RemoveVehicle(newVehicleWrapper.vehicle.Id);
						}
						catch (Exception e)
						{
							await EventManager.LogException(e);
						}
					}

					try
					{
						if (tempVehicle != null)
						{
							bool updateVehicle = await CheckIfShouldRemoveVehicle(tempVehicle);

							if (updateVehicle)
							{
								var vehicleHelper = ContextFactory.GetService<VehicleHelper>(scope);

								// The old job is made inactive and its data removed inside the
								// same transaction, so a rollback restores it.
								await vehicleHelper.SetJobInactive(tempVehicle.Id, true, true);
								await vehicleHelper.RemoveVehicleData(tempVehicle.Id, false);
							}
							else return false;
						}

						// Saved before the loaders run, since they work from the vehicle's
						// UniqueId and SecureKey.
						await entityCache.SaveVehicle(newVehicleWrapper.vehicle, newVehicleWrapper.vehicle.PinCode);

						var cts = new CancellationTokenSource();
						var token = cts.Token;
						var progressReporter = new ProgressReporter(progressMessageId);

						// Progress runs 0, then whatever the loaders report, then 99 before the
						// messages and 100 after them.
						progressReporter.SetProgress(0);

						MessagingCenterHelper.SubscribeOnce<VehicleDownloadHelper, bool>(this, "ProgressCancelled", (pSender, isCancelled) =>
						{
							if (pSender == this && isCancelled && token.CanBeCanceled)
							{
								cts.Cancel();
								throw new VehicleHelperException(TextResources.v4_download_cancelled);
							}
						});

						var bitmapDownloader = ContextFactory.GetService<BitmapDownloader>(scope);
						var formsLoader = new FormsLoader(bitmapDownloader, entityCache);

						var translationsLoader = ContextFactory.GetService<TranslationsLoader>(scope);

						await translationsLoader.LoadTranslations(newVehicleWrapper.vehicle.UniqueId, newVehicleWrapper.vehicle.SecureKey, token, progressReporter);

						Profile2 profile = await formsLoader.GetProfile(newVehicleWrapper.vehicle, token, progressReporter);

						// Form ordering is fetched only for jobs that have a transporting company
						// and SendJobActive set. Each entry is stamped with the vehicle's UniqueId
						// and UserGuid and is saved with the rest at SaveChangesAsync.
						if (newVehicleWrapper.vehicle.TransportingCompanyName != null && newVehicleWrapper.vehicle.SendJobActive)
						{
							var ordering = await ServiceHelper.Using(async (XamarinServiceClient client) => await client.GetAccountFormOrderingAsync(profile.Id, newVehicleWrapper.vehicle.UniqueId));

							foreach (var o in ordering)
							{
								VehicleFormOrder link = Mapper.Map<VehicleFormOrder>(o);

								link.VehicleUid = newVehicleWrapper.vehicle.UniqueId;
								link.UserGuid = newVehicleWrapper.vehicle.UserGuid;

								context.Add(link);
							}
						}

						progressReporter.SetProgress(99);

						// Messages are keyed by BaseUniqueId when present, otherwise by UniqueId.
						await MessageDownloadHelper.DownloadLatestMessages(context, newVehicleWrapper.vehicle.BaseUniqueId ?? newVehicleWrapper.vehicle.UniqueId);

						progressReporter.SetProgress(100);

						// Cancels after this point no longer trip the token, but a cancel seen
						// earlier still leads to the rollback below.
						MessagingCenter.Unsubscribe<VehicleDownloadHelper, bool>(this, "ProgressCancelled");

						//used to indicate to entity cache if save should proceed
						EntityCache.ShouldSave = true;

						await context.SaveChangesAsync(token);

						// Queued before the commit-or-rollback choice below.
						SendDeviceActivityTask sendDeviceActivityTask = new SendDeviceActivityTask(DeviceActivityType.VehicleDownloaded, App.CurrentIdentity.Username, App.CurrentIdentity.Guid, newVehicleWrapper.vehicle.Code.ToUpper(), newVehicleWrapper.vehicle.OrderNo);
						TaskManager.Instance.Add(sendDeviceActivityTask);

						// A cancel during loading does not throw here; the transaction is rolled
						// back and the method still returns true.
						if (token.IsCancellationRequested)
						{
							await RollbackTrans();
						}
						else
						{
							trans.Commit();
						}
					}
					catch (Exception ex)
					{
						await EventManager.LogException(ex);
						await RollbackTrans();
						throw ex;
					}
					finally
					{
						// The ShouldSave flag is reset even on failure, so other saves through
						// EntityCache don't run with it set.
						trans.Dispose();
						EntityCache.ShouldSave = false;
					}
				}

				// Told after the scope closes, because new messages may have been downloaded.
				MessagingCenter.Send<BroadcastSource, TabType>(new BroadcastSource(), "TabNotificationCountChanged", TabType.Messages);
				return true;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// A vehicle with RemovedAt set is replaced without a prompt. Otherwise the user confirms,
		/// shown the vehicle's Code.
		/// </summary>
		async Task<bool> CheckIfShouldRemoveVehicle(Vehicle2 vehicle)
		{
			if (vehicle.RemovedAt.HasValue) return true;

			var confirmationPopupPage = new ConfirmationPopupPage(TextResources.v4_download_job, string.Format(TextResources.update_existing_vehicle_message, vehicle.Code));

			var result = await confirmationPopupPage.ShowPopupWithResult<ConfirmationViewModel, ConfirmationResult>(this);

			return result.Confirmed;
		}

		/// <summary>
		/// Runs on a background thread with its own scope and deletes every PushedJobs row whose Id
		/// equals guid.
		/// </summary>
		public Task ClearPushJobsForGuid(Guid guid)
        {
			return Task.Run(() =>
			{
				using (var scope = App.CreateScope())
				{
					DataContext context = ContextFactory.GetDataContext(scope);

					var jobs = context.PushedJobs.Where(job => job.Id == guid);

					context.RemoveRange(jobs);
					context.SaveChanges();
				}
			});
		}

		/// <summary>
		/// Subscribers run inside this Send call and throw the cancelled exception after
		/// cancelling; the empty catch stops that from reaching the caller.
		/// </summary>
		public void CancelProcess()
		{
			try
			{
				Xamarin.Forms.MessagingCenter.Send(this, "ProgressCancelled", true);
			}
			catch (Exception)
			{
			}
		}

        /// <summary>
        /// Each GUID gets its own scope and transaction, so one failed update is rolled back and
        /// printed while the loop goes on to the next GUID. Nothing is rethrown to the caller.
        /// </summary>
        public async Task UpdateVehicleData(List<Guid> guidsToUpdate)
        {
            foreach (var vehicleGuid in guidsToUpdate)
            {
                using (var scope = App.CreateScope())
                {
                    var entityCache = ContextFactory.GetService<EntityCache>(scope);

                    DataContext context = entityCache.Context;

                    var translationsLoader = ContextFactory.GetService<TranslationsLoader>(scope);

                    var oldVehicle = await context.Vehicles.FirstOrDefaultAsync(vehicle => vehicle.BaseUniqueId == vehicleGuid);

                    // GUIDs with no stored job, matched by BaseUniqueId, are skipped.
                    if (oldVehicle == null) continue;

                    // Load vehicle info
                    Vehicle2 newVehicle = await ServiceHelper.Using(async (XamarinServiceClient client) => await client.GetVehicleByGuidAsync(vehicleGuid, App.DeviceType));

					// A matching Id means the server has no newer version, so only the pending
					// pushed jobs for this GUID are cleared.
					if (oldVehicle.Id == newVehicle.Id)
                    {
						context.RemoveRange(context.PushedJobs.Where(job => job.Id == vehicleGuid));
                        context.SaveChanges();

						continue;
                    }

					// The locally chosen damage tree is kept on the new version.
					if(oldVehicle.DamageTreeId != newVehicle.DamageTreeId)
                    {
						newVehicle.DamageTreeId = oldVehicle.DamageTreeId;
                    }

                    newVehicle.Id = 0;

                    IDbContextTransaction trans = context.BeginTransaction();

                    async Task RollbackTrans()
                    {
                        try
                        {
                            trans.Rollback();
                            context.DetachAllEntities();
                            entityCache.RemoveVehicle(newVehicle.Id);
                        }
                        catch (Exception e)
                        {
                            await EventManager.LogException(e);
                        }
                    }

                    try
                    {
                        var cts = new CancellationTokenSource();
                        var token = cts.Token;
                        // This token source is never cancelled in this method; it exists only to
                        // satisfy the loader's signature.
                        var progressReporter = new ProgressReporter("background_job_download");

                        // The moves below read newVehicle.Id after this save, so the save has to
                        // come first.
                        await entityCache.SaveVehicle(newVehicle, newVehicle.PinCode);

                        //// Load Translations
                        await translationsLoader.LoadTranslations(newVehicle.UniqueId, newVehicle.SecureKey, token, progressReporter);

                        //// Move Documents
                        var docs = context.Documents.Where(doc => doc.VehicleId == oldVehicle.Id).ToList();

                        docs.ForEach(doc =>
                        {
                            doc.VehicleId = newVehicle.Id;
                            doc.VehicleUid = newVehicle.UniqueId;
                        });

                        //// Move Groups
                        var groups = context.DocumentGroups.Where(group => group.VehicleId == oldVehicle.Id).ToList();

                        groups.ForEach(group => group.VehicleId = newVehicle.Id);

                        var vehs = context.ActiveVehicles.Where(veh => veh.VehicleId == oldVehicle.Id).ToList();

                        vehs.ForEach(veh => veh.VehicleId = newVehicle.Id);

                        // These groups are linked by UniqueId rather than by Id, so they are
                        // repointed with the new UniqueId.
                        var docGroups = context.FlatCarSelectorGroups.Where(group => group.VehicleUid == oldVehicle.UniqueId).ToList();

                        docGroups.ForEach(group => group.VehicleUid = newVehicle.UniqueId);

                        // Remove old Vehicle from db
                        context.Remove(oldVehicle);
                        // The cache forgets the old vehicle and takes the moved documents, so
                        // later reads see the new links.
                        entityCache.RemoveVehicle(oldVehicle.Id);
                        entityCache.UpdatedCachedDocuments(docs);

                        //delete all old vehicle's pushedJobs
                        context.RemoveRange(context.PushedJobs.Where(job => job.Id == vehicleGuid));

                        //mark job updated notification as imported
                        var request = await MarkJobNotificationAsImported(vehicleGuid, context);


                        //save and commit
                        SendDeviceActivityTask sendDeviceActivityTask = new SendDeviceActivityTask(DeviceActivityType.VehicleDownloaded, App.CurrentIdentity.Username, App.CurrentIdentity.Guid, newVehicle.Code.ToUpper(), newVehicle.OrderNo);
                        TaskManager.Instance.Add(sendDeviceActivityTask);
                        // The server moves its documents to the new UniqueId before the local
                        // save. If this call fails, the catch rolls back every local change for
                        // this vehicle.
                        await ServiceHelper.Using(async (XamarinServiceClient client) => await client.UpdateVehicleForDocumentsAsync(oldVehicle.UniqueId, newVehicle.UniqueId));

                        context.SaveChanges();

                        trans.Commit();
                    }
                    catch (Exception ex)
                    {
						Console.WriteLine(ex.Message);
						Console.WriteLine(ex.StackTrace);
                        await RollbackTrans();
                    }
                    finally
                    {
                        trans.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// All unimported "push_job" and "push_job_update" requests are loaded first, because
        /// matching on the attachment's Guid needs a cast that runs in memory. The first match is
        /// marked imported but not saved here; the caller's SaveChanges saves it. Returns null when
        /// nothing matches.
        /// </summary>
        async Task<DevicePushRequestInfo> MarkJobNotificationAsImported(Guid jobGuid, DataContext context)
        {
            var request = (await context.DevicePushRequests
                        .Where(r => !r.IsImported && (r.RequestName == "push_job" || r.RequestName == "push_job_update"))
                        .ToListAsync())
                        .Where(r => ((PushRequestJobAttachment)r.Attachment).Guid == jobGuid)
                        .FirstOrDefault();

            if (request != null)
            {
                request.IsImported = true;

                context.Update(request);
            }

			return request;
        }

        /// <summary>
        /// A stored row with the same BaseUniqueId but a different Id means the job was replaced by
        /// UpdateVehicleData, so fresh details are loaded for the new Id. Otherwise the passed
        /// object is returned unchanged.
        /// </summary>
        public async Task<MoDel.Models.VehicleDetails> GetUpdatedVehicle(MoDel.Models.VehicleDetails Vehicle)
        {
            using (var scope = App.CreateScope())
            {
                DataContext context = ContextFactory.GetDataContext(scope);

                var entityCache = ContextFactory.GetService<EntityCache>(scope);

                var newId = context.Vehicles.Where(vehicle => vehicle.BaseUniqueId == Vehicle.BaseUniqueId).Select(v => v.Id).FirstOrDefault();

                if (newId != Vehicle.Id)
                {
                    return await entityCache.GetVehicleDetails<VehicleDetails>(newId, true, true);
                }
            }

            return Vehicle;
        }

        public async Task FixOldJobs()
        {
            using (var scope = App.CreateScope())
            {
                DataContext context = ContextFactory.GetDataContext(scope);

                var entityCache = ContextFactory.GetService<EntityCache>(scope);

                await context.SaveChangesAsync();
            }
        }

		/// <summary>
		/// Reports the download to the server for this device, with automatically marking a
		/// download the user didn't start, then sends the current job count to analytics. Errors
		/// are not rethrown: security faults are logged, and all others are written to the console.
		/// </summary>
		public async Task NotifyJobDownloaded(Guid vehicleGuid, bool automatically = false)
		{
			try
			{
				await ServiceHelper.Using(
										async (XamarinServiceClient client) => await client.NotifyVehicleDownloadedAsync(vehicleGuid, App.DeviceId, automatically));
				new AnalyticsHelper().SendCurrentJobAmount();
			}
			catch (FaultException<SecurityFault> e)
			{
				await EventManager.LogException(e);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
			}
		}
	}
}
