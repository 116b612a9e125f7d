/*
 * Manages a vehicle's local lifecycle on the device: checking its pin code, starting, pausing and
 * ending location-tracking jobs, and completing or removing a vehicle together with its documents,
 * groups, images and cache entries. Tracking state lives in ActiveVehicle rows, and each change of
 * state adds a TrackingData row in NotSent status before GeolocationManager is asked to reprocess
 * the position. Completion runs from TryToCompleteTheVehicle through
 * GetIdsOfSameVehiclesInAllAccounts to TryCloseVehicle. TryCloseVehicle either closes fully
 * (CloseVehicle: SetJobInactive, SetRemovedAtDateTimeFor, RemoveVehicleData) or, when CanRemove
 * refuses, only deactivates and hides the vehicle. All database work goes through the injected
 * DataContext, except RemoveDownloaded, which opens its own scope.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.DataLayer.Entities.Geolocation;
using MoDel.Data;
using MoDel.Entities;
using MoDel.Geolocation;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Security;
using MoDel.Views.Popup;
using Plugin.Messaging;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using static www.ralrador.com.MoDel.Entities.CommonTypes;
using Microsoft.Extensions.DependencyInjection;
using MoDel.ViewModels.Popup;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Helpers
{
    /// <summary>
    /// Keeps no state beyond the three injected services, so entity changes made here are saved
    /// through the caller-supplied DataContext.
    /// </summary>
    public class VehicleHelper
    {
        /// <summary>
        /// Used by every query and SaveChangesAsync call in the class except RemoveDownloaded.
        /// </summary>
        readonly DataContext _context;
        /// <summary>
        /// In-memory cache that is updated when vehicles or documents are deleted, and that
        /// supplies the vehicle for the options popup.
        /// </summary>
        readonly EntityCache _entityCache;
        /// <summary>
        /// Storage whose image files are deleted only after the matching database rows have been
        /// removed and saved.
        /// </summary>
        readonly EncryptedBinaryStorage _encryptedBinaryStorage;

        public VehicleHelper(DataContext context, EntityCache entityCache, EncryptedBinaryStorage encryptedBinaryStorage)
        {
            _context = context;
            _entityCache = entityCache;
            _encryptedBinaryStorage = encryptedBinaryStorage;
        }

        /// <summary>
        /// Returns true only when the stored encrypted pin, once decrypted, equals the
        /// PasswordHash512 value computed from the entered text. Every other path returns false:
        /// blank input, no vehicle or no stored pin, or an exception while loading, decrypting or
        /// hashing, which is logged.
        /// </summary>
        public async Task<bool> IsPinCodeCorrect(long vehicleId, string pinCodeEntered)
        {
            if (string.IsNullOrWhiteSpace(pinCodeEntered))
            {
                return false;
            }

            //get vehicle encrypted pincode
            string encryptedPinCode;
            try
            {
                // Reads only the pin column without tracking; FirstOrDefaultAsync yields null when
                // no vehicle has this id, and that case is handled just below.
                encryptedPinCode = await _context.Vehicles.AsNoTracking()
                    .Where(v => v.Id == vehicleId).Select(v => v.EncryptedPinCode)
                    .FirstOrDefaultAsync();
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
                return false;
            }

            if (encryptedPinCode == null) return false;

            //decrypt pincode
            string pinCodeHash;

            try
            {
                // The decrypted value is a hash, not the pin itself, so the entered text has to be
                // hashed the same way before the comparison.
                pinCodeHash = EntityEncryption.DecryptPinCode(encryptedPinCode);
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
                return false;
            }

            //compare decrypted pincode with  entered by user
            try
            {
                PasswordHash512 enteredPinCodeHash = new PasswordHash512(pinCodeEntered);
                // String.Equals is an ordinal, case-sensitive comparison of the two hash strings.
                return pinCodeHash.Equals(enteredPinCodeHash.Value);
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
                return false;
            }
        }

        /// <summary>
        /// Ставит все активированные задания по машине на паузу
        /// </summary>
        /// <param name="vehicleId"></param>
        /// <returns></returns>
        public async Task PauseActiveJob(long vehicleId)
        {
            // Selects only running jobs (not removed, completed or already paused), so calling
            // this again adds no duplicate Pause records.
            var activeVehicles = await _context.ActiveVehicles
                .Where(av => av.VehicleId == vehicleId && !av.Removed && !av.Completed && !av.Paused).ToListAsync();

            bool anyPaused = false;

            foreach (var activeVeh in activeVehicles)
            {
                // Each job paused here gets its own Pause record in NotSent status, linked to the
                // job through ActiveVehicleId.
                TrackingData trackData = new TrackingData
                {
                    Status = TrackingDataStatus.NotSent,
                    Type = ActivityType.Pause,
                    ActiveVehicleId = activeVeh.Id
                };
                _context.Add(trackData);
                activeVeh.ModifiedDate = App.GetCurrentTime();
                activeVeh.Paused = true;
                // Saving inside the loop commits each job's pause on its own, so a failure partway
                // through leaves the earlier jobs paused.
                await _context.SaveChangesAsync();
                anyPaused = true;
            }

            // The position is reprocessed once, after all saves, and only when at least one job
            // changed.
            if (anyPaused)
                await GeolocationManager.Current.ProcessLastPosition();
        }

        /// <summary>
        /// Ставит все активированные задания по машине в не активный статус: удаляет машину из локейшн трекинга: трекинг больше не сожет загружать для этой машины геопозицию 
        /// </summary>
        /// <returns></returns>
        public async Task SetJobInactive(long vehicleId, bool removed = true, bool cancelled = false)
        {
            // Unlike PauseActiveJob, the query also picks up paused jobs and completed jobs
            // flagged IsBroken. An exception from the query or from a save is caught and dropped,
            // so callers such as CloseVehicle carry on regardless.
            try
            {
                List<ActiveVehicle> activeVehicles = await _context.ActiveVehicles
                    .Where(av => av.VehicleId == vehicleId && !av.Removed && (!av.Completed || av.IsBroken))
                    .ToListAsync();

                bool anyDeactivated = false;

                foreach (var activeVeh in activeVehicles)
                {
                    if (activeVeh != null)
                    {
                        // The record uses the Pause activity type; no separate activity type for
                        // removal is written here.
                        TrackingData trackData = new TrackingData
                        {
                            Status = TrackingDataStatus.NotSent,
                            Type = ActivityType.Pause,
                            ActiveVehicleId = activeVeh.Id
                        };
                        _context.Add(trackData);

                        // With removed true (the default), the job drops out of every other query
                        // in this class, since all of them filter on !Removed. The cancelled flag
                        // is stored as passed.
                        activeVeh.Removed = removed;
                        activeVeh.ModifiedDate = App.GetCurrentTime();
                        activeVeh.Cancelled = cancelled;
                        await _context.SaveChangesAsync();
                        anyDeactivated = true;
                    }
                }

                if (anyDeactivated)
                {
                    // Reprocessing is queued on the thread pool and not awaited, so this method
                    // returns before it finishes. Exceptions are logged inside the callback
                    // because nothing else observes the work item.
                    ThreadPool.QueueUserWorkItem(async o =>
                    {
                        try
                        {
                            await GeolocationManager.Current.ProcessLastPosition();
                        }
                        catch (Exception e)
                        {
                            await EventManager.LogException(e);
                        }
                    });
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Получить list с идентификаторами машин, которые присутствуют в нескольких аккаунтах, по идентификатору машины, переданной в параметре
        /// Возвращает список идентификаторов локальных машин, найденными по глобальному идентификатору
        /// </summary>
        /// <param name="vehicleId"></param>
        /// <returns></returns>
        public async Task<List<long>> GetIdsOfSameVehiclesInAllAccounts(long vehicleId)
        {
            // Joins the unfiltered AllVehicles set to Vehicles on UniqueId and keeps the pairs
            // whose Vehicles id matches. For example, if ids 5 and 9 share a UniqueId, passing 5
            // returns [5, 9], which includes the input id. An id missing from Vehicles gives an
            // empty list.
            var list = await _context.AllVehicles.IgnoreQueryFilters()
                .Join(_context.Vehicles, v1 => v1.UniqueId, v2 => v2.UniqueId, (v1, v2) => new { v1, v2 })
                .Where(o => o.v2.Id == vehicleId).Select(o => o.v1.Id).ToListAsync();

            return list;
        }


        /// <summary>
        /// Провреяет, можно ли завершить открытую машину, и записывает результат в свойство IsVehicleFinished
        /// Если машина полностью отправлена, то записывает true в поле IsVehicleFinished
        /// Возвращает результат
        /// </summary>
        /// <param name="vehicleId"></param>
        /// <param name="cancelled"></param>
        /// <returns></returns>
        public async Task<bool> TryToCompleteTheVehicle(long vehicleId, bool cancelled = true)
        {
            // The group is loaded with tracking because IsVehicleFinished may be set on it and
            // saved below. With no group for the vehicle, the method returns false.
            var group = await _context.DocumentGroups.IgnoreQueryFilters()
                .FirstOrDefaultAsync(dg => dg.VehicleId == vehicleId);

            if (group != null)
            {
                //проверить включена ли настройка "Отправить сразу"
                long? profileId = await _context.AllVehicles.IgnoreQueryFilters().AsNoTracking()
                    .Where(v => v.Id == group.VehicleId).Select(v => v.ProfileId).FirstOrDefaultAsync();

                // When profileId is null or matches no profile, FirstOrDefaultAsync yields false
                // and the immediate-upload branch is skipped.
                bool isSendImediately = await _context.Profiles.AsNoTracking()
                    .Where(p => p.Id == profileId).Select(p => p.ImmediatelyUpload).FirstOrDefaultAsync();

                // The group's document guids form the set that must be covered in both checks
                // below; if it is null, TargetContainsAllItemsOfSource returns false.
                var arr = group.DocumentGuids;

                //если да - машину можно завершить, даже если отправка не завершена
                if (isSendImediately)
                {
                    // Collects this vehicle's non-expense documents that have never been
                    // submitted, meaning SubmittedAt still holds its default.
                    var documentsGuids = await _context.Documents.IgnoreQueryFilters()
                        .Join(_context.Forms, o => o.FormId, i => i.Id, (o, i) => new {Document = o, Form = i})
                        .AsNoTracking()
                        .Where(d => d.Document.VehicleId == group.VehicleId &&
                                    d.Form.TypeName != "EXPENSES" &&
                                    d.Document.SubmittedAt == default).Select(d => d.Document.Guid)
                        .ToArrayAsync();

                    // Marks the group finished only when every unsubmitted guid belongs to the
                    // group. For example, unsubmitted {A} with group {A,B} sets the flag, while
                    // unsubmitted {A,C} returns false at once.
                    if (TargetContainsAllItemsOfSource(documentsGuids, arr))
                    {
                        group.IsVehicleFinished = true;
                        await _context.SaveChangesAsync();
                    }
                    else
                    {
                        return false;
                    }
                }

                //если машина в агрегированном статусе и поле IsVehicleFinished проставлено - значит все либо отправлено, либо в отправке
                if (group.IsSubmitted && group.IsVehicleFinished)
                {
                    //получить список Гуидов документов, которые отправлены
                    var documentsGuids = await _context.Documents.IgnoreQueryFilters()
                        .Where(d => (int) d.SubmitStatus == (int) DocumentSubmitStatus.Delivered && arr.Contains(d.Guid))
                        .Select(d => d.Guid).ToArrayAsync();

                    // The delivered list is already filtered to the group's guids, so this check
                    // holds whenever arr is non-null. The loop below checks the reverse: with
                    // group {A,B} and only A delivered, it returns false at B.
                    if (TargetContainsAllItemsOfSource(documentsGuids, arr))
                    {
                        foreach (var documentGuid in arr)
                        {
                            if (documentsGuids.Contains(documentGuid))
                                continue;
                            return false;
                        }

                        // Document ids are captured before any deletion so the VehicleCompleted
                        // message can still report them.
                        var documentIds = await _context.Documents.IgnoreQueryFilters().AsNoTracking()
                            .Where(d => d.VehicleId == vehicleId).Select(d => d.Id).ToArrayAsync();

                        //Получить ИД всех машин которые приствуют в разных аккаунтах и удалить их все - работает только для аккаунтов разных брендов
                        var vehiclesIds = await GetIdsOfSameVehiclesInAllAccounts(group.VehicleId);
                        // Closes every copy of the vehicle across accounts, including vehicleId
                        // itself, and notifies the server for each one.
                        foreach (var id in vehiclesIds)
                        {
                            var vehicle = _context.Vehicles.IgnoreQueryFilters().Where(v => v.Id == id);
                            // Both guids are read before TryCloseVehicle can delete the vehicle
                            // row.
                            var guid = vehicle.Select(v => new {UniqueId = v.UniqueId, BaseUniqueId = v.BaseUniqueId}).FirstOrDefault();

                            //удаляем машину
                            await _context.CallInTransaction(
                                TryCloseVehicle(id, cancelled));

                            //оповещаем сервер, что машина удалена чтобы не отображать push после этого 

                            if (guid != null)
                            {
                                // Prefers BaseUniqueId when it is set and falls back to UniqueId.
                                // NotifyVehicleRemoved logs its own failures, so the loop
                                // continues past a failed call.
                                await NotifyVehicleRemoved(guid.BaseUniqueId ?? guid.UniqueId);
                            }
                        }

                        //отправить сообщение чтобы очистить VR с завершенными машинами при открытии страницы завершенных машин
                        MessagingCenterHelper.Send<BroadcastSource, VehicleRemovedEventArgs>
                        (
                            App.BroadcastSource, nameof(MessagingCenterHelperKeys.VehicleCompleted),
                            new VehicleRemovedEventArgs {VehicleId = vehicleId, DocumentIds = documentIds}
                        );

                        return true;
                    }

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns true when every element of souce is found in target under default equality,
        /// using a linear search per item. Null on either side gives false, the same array instance
        /// gives true, and an empty souce gives true. For example, souce [A] with target [A,B] is
        /// true; souce [A,C] is false.
        /// </summary>
        bool TargetContainsAllItemsOfSource<T>(T[] souce, T[] target)
        {
            if (souce == null || target == null)
                return false;
            if (souce == target)
                return true;

            foreach (var item in souce)
            {
                if (!target.Contains(item))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Uses CanRemove to choose how to close. A full close deletes the local data. Otherwise
        /// tracking is stopped and the vehicle is only hidden through RemovedAt, leaving its
        /// documents and related rows in place.
        /// </summary>
        public async Task TryCloseVehicle(long vehicleId, bool cancelled = true)
        {
            bool canRemoveNow = await CanRemove(vehicleId);
            if (canRemoveNow)
            {
                await CloseVehicle(vehicleId, cancelled);
            }
            else
            {
                //удалить из списка в геолокации
                await SetJobInactive(vehicleId, true, cancelled);
                await SetRemovedAtDateTimeFor(vehicleId);
            }

            // Runs after either branch, so the reported job count reflects the close.
            new AnalyticsHelper().SendCurrentJobAmount();
        }

        /// <summary>
        /// Returns true when no document of the vehicle has reached Ok or a later submit status, or
        /// when the vehicle has no document group and all its check-in/out records are Sent. For
        /// example, one document at Ok with a group present gives false, while no document at Ok
        /// gives true whatever the check-ins are.
        /// </summary>
        async Task<bool> CanRemove(long vehicleId)
        {
            Guid[] documentGuids = await _context.DocumentGroups.IgnoreQueryFilters()
                .Where(dg => dg.VehicleId == vehicleId)
                .Select(dg => dg.DocumentGuids).FirstOrDefaultAsync();

            bool isAnyDocumentFiled = false;
            // The >= comparison relies on the numeric order of the DocumentSubmitStatus values.
            isAnyDocumentFiled = await _context.Documents.IgnoreQueryFilters()
                .Where(d => d.VehicleId == vehicleId && d.SubmitStatus >= DocumentSubmitStatus.Ok).AnyAsync();

            var vehicleGuid = _context.Vehicles.IgnoreQueryFilters().Where(v => v.Id == vehicleId)
                .Select(v => v.UniqueId).FirstOrDefault();
            // True when no record for this vehicle guid has a status other than Sent, which
            // includes the case of no records at all.
            var isCheckInOutSent = !await _context.CheckInOut.IgnoreQueryFilters()
                .Where(d => d.VehicleGuid == vehicleGuid && d.Status != DataStatus.Sent).AnyAsync();

            return (documentGuids == null && isCheckInOutSent) || !isAnyDocumentFiled;
        }

        /// <summary>
        /// Sets RemovedAt to UTC now on the unfiltered vehicle row and saves; a vehicle hidden this
        /// way stays in the database.
        /// </summary>
        async Task SetRemovedAtDateTimeFor(long vehicleId)
        {
            var vehicle = _context.Vehicles.IgnoreQueryFilters().FirstOrDefault(v => v.Id == vehicleId);
            vehicle.RemovedAt = DateTime.UtcNow;
            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// Order matters: tracking is deactivated first, then RemovedAt is saved, so the vehicle is
        /// already hidden if RemoveVehicleData later throws.
        /// </summary>
        public async Task CloseVehicle(long vehicleId, bool cancelled = true)
        {
            //останавливаем трекинг
            await SetJobInactive(vehicleId, true, cancelled);

            //устанавливаем дату RemovedAt чтобы не показывать в списке машин. 
            //Удаление машины происходит с многошаговыми проверками в методе CanRemove с выводом сообщения в случае неуспеха и поэтому явялется устаревшим и заменено на скрытие машины
            await SetRemovedAtDateTimeFor(vehicleId);

            // cancelled is passed on and becomes the leaveExpenses flag, so with the default true
            // the expense documents and the vehicle row itself are kept.
            await RemoveVehicleData(vehicleId, cancelled);
        }


        public async Task RemoveVehicleData(long vehicleId, bool cancelled = false)
        {
            // Loads the vehicle from the unfiltered AllVehicles set, synchronously; the cancelled
            // flag is then forwarded as leaveExpenses.
            var vehicle = _context.AllVehicles.IgnoreQueryFilters().FirstOrDefault(v => v.Id == vehicleId);
            await RemoveVehicleData(vehicle, cancelled);
        }

        /// <summary>
        /// With leaveExpenses true, collects only this vehicle's non-expense documents for its
        /// user; otherwise collects all of them. Image guids are gathered before the rows are
        /// removed, because the files can only be located through the documents.
        /// </summary>
        private async Task RemoveVehicleData(Vehicle2 vehicle, bool leaveExpenses)
        {
            List<DocumentModel> documents = new List<DocumentModel>();
            if (leaveExpenses)
            {
                documents =
                    (await _context.Documents.IgnoreQueryFilters()
                        .Join(_context.Forms, o => o.FormId, i => i.Id, (o, i) => new {Document = o, Form = i})
                        .Where(d => d.Document.VehicleId == vehicle.Id &&
                                    d.Form.TypeName != "EXPENSES" && d.Document.UserGuid == vehicle.UserGuid)
                        .Select(d => d.Document)
                        .ToListAsync()).ToList();
            }
            else
            {
                documents = (await _context.Documents.IgnoreQueryFilters()
                    .Where(d => d.VehicleId == vehicle.Id && d.UserGuid == vehicle.UserGuid)
                    .ToListAsync());
            }

            List<Guid> imageGuids = new List<Guid>();
            foreach (var document in documents)
            {
                if (document.ImageGuids != null)
                    imageGuids.AddRange(document.ImageGuids);
            }

            try
            {
                // Exceptions are rethrown, so a failed database removal stops here and no image
                // files are deleted.
                await RemoveVehicleDataInternal(vehicle, documents, leaveExpenses, imageGuids);
            }
            catch (Exception e)
            {
                throw;
            }

            // Files are deleted only after the database save has succeeded. A failure on one file
            // is logged and the loop moves on to the rest.
            foreach (var imgGuid in imageGuids)
            {
                try
                {
                    _encryptedBinaryStorage.Delete((FileId)imgGuid);
                }
                catch (Exception e)
                {
                    await EventManager.LogException(e);
                }
            }
        }

        /// <summary>
        /// Removes the vehicle's document groups, selector groups, form ordering, check-in/out
        /// records and job action records, plus chat messages where a base guid exists, then calls
        /// SaveChangesAsync once at the end. Sets keyed by UniqueId are also filtered by the user's
        /// guid.
        /// </summary>
        private async Task RemoveVehicleDataInternal(Vehicle2 vehicle, List<DocumentModel> documents,
            bool leaveVehicle, List<Guid> imageGuids)
        {
            // Key values are copied up front because the vehicle entity itself may be removed
            // further down.
            var vehicleUid = vehicle.UniqueId;
            var baseVehicleGuid = vehicle.BaseUniqueId;
            var userGuid = vehicle.UserGuid;

            var vehicleId = vehicle.Id;

            //документные группы
            await _context.DocumentGroups.IgnoreQueryFilters().Remove(v => v.VehicleId == vehicleId, _context);
            await _context.FlatCarSelectorGroups
                .Remove(fsg => fsg.VehicleUid == vehicleUid && fsg.UserGuid == userGuid, _context);

            await _context.VehicleFormOrdering
                .Remove(fsg => fsg.VehicleUid == vehicleUid && fsg.UserGuid == userGuid, _context);

            //CheckInOutv
            await _context.CheckInOut.IgnoreQueryFilters().Remove(c => c.VehicleGuid == vehicleUid, _context);
            
            //JobActionRecord
            await _context.JobActionRecord.IgnoreQueryFilters().Remove(r => r.VehicleId == vehicleId, _context);
            
            //chatmessages
            if (baseVehicleGuid != null)
                await _context.ChatMessages
                    .Remove(cm => cm.VehicleGuid == baseVehicleGuid && cm.UserGuid == userGuid, _context);

            //машина, документы, настройки аккаунта и группы
            if (!leaveVehicle)
            {
                //все документы
                await _context.Documents.IgnoreQueryFilters().Remove(v => v.VehicleId == vehicleId, _context);

                // In this branch all of the vehicle's documents are removed by vehicle id, not
                // just the passed list, followed by the vehicle row and its push requests.
                await _context.AllVehicles.IgnoreQueryFilters().Remove(v => v.Id == vehicleId, _context);

                //для вайтлейбл
                if (baseVehicleGuid != null)
                {
                    await _context.DevicePushRequests.IgnoreQueryFilters()
                        .Remove(r => r.VehicleGuid == baseVehicleGuid && r.UserGuid == userGuid, _context);
                }

                // The cache is cleared of the vehicle and its documents so that it does not serve
                // deleted entities.
                await _entityCache.RemoveDocumentsByVehicleId(vehicleId, userGuid);
                _entityCache.RemoveVehicle(vehicleId);
            }
            else
            {
                // When the vehicle is kept, only the passed documents are removed (non-expense
                // ones when reached through RemoveVehicleData with leaveExpenses), and the vehicle
                // stays in the cache.
                _context.RemoveRange(documents);

                foreach (var document in documents)
                {
                    _entityCache.RemoveDocument(document.Id);
                }
            }

            if (imageGuids.Count > 0)
            {
                // Picture metadata rows for the collected image guids are matched on the vehicle's
                // user and removed in the same final save.
                var data = _context.PictureMetaData.Where(md =>
                    md.UserGuid == vehicle.UserGuid && imageGuids.Contains(md.PictureGuid));
                _context.RemoveRange(data);
            }

            await _context.SaveChangesAsync();
        }

        /// <summary>
        /// проверяет, может ли отправляться машина. Если false - можно отправлять напрямую.
        /// </summary>
        /// <returns></returns>
        public async Task<bool> IsVehicleSending(long vehicleId)
        {
            // Returns the group's IsVehicleFinished flag. It returns false when there is no group,
            // when the flag is null, or when the query throws, in which case the exception is
            // logged.
            bool? isVehicleFinished = default;

            try
            {
                //документы находятся в статусе отправки
                isVehicleFinished = await _context.DocumentGroups.AsNoTracking().Where(dg => dg.VehicleId == vehicleId)
                    .Select(dg => dg.IsVehicleFinished).FirstOrDefaultAsync();
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
            }

            return isVehicleFinished.HasValue ? isVehicleFinished.Value : false;
        }


        /// <summary>
        /// Активирует трекинг машины и делает запись о ее активации
        /// </summary>
        /// <param name="vehicleId"></param>
        /// <param name="suppressDialogs">Подавляет диалоги о тресинге при активации машины если это нужно</param>
        /// <returns></returns>
        public async Task ActivateVehicle(long vehicleId, bool suppressDialogs = false, bool showNotification = false)
        {
            // Three cases: with no running job a new ActiveVehicle plus a Resume record is
            // created, a paused job is resumed, and an already running job gets no new rows.
            // Tracking is started in every case.
            bool isAlreadyActivated = await _context.ActiveVehicles.AnyAsync(av =>
                av.VehicleId == vehicleId && !av.Removed && !av.Completed && !av.Paused);

            //если машина еще не активирована
            if (!isAlreadyActivated)
            {
                // The vehicle's LocationToken is stored on the job as its AccessKey.
                string locationToken = await _context.Vehicles.Where(v => v.Id == vehicleId).Select(v => v.LocationToken)
                    .FirstOrDefaultAsync();

                //делаем запись о ее активации
                ActiveVehicle activeVehicle = new ActiveVehicle
                {
                    VehicleId = vehicleId, ModifiedDate = App.GetCurrentTime(), AccessKey = locationToken
                };
                _context.Add(activeVehicle);
                // Saving first makes sure activeVehicle.Id is populated before the tracking record
                // references it.
                await _context.SaveChangesAsync();

                //трек
                TrackingData trackData = new TrackingData
                {
                    Status = TrackingDataStatus.NotSent, Type = ActivityType.Resume, ActiveVehicleId = activeVehicle.Id
                };
                _context.Add(trackData);

                await _context.SaveChangesAsync();

                if (showNotification)
                {
                    // The popup is shown on the main thread; its result callback is empty, so the
                    // user's response changes nothing.
                    await App.InvokeOnMainThreadAsync(() =>
                    {
                        ConfirmationPopupPage popup = new ConfirmationPopupPage(TextResources.v4_activated,
                            TextResources.v4_job_activated_automatically, isHtml: false)
                        {
                            ConfirmButtonText = TextResources.ok_upper, IsCancelButtonVisible = false
                        };
                        return popup.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this,
                            (pSender, confirmationResult) => { });
                    });
                }
            }
            else
            {
                //проверяем, на паузе ли машина, то включаем ее заново
                var activeVehicles = await _context.ActiveVehicles.Where(av =>
                        av.VehicleId == vehicleId && !av.Removed && !av.Completed && av.Paused)
                    .FirstOrDefaultAsync();

                if (activeVehicles != null && activeVehicles.Paused)
                {
                    TrackingData trackData = new TrackingData
                    {
                        Status = TrackingDataStatus.NotSent,
                        Type = ActivityType.Resume,
                        ActiveVehicleId = activeVehicles.Id
                    };
                    _context.Add(trackData);
                    activeVehicles.Paused = false;
                    activeVehicles.ModifiedDate = App.GetCurrentTime();
                    await _context.SaveChangesAsync();
                }
            }

            // Starts tracking without a restart. A null task is treated as an error and thrown,
            // and once it completes the current location data is processed.
            var promisStartTracking = GeolocationManager.Current.StartTracking(restart: false,
                suppressDialogs: suppressDialogs);

            if (promisStartTracking != null)
                await promisStartTracking;
            else
                throw new Exception("<VehicleHelper>: promisStartTracking = null");

            GeolocationManager.Current.ProcessCurrentLocationData(true);
        }


        /// <summary>
        /// удаляет из Dataset более ненужные данные, больших объемов, которые быстро наполняются, в которых хранится значения 
        /// пушей для ивентов разных типов
        ///
        /// Удаляется: 
        ///     - 'Задания' переведенные в статус 'Прочитано'
        /// </summary>
        /// <returns></returns>
        public async Task RemoveDownloaded(List<Guid> ids)
        {
            // Opens a separate DI scope and uses its EntityCache's context instead of _context, so
            // these deletions are saved independently. It deletes the PushedJobs whose Id is in
            // ids; an empty list deletes nothing but still saves.
            using (var scope = App.CreateScope())
            {
                var entityCache = scope.GetService<EntityCache>();
                var context = entityCache.Context;

                var digestsTaken = context.PushedJobs.Where(v => ids.Contains(v.Id)).ToList();
                context.RemoveRange(digestsTaken);

                await context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Sends the vehicle guid and App.DeviceId through the service client. Any failure is
        /// logged and never thrown, so callers looping over vehicles continue.
        /// </summary>
        public async Task NotifyVehicleRemoved(Guid vehicleGuid)
        {
            try
            {
                await ServiceHelper.Using<XamarinServiceClient>(async client =>
                {
                    await client.NotifyVehicleRemovedAsync(vehicleGuid, App.DeviceId);
                });
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
            }
        }

        /// <summary>
        /// Uses the same notion of a running job as PauseActiveJob and ActivateVehicle: not
        /// removed, not completed and not paused.
        /// </summary>
        public async Task<bool> IsLocationTrackingActivatedFor(long vehicleId)
        {
            return await _context.ActiveVehicles.Where(av =>
                av.VehicleId == vehicleId && !av.Removed && !av.Completed && !av.Paused).AnyAsync();
        }

        public async Task OpenVehicleOptionsPopupFor(long vehicleId)
        {
            // Registers the current identity's guid for this vehicle in the cache before
            // GetVehicle reads it.
            _entityCache.AddVehicleUserGuid(vehicleId, App.CurrentIdentity.Guid);
            var vehicle = await _entityCache.GetVehicle(vehicleId);
            // The vehicle's Code is passed as the registration number.
            await OpenVehicleOptionsPopup(vehicle.VehicleOptions, vehicle.Code, vehicle.Make, vehicle.Model,
                vehicle.Specification, vehicle.Color);
        }

        public async Task OpenVehicleOptionsPopup(VehicleOption2[] vehicleOptions, string regNo, string make,
            string model, string specification, string color)
        {
            // The specification argument fills the Derivative field of the page data.
            var data = new VehicleInfoAndFactoryOptionsPage.DataModel
            {
                RegNo = regNo, Make = make, Model = model, Derivative = specification, Color = color,
                VehicleOptions = vehicleOptions
            };

            var pageModel = new VehicleInfoAndFactoryOptionsModel(data);

            var page = new VehicleInfoAndFactoryOptionsPage(pageModel);
            // Awaits only the push of the popup page, not its closing.
            await PopupNavigation.Instance.PushAsync(page);
        }
    }
}
