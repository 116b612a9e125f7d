/*
 * Downloads and caches a vehicle's profile, its forms and everything those forms reference,
 * reading the local Entity Framework context first and calling the remote service through
 * ServiceHelper.Using when a local copy is missing or out of date. GetProfile is the top-level
 * entry: it loads each form with GetForm, which collects flat-car ids and selector names from the
 * form's controls, recurses into repeater read-only templates, fetches flat cars with GetFlatCar
 * and then the form's documents with GetDocuments. Images met along the way go through the shared
 * BitmapDownloader, and progress advances in fixed steps on the caller's ProgressReporter. All
 * methods share one DataContext, so entities staged in one step are written by whichever later
 * SaveChangesAsync runs. Most cancellation checks return the partly loaded result instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using MoDel.DataLayer;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Logging;
using MoDel.Shared.Extensions;
using www.ralrador.com.MoDel.Entities;
using FormControlType = www.ralrador.com.MoDel.Entities.FormControlType;

namespace MoDel.Loaders
{
    public class FormsLoader
    {
        #region Private Members

        /// <summary>
        /// Taken from the EntityCache in the constructor, so this loader and the cache work on the
        /// same context instance.
        /// </summary>
        private readonly DataContext _context;

        /// <summary>
        /// Performs every image and flat-car binary download made by this class.
        /// </summary>
        private readonly BitmapDownloader _bitmapDownloader;
        private readonly Data.EntityCache _entityCache;

        #endregion

        /// <summary>
        /// Looks up the stored tree first and sends its Version to the service. When the service
        /// returns a tree, it replaces the stored one; when it returns null, the stored tree is
        /// returned, which is null when none exists. With no id, FindDamageTree returns null and
        /// the service is called with a null version.
        /// </summary>
        public async Task<DamageTree2> GetDamageTree(long? damageTreeId, CancellationToken token)
        {
            try
            {
                var damageTree = await FindDamageTree(damageTreeId, token);
                // Cancelling here skips the service call and returns the stored tree unchanged.
                if (token.IsCancellationRequested)
                    return damageTree;

                var damageTreeNew = await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) => await client.GetDamageTreeAsync(damageTreeId, damageTree?.Version));
                if (token.IsCancellationRequested)
                    return damageTreeNew;

                if (damageTreeNew != null)
                {
                    // The old tree is removed and saved before the new one is added, so the
                    // deleted entity and its replacement are not tracked together.
                    if (damageTree != null)
                    {
                        _context.Remove(damageTree);
                        await _context.SaveChangesAsync();
                    }
                    // The new tree is only staged here; it is written by a later SaveChangesAsync
                    // on the shared context.
                    _context.Add(damageTreeNew);
                    return damageTreeNew;
                }

                return damageTree;
            }
            catch (Exception e)
            {
                // The error is logged with the requested id and then rethrown to the caller.
                await EventManager.LogException(e, EventLevel.Error, "GetDamageTree() - failed with exception, DamageTreeId={0}", damageTreeId);
                throw e;
            }
        }

        /// <summary>
        /// Returns null without querying when no id is given; otherwise returns the first tree with
        /// that id, or null.
        /// </summary>
        private async Task<DamageTree2> FindDamageTree(long? damageTreeId, CancellationToken token)
        {
            if (!damageTreeId.HasValue) 
                return null;
            
            return await _context.DamageTrees.Where(t => t.Id == damageTreeId).FirstOrDefaultAsync(token);
        }

        #region Documents

        /// <summary>
        /// Returns the documents stored locally for this vehicle and form. Only when none exist
        /// does it download them, turn them into new local records bound to this user and vehicle,
        /// and fetch every picture they reference.
        /// </summary>
        public async Task<DocumentModel[]> GetDocuments(long formId, Guid vehicleUid, string vehicleKey, bool allowCopyDamages, CancellationToken token, ProgressReporter progressReporter)
        {
            // Only the local Id and ProfileId are projected, without tracking, because the vehicle
            // itself is not changed here.
            var vehicleInfo = await _context.Vehicles.AsNoTracking()
                .Where(v => v.UniqueId == vehicleUid)
                .Select(v => new { v.Id, v.ProfileId })
                .FirstOrDefaultAsync(token);

            var documents = await _context.Documents.Where(d => d.VehicleId == vehicleInfo.Id && d.FormId == formId).ToListAsync(token);

            // Any stored document for this vehicle and form ends the method here, so such a form
            // is not downloaded again.
            if (Shared.Extensions.CollectionExtensions.IsNotEmpty(documents))
                return documents.ToArray();

            var documentData = await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) =>
            {
                // allowCopyDamages is set by GetForm when any flat-car control allows copying
                // damages, and it selects GetAllDocumentsAsync instead of GetDocumentsAsync.
                if (allowCopyDamages)
                    return await client.GetAllDocumentsAsync(formId, vehicleInfo.ProfileId.Value, vehicleUid, vehicleKey);

                return await client.GetDocumentsAsync(formId, vehicleInfo.ProfileId.Value, vehicleUid, vehicleKey);
            });

            // A fixed 5 steps cover the document list itself, and each picture downloaded below
            // adds 1 more.
            progressReporter.IncreaseProgress(5);

            var documentModel = new DocumentModel[documentData.Length];

            // Picture values found in each document's DataSet, including those nested in
            // repeaters, are gathered here and downloaded only after all documents are processed.
            var localImages = new List<PictureFieldValue2>();

            for (var i = 0; i < documentData.Length; ++i)
            {
                Document2 doc = documentData[i];
                var ourDoc = Mapper.Map<DocumentModel>(doc);
                
                // The server Id is reset to 0 so the record counts as new locally, and it is bound
                // to the current user and the local vehicle Id instead of the server's.
                ourDoc.Id = 0;
                ourDoc.UserGuid = App.CurrentIdentity.Guid;
                ourDoc.VehicleId = vehicleInfo.Id;

                // The document goes to the entity cache before any of its pictures are downloaded,
                // so the cancellation returns below all come after this call for the current
                // document.
                await _entityCache.AddDocument(ourDoc);

                documentModel[i] = ourDoc;

                var dataSet = ourDoc.DataSet;
                var images = GetNestedPictures(dataSet);
                localImages.AddRange(images);

                // Document pictures, form-control pictures and flat-car damage pictures are each
                // downloaded with the vehicle's local Id, one progress step apiece.
                foreach (var p in ourDoc.Pictures)
                {
                    // On cancellation the array is returned as it stands, so slots for documents
                    // not yet reached stay null.
                    if (token.IsCancellationRequested)
                        return documentModel;

                    await _bitmapDownloader.DownloadEncryptedBitmap(p.Guid, p.ImageKey, vehicleInfo.Id); 

                    progressReporter.IncreaseProgress(1);
                }

                foreach (var p in ourDoc.FormControlPictures)
                {
                    if (token.IsCancellationRequested)
                        return documentModel;

                    await _bitmapDownloader.DownloadEncryptedBitmap(p.Guid, p.ImageKey, vehicleInfo.Id); 

                    progressReporter.IncreaseProgress(1);
                }

                // A null FlatCars list, a null record or Damages list, and a null Pictures list on
                // a damage are each skipped.
                if (ourDoc.FlatCars != null)
                {
                    foreach (var flatCarRecord in ourDoc.FlatCars)
                    {
                        if (flatCarRecord?.Damages == null) continue;

                        var damages = flatCarRecord.Damages;

                        foreach (var d in damages)
                        {
                            if (d.Pictures == null) continue;

                            var pictures = d.Pictures;

                            foreach (var p in pictures)
                            {
                                if (token.IsCancellationRequested)
                                    return documentModel;

                                await _bitmapDownloader.DownloadEncryptedBitmap(p.Guid, p.ImageKey, vehicleInfo.Id); 

                                progressReporter.IncreaseProgress(1);
                            }
                        }
                    }
                }
            }

            // Nested picture fields from all documents are downloaded last, one progress step
            // each; for example, two documents with three repeater pictures each give six
            // downloads here.
            foreach (var pp in localImages)
            {
                if (token.IsCancellationRequested)
                    return documentModel;

                await _bitmapDownloader.DownloadEncryptedBitmap(pp.Guid, pp.ImageKey, vehicleInfo.Id);

                progressReporter.IncreaseProgress(1);
            }

            return documentModel;
        }

        #endregion

        /// <summary>
        /// Walks a field dictionary depth-first. Picture values are collected directly, and each
        /// row of a repeater is itself a dictionary searched recursively, so pictures at any depth
        /// are found in the order met. Other field types are ignored; a top-level picture plus a
        /// repeater with two rows of one picture each yields three values.
        /// </summary>
        private IEnumerable<PictureFieldValue2> GetNestedPictures(IDictionary<string, FieldValueBase2> dataSet)
        {
            var pictures = new List<PictureFieldValue2>();

            foreach (var kw in dataSet)
            {
                var fc = kw.Value;

                if (fc is PictureFieldValue2 picture)
                {
                    pictures.Add(picture);
                }
                else if (fc is RepeaterFieldValue2 repeater)
                {
                    var dataSets = repeater.Value;

                    foreach (var subDataSet in dataSets)
                    {
                        var picts = GetNestedPictures(subDataSet);
                        pictures.AddRange(picts);
                    }
                }
            }

            return pictures;
        }


        #region Flat Cars

        /// <summary>
        /// Returns the flat car with the given overall id, preferring the stored copy with its
        /// region and damage-group hierarchy. The service is asked by definition id when nothing is
        /// stored or the stored copy has no TranslationKey. A fresh download also fetches the car's
        /// image and mask, while region images and masks are fetched on every call.
        /// </summary>
        public async Task<FlatCarOverall2> GetFlatCar(long flatCarDefinitionId, long flatCarOverallId, Guid vehicleUid, string vehicleKey, CancellationToken token, ProgressReporter progressReporter)
        {
            FlatCarOverall2 flatCarOverall = null;

            // isFlatCarOverallDownloaded marks a first-time download that needs storing and car
            // images. isFlatCarUpdated marks a refresh of a stored copy that needs storing only.
            var isFlatCarOverallDownloaded = false;
            var isFlatCarUpdated = false;

            if (token.IsCancellationRequested)
                return flatCarOverall;

            // Loaded without tracking, together with regions, their parts and sub-parts, and
            // damage groups, their damages and sub-damages.
            flatCarOverall = await _context.FlatCars.AsNoTracking()
                .Where(fc => fc.Id == flatCarOverallId)
                .Include(f => f.Regions_BF)
                .ThenInclude(r => r.Parts_BF)
                .ThenInclude(p => p.Parts_BF)
                .Include(f => f.DamageGroups_BF)
                .ThenInclude(dg => dg.Damages_BF)
                .ThenInclude(d => d.Damages_BF)
                .FirstOrDefaultAsync(token);

            if (token.IsCancellationRequested)
                return flatCarOverall;

            if (flatCarOverall != null)
            {
                // A missing TranslationKey triggers a refresh. If the service returns null, the
                // stored copy is returned at once, and nothing is saved or downloaded.
                if (flatCarOverall.TranslationKey == null)
                {
                    isFlatCarUpdated = true;
                    try
                    {
                        var flatCarOverallNew = await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) => await client.GetFlatCarAsync(flatCarDefinitionId, vehicleUid, vehicleKey));
                        if (flatCarOverallNew == null)
                            return flatCarOverall;
                        flatCarOverall = flatCarOverallNew;
                    }
                    catch (Exception e)
                    {
                        await EventManager.LogException(e, EventLevel.Error);
                        throw e;
                    }
                }
            }
            else
            {
                try
                {
                    flatCarOverall = await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) => await client.GetFlatCarAsync(flatCarDefinitionId, vehicleUid, vehicleKey));
                    if (flatCarOverall == null)
                        return null;
                    isFlatCarOverallDownloaded = true;
                }
                catch (Exception e)
                {
                    await EventManager.LogException(e, EventLevel.Error);
                    throw e;
                }
            }

            // The car itself costs 10 steps. Storing it adds 2 more, and each region below adds 2.
            progressReporter.IncreaseProgress(10);

            // A new download uses high-resolution hashes when both the image and mask hash exist,
            // otherwise regular hashes when both exist, otherwise the Guid/key bitmaps. For
            // example, HiResImageHash set but HiResMaskHash null falls through to the regular
            // hashes.
            if (isFlatCarOverallDownloaded)
            {
                await AddOrUpdateFlatCar(flatCarOverall);
                if (flatCarOverall.HiResImageHash != null && flatCarOverall.HiResMaskHash != null)
                {
                    await _bitmapDownloader.DownloadFlatCarBinary(flatCarOverall.HiResImageHash, false, flatCarOverall.HiResImageHashKey, true);
                    await _bitmapDownloader.DownloadFlatCarBinary(flatCarOverall.HiResMaskHash, true, flatCarOverall.HiResMaskHashKey, true);
                }
                else if (flatCarOverall.ImageHash != null && flatCarOverall.MaskHash != null)
                {
                    await _bitmapDownloader.DownloadFlatCarBinary(flatCarOverall.ImageHash, false, flatCarOverall.ImageHashKey, false);
                    await _bitmapDownloader.DownloadFlatCarBinary(flatCarOverall.MaskHash, true, flatCarOverall.MaskHashKey, false);
                }
                else
                {
                    await _bitmapDownloader.DownloadBitmap(flatCarOverall.ImageGuid, flatCarOverall.ImageKey);
                    await _bitmapDownloader.DownloadBitmap(flatCarOverall.MaskGuid, flatCarOverall.MaskKey);
                }
                progressReporter.IncreaseProgress(2);
            }
            else if (isFlatCarUpdated)
            {
                await AddOrUpdateFlatCar(flatCarOverall);
                progressReporter.IncreaseProgress(2);
            }

            // Regions are processed for every outcome, including a car read only from the store.
            // Each region uses hashed binaries when both of its hashes exist, otherwise Guid/key
            // bitmaps.
            foreach (var flatCarRegion in flatCarOverall.Regions)
            {
                if (token.IsCancellationRequested)
                    return flatCarOverall;

                if (flatCarRegion.ImageHash != null && flatCarRegion.MaskHash != null)
                {
                    await _bitmapDownloader.DownloadFlatCarBinary(flatCarRegion.ImageHash, false, flatCarRegion.ImageHashKey, false);
                    await _bitmapDownloader.DownloadFlatCarBinary(flatCarRegion.MaskHash, true, flatCarRegion.MaskHashKey, false);
                }
                else
                {
                    await _bitmapDownloader.DownloadBitmap(flatCarRegion.ImageGuid, flatCarRegion.ImageKey);
                    await _bitmapDownloader.DownloadBitmap(flatCarRegion.MaskGuid, flatCarRegion.MaskKey);
                }

                progressReporter.IncreaseProgress(2);
            }

            return flatCarOverall;
        }

        /// <summary>
        /// Uses Update when a row with this Id already exists and Add otherwise, then saves at
        /// once. A save error is written to the console and rethrown with its original stack.
        /// </summary>
        private async Task AddOrUpdateFlatCar(FlatCarOverall2 flatCar)
        {
            if (await _context.FlatCars.AnyAsync(fc => fc.Id == flatCar.Id))
                _context.Update(flatCar);
            else
                _context.Add(flatCar);
            try
            {
                await _context.SaveChangesAsync();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
        }

        #endregion

        #region Form

        /// <summary>
        /// Makes sure a form and everything it depends on is available locally, then returns it. A
        /// stored form is reused unless its VersionCode is below the app's; stored 41 with app 42
        /// triggers a download, while stored 42 does not. After that it loads repeater template
        /// forms recursively, flat-car selectors and the flat cars named by controls and selectors,
        /// and finally the form's documents.
        /// </summary>
        public async Task<Form2> GetForm(long formId, Guid vehicleUid, string vehicleKey, CancellationToken token, ProgressReporter progressReporter)
        {
            int versionCode = App.VersionCode;

            var form = await _context.Forms.FirstOrDefaultAsync(p => p.Id == formId, token);

            if (token.IsCancellationRequested)
                return form;

            if (form != null)
            {
                var currentForm = form;

                if (currentForm.VersionCode < versionCode)
                {
                    try
                    {
                        var newForm = await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) =>
                            await client.GetOrderedFormAsync(formId, vehicleUid, vehicleKey, App.DeviceType, versionCode));

                        // The outdated form is removed only after the download has succeeded, so a
                        // failed call leaves the stored form in place.
                        _context.Remove(currentForm);

                        // Stamping the app's version code keeps this form from being downloaded
                        // again until the app version rises.
                        newForm.VersionCode = versionCode;
                        AddForm(newForm);
                        form = newForm;
                    }
                    catch (Exception e)
                    {
                        await EventManager.LogException(e, EventLevel.Error, "GetForm() - failed with exception, FormId={0}, VehicleUID={1}", formId, vehicleUid);
                        throw e;
                    }
                }
                else
                {
                    form = currentForm;
                }
            }
            else
            {
                try
                {
                    form = await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) =>
                        await client.GetOrderedFormAsync(formId, vehicleUid, vehicleKey, App.DeviceType, versionCode));
                    form.VersionCode = versionCode;
                    AddForm(form);
                }
                catch (Exception e)
                {
                    await EventManager.LogException(e, EventLevel.Error, "GetForm() - failed with exception, FormId={0}, VehicleUID={1}", formId, vehicleUid);
                    throw e;
                }
            }

            // Commits in one call any removal and addition staged above.
            await _context.SaveChangesAsync(token);

            if (token.IsCancellationRequested)
                return form;

            progressReporter.IncreaseProgress(5);

            // Controls from all sections are gathered first and then scanned once for flat-car and
            // repeater configurations.
            var formSections = form.Sections;
            var formControls = new List<FormControl2[]>();

            foreach (var formSection in formSections)
            {
                formControls.Add(formSection.Controls);
            }

            // flatCarDefinitionIds and flatCarOverallIds are parallel lists: index i in each
            // describes the same flat car, and duplicates are judged by definition id alone.
            var flatCarDefinitionIds = new List<long>();
            var flatCarOverallIds = new List<long>();
            var flatCarSelectorNames = new List<string>();
            var repeatersIds = new List<long>();
            var allowCopyDamages = false;

            foreach (var fca in formControls)
            {
                foreach (var fc in fca)
                {
                    if (fc.Type == FormControlType.FlatCar)
                    {
                        var fcConfiguration = (FlatCarConfiguration2) fc.Configuration;

                        if (fcConfiguration.AllowCopyDamages)
                            allowCopyDamages = true;

                        // A control is queued only when its FlatCarId is positive and its
                        // definition id is not yet listed. Two controls with definition 7 and
                        // overall ids 30 and 31 queue only the pair (7, 30).
                        if (fcConfiguration.FlatCarId > 0 && !flatCarDefinitionIds.Contains(fcConfiguration.FlatCarDefinitionId))
                        {
                            flatCarDefinitionIds.Add(fcConfiguration.FlatCarDefinitionId);
                            flatCarOverallIds.Add(fcConfiguration.FlatCarId);
                        }

                        // Selector names are collected whatever the FlatCarId is, skipping blank
                        // and repeated names.
                        var selector = fcConfiguration.Selector;

                        if (!string.IsNullOrWhiteSpace(selector) && !flatCarSelectorNames.Contains(selector))
                        {
                            flatCarSelectorNames.Add(selector);
                        }
                    }
                    // Each repeater control contributes its read-only template form id, and every
                    // distinct id is kept once.
                    if (fc.Type == FormControlType.Repeater)
                    {
                        var forward = (RepeaterConfiguration) fc.Configuration;

                        if (forward.ReadOnlyTemplateId.HasValue && !repeatersIds.Contains(forward.ReadOnlyTemplateId.Value))
                        {
                            repeatersIds.Add(forward.ReadOnlyTemplateId.Value);
                        }
                    }
                }

            }

            // Each template runs through a full recursive GetForm, including its own flat cars and
            // documents, sharing this token and progress reporter.
            foreach (var repeaterId in repeatersIds)
            {
                await GetForm(repeaterId, vehicleUid, vehicleKey, token, progressReporter);
            }

            // For each selector name, the service's selectors replace the stored group for this
            // vehicle and name, or a new group is created. When IsNotEmpty is false, the store is
            // left as it is and the selector adds no flat cars.
            foreach (var selectorName in flatCarSelectorNames)
            {
                if (token.IsCancellationRequested)
                    return form;

                FlatCarSelector2[] selectors;

                try
                {
                    selectors =
                        await Helpers.ServiceHelper.Using(
                            async (XamarinServiceClient client) => await client.GetFlatCarSelectorsAsync(selectorName, vehicleUid,
                                vehicleKey));
                }
                catch (Exception e)
                {
                    await EventManager.LogException(e, EventLevel.Error);
                    throw e;
                }

                if (selectors.IsNotEmpty())
                {
                    var name = selectorName;
                    var group = await _context.FlatCarSelectorGroups.Where(fsg =>
                            fsg.VehicleUid == vehicleUid && fsg.SelectorName == name)
                        .FirstOrDefaultAsync(token);

                    if (token.IsCancellationRequested)
                        return form;

                    if (group == null)
                    {
                        group = new FlatCarSelectorGroup
                        {
                            Selectors = selectors,
                            VehicleUid = vehicleUid,
                            SelectorName = selectorName,
                            UserGuid = App.CurrentIdentity.Guid
                        };

                        _context.Add(group);
                    }
                    else
                    {
                        group.Selectors = selectors;
                    }

                    await _context.SaveChangesAsync(token);

                    if (token.IsCancellationRequested)
                        return form;

                    // Selectors add their flat cars to the same parallel lists under the same
                    // positive-id and distinct-definition rule, so a car named by both a control
                    // and a selector is loaded once.
                    foreach (var selector in selectors)
                    {
                        if (selector.FlatCarId > 0 && !flatCarDefinitionIds.Contains(selector.FlatCarDefinitionId))
                        {
                            flatCarDefinitionIds.Add(selector.FlatCarDefinitionId);
                            flatCarOverallIds.Add(selector.FlatCarId);
                        }
                    }
                }
            }

            // Flat cars are fetched one after another by index from the parallel lists.
            for (var i = 0; i < flatCarDefinitionIds.Count; i++)
            {
                var flatCarDefinitionId = flatCarDefinitionIds[i];
                var flatCarOverallId = flatCarOverallIds[i];

                if (token.IsCancellationRequested)
                    return form;

                await GetFlatCar(flatCarDefinitionId, flatCarOverallId, vehicleUid, vehicleKey, token, progressReporter);
            }

            // Documents come last; allowCopyDamages is true when any flat-car control of this form
            // allowed it.
            await GetDocuments(formId, vehicleUid, vehicleKey, allowCopyDamages, token, progressReporter);

            return form;
        }

        /// <summary>
        /// Only stages the form; GetForm saves it with its next SaveChangesAsync.
        /// </summary>
        private void AddForm(Form2 form)
        {
            _context.Add(form);
        }

        #endregion

        #region Profiles

        /// <summary>
        /// The data context is not passed in separately but is taken from the entity cache.
        /// </summary>
        public FormsLoader(BitmapDownloader bitmapDownloader, Data.EntityCache entityCache)
        {
            _context = entityCache.Context;
            _bitmapDownloader = bitmapDownloader;
            _entityCache = entityCache;
        }
        /// <summary>
        /// Loads the vehicle's profile from the store, or from the service when absent, then every
        /// form the profile lists and the vehicle's default expense form. It then registers the
        /// vehicle's unsubmitted non-expense documents as a group with the service and finally
        /// refreshes the damage tree. vehicle.ProfileId must have a value.
        /// </summary>
        public async Task<Profile2> GetProfile(Vehicle2 vehicle, CancellationToken token, ProgressReporter progressReporter)
        {
            var profileId = vehicle.ProfileId.Value;
            var vehicleUid = vehicle.UniqueId;
            var vehicleKey = vehicle.SecureKey;
            
            var profile = await _context.Profiles.FirstOrDefaultAsync(p => p.Id == profileId, token);
            // A downloaded profile is only staged here; it is written by a later SaveChangesAsync
            // on the shared context, such as the one in GetForm.
            if (profile == null)
            {
                var profileNew = await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) => await client.GetProfileAsync(profileId, vehicleUid, vehicleKey));
                profile = profileNew;
                _context.Add(profile);
            }

            progressReporter.IncreaseProgress(5);
            
            foreach (var formId in profile.FormIds)
            {
                if (token.IsCancellationRequested)
                    return profile;

                await GetForm(formId, vehicleUid, vehicleKey, token, progressReporter);
            }

            // An id of zero or less means there is no default expense form, so none is loaded.
            var defaultExpenseFormId = await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) => await client.GetDefaultExpensesFormAsync(vehicleUid));

            if (defaultExpenseFormId > 0)
               await GetForm(defaultExpenseFormId, vehicleUid, vehicleKey, token, progressReporter);

            // Joins documents to their forms to pick this vehicle's unsubmitted documents
            // (SubmittedAt null) whose form TypeName is not EXPENSES, across every stored form and
            // not just those loaded above.
            var documents = await _context.Documents
                .Join(_context.Forms, 
                        Document => Document.FormId, 
                        Form => Form.Id,
                        (Document, Form) => new { Document, Form })
                .Where(d => d.Document.VehicleUid == vehicleUid && d.Document.SubmittedAt == null && d.Form.TypeName != "EXPENSES")
                .Select(d => d.Document)
                .ToListAsync(token);

            if (token.IsCancellationRequested)
                return profile;

            // Only the documents' Guids are sent; three open documents give a three-element array,
            // and an empty array is sent when none match.
            var descriptions = new Guid[documents.Count];

            for (var i = 0; i < documents.Count; ++i)
            {
                var doc = documents[i];
                descriptions[i] = doc.Guid;
            }

            await Helpers.ServiceHelper.Using(async (XamarinServiceClient client) => await client.CreateDocumentGroupAsync(vehicleUid, vehicleKey, descriptions));

            // The tree refresh runs after all forms and documents, just before the final 5
            // progress steps.
            await GetDamageTree(vehicle.DamageTreeId, token);
            progressReporter.IncreaseProgress(5);

            return profile;
        }

        #endregion
    }
}
