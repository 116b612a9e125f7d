/*
 * Holds the state for editing one document: its ids, the entity cache and data context from the
 * service scope, and whether editing is read-only. Initialize must run before the read-only state
 * is known, and callers read the form, document and vehicle through the cache. Saving with the
 * modified flag first clears signatures in the sections after the current ones, then saves.
 * Setting the status to TryingToSubmit can also queue the document in its vehicle's document group
 * and start a submission task at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Helpers;
using MoDel.Logging;
using MoDel.Models;
using MoDel.Shared.Extensions;
using MoDel.Tasks;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;
using Task = System.Threading.Tasks.Task;

namespace MoDel.DataForms
{
    
    public class EditingContext
    {
        /// <summary>
        /// Shared cache for the form, document and vehicle; its data context is also used directly
        /// for profiles and document groups.
        /// </summary>
        private readonly EntityCache _entityCache;
        private bool _isInitialized;

        private readonly DataContext _context;
        private bool _isExpensesDocument;

        public long DocumentId { get; private set; }
        public long FormId { get; private set; }
        public long VehicleId { get; set; }
        /// <summary>
        /// Ids of the sections being edited; signatures are cleared only in sections after these.
        /// </summary>
        public List<long> CurrentSections { get; set; }

        public bool IsReadOnly { get; private set; }
        public bool IsNestedRepeater { get; private set; }
        public bool IsExpensesDocument { get; private set; }
        public INavigation Navigation { get; set; }

        
        public IServiceScope Scope { get; }
        public EditingContext(DocumentDescription documentDescription, IServiceScope scope)
        {
            Scope = scope;
            DocumentId = documentDescription.Id;
            FormId = documentDescription.FormId;
            VehicleId = documentDescription.VehicleId;
            
            _entityCache = scope.GetService<EntityCache>();
            _context = _entityCache.Context;
            // Expense documents skip the vehicle-sending check and are submitted immediately
            // regardless of the profile.
            _isExpensesDocument = DocumentHelper.IsExpensesForm(documentDescription);
            IsExpensesDocument = _isExpensesDocument;
        }

        
        /// <summary>
        /// The document becomes read-only once its status has reached TryingToSubmit or later in
        /// enum order, or, for non-expense documents, while the vehicle is being sent. Until this
        /// runs, IsReadOnly stays false.
        /// </summary>
        public async Task Initialize()
        {
            var document = await GetDocument();
            if (document.SubmitStatus >= SubmitDocumentStatus.TryingToSubmit)
            { 
                IsReadOnly = true;
            }
            else if (!_isExpensesDocument)
            {
                var vehicleHelper = Scope.GetService<VehicleHelper>();
                if (await vehicleHelper.IsVehicleSending(VehicleId))
                {
                    IsReadOnly = true;
                }
            }

            _isInitialized = true;
        }

        public async Task<Form2> GetForm()
        {
            return await _entityCache.GetForm(FormId);
        }

        public async Task<DocumentModel> GetDocument()
        {
            return await _entityCache.GetDocument(DocumentId);
        }

        public async Task<Vehicle2> GetVehicle()
        {
            return await _entityCache.GetVehicle(VehicleId);
        }

        /// <summary>
        /// Does nothing in read-only mode, so a locked document keeps its signatures.
        /// </summary>
        public async Task HandleDocumentModified(bool ignoreCurrentSection)
        { 
            if (!IsReadOnly)
                await ClearSignatureOnChange(ignoreCurrentSection);
        }
        

        public async Task SaveDocument(DocumentModel document, bool isDocumentModified = false)
        {
            await SaveDocument(document, isDocumentModified, false);
        }

        /// <summary>
        /// Signatures are cleared before the save; ClearSignatureOnChange edits the document the
        /// cache returns and does not save it itself.
        /// </summary>
        public async Task SaveDocument(DocumentModel document, bool isDocumentModified, bool ignoreCurrentSection)
        {
            if (isDocumentModified)
            {
                await HandleDocumentModified(ignoreCurrentSection);
            }
            await _entityCache.SaveDocument(document);
        }


        public async Task<bool> UpdateDocument(SubmitDocumentStatus? newStatus)
        {
            return await UpdateDocument(newStatus, DocumentUpdateOptions.None);
        }

        /// <summary>
        /// Returns false without any change when the context is read-only or the document is
        /// missing. The order is: set the status, stamp FillingFinished for TryingToSubmit or
        /// RefreshFillDate, save unless DoNotSaveToDb, record the status in the cache, then try
        /// immediate submission.
        /// </summary>
        public async Task<bool> UpdateDocument(SubmitDocumentStatus? newStatus, DocumentUpdateOptions options)
        {
            var document = await GetDocument();
            if (IsReadOnly || document == null)
                return false;
            if (newStatus.HasValue)
            {
                document.SubmitStatus = newStatus.Value;
            }

            // A null status with RefreshFillDate still restamps the fill date.
            if (newStatus == SubmitDocumentStatus.TryingToSubmit || options.HasFlag(DocumentUpdateOptions.RefreshFillDate))
            {
                document.FillingFinished = App.GetCurrentTime();
            }

            if (!options.HasFlag(DocumentUpdateOptions.DoNotSaveToDb))
            {
                await _entityCache.SaveDocument(document);
            }

            if (newStatus.HasValue)
            {
                await _entityCache.SetDocumentSubmitStatus(document.Id, newStatus.Value);
            }

            if (newStatus == SubmitDocumentStatus.TryingToSubmit)
            {
                await ImmediatelySubmitIfRequired(document);
            }

            return true;
        }

        /// <summary>
        /// A document that already has SubmittedAt is not queued again. FirstAsync throws if the
        /// document's profile row is missing. Expense documents belong to no job submission, so
        /// they are sent at once whatever the profile says.
        /// </summary>
        private async Task ImmediatelySubmitIfRequired(DocumentModel document)
        { 
            if (document.SubmittedAt != null)
            {
                return;
            }
            
            var profile = await _context.Profiles.Where(p => p.Id == document.ProfileId).FirstAsync();
            if (!profile.ImmediatelyUpload && !_isExpensesDocument)
            {
                return;
            }
            
            // The group lookup, group save and status update in ImmediatelySubmit run through the
            // context's CallInTransaction helper.
            await _context.CallInTransaction(
                () => ImmediatelySubmit(document));

        }

        /// <summary>
        /// Adds this document's guid to its vehicle's document group, creating a group when none
        /// exists, then marks the document Submitted and queues a SendSubmissionTask. For example,
        /// group [A, B] plus document C becomes [A, B, C]; for document A the loop stops at once
        /// and the stored list stays as it was.
        /// </summary>
        private async Task ImmediatelySubmit(DocumentModel document)
        {
            DocumentGroup group = null;

            try
            {
                group = await _context.DocumentGroups.Where(g => g.VehicleId == VehicleId).FirstOrDefaultAsync();
            }
            catch (System.Exception e)
            {
                await EventManager.LogException(e);
            }

            var documentGuidsToSubmit = new List<Guid>();
            var isDocumentAlreadyInGroup = false;
            var documentGuid = document.Guid;

            bool isNewGroup;

            if (group == null)
            {
                isNewGroup = true;
                group = new DocumentGroup
                {
                    VehicleId = VehicleId,
                    UserGuid = App.CurrentIdentity.Guid
                };
            }
            else
            {
                isNewGroup = false;
                
                var oldDocumentGuids = group.DocumentGuids;

                if (oldDocumentGuids.IsNotEmpty())
                {
                    foreach (var oldDocumentGuid in oldDocumentGuids)
                    {
                        if (documentGuid == oldDocumentGuid)
                        {
                            isDocumentAlreadyInGroup = true;
                            break;
                        }

                        documentGuidsToSubmit.Add(oldDocumentGuid);
                    }
                }
            }

            if (!isDocumentAlreadyInGroup)
            {
                documentGuidsToSubmit.Add(documentGuid);
                group.DocumentGuids = documentGuidsToSubmit.ToArray();
            }

            // Cleared on both new and existing groups, marking the group as not yet submitted.
            group.IsSubmitted = false;

            // A new group for an expense document is built but not added to the context.
            if (isNewGroup && !_isExpensesDocument)
            {
                _context.Add(group);
            }

            await _context.SaveChangesAsync();

            // The status is set for DocumentId, the id this context was created with.
            await _entityCache.SetDocumentSubmitStatus(DocumentId, SubmitDocumentStatus.Submitted);

            var submitTask = new SendSubmissionTask(DocumentId);
            TaskManager.Instance.Add(submitTask);
        }

        /// <summary>
        /// Walks sections in form order; clearing starts at the first section after any current
        /// section, or at the very first section when ignoreCurrentSection is true. For example,
        /// with sections S1, S2, S3 and current section S2, only S3 is cleared.
        /// </summary>
        private async Task ClearSignatureOnChange(bool ignoreCurrentSection)
        {
            var documentDataSet = await GetDocument();
            var form = await GetForm();
            var isAfterCurrentSection = ignoreCurrentSection;
            
            foreach (var section in form.Sections)
            {
                if (!isAfterCurrentSection)
                {
                    if (CurrentSections.Any(currentSection => section.Id == currentSection))
                    {
                        isAfterCurrentSection = true;
                    }
                }
                else
                {
                    foreach (var fc in section.Controls)
                    {
                        if (FormControlType.Signature == fc.Type)
                        {
                            // Signature controls are expected to carry a SignatureConfiguration
                            // and a SignatureFieldValue2; other types make these casts throw.
                            var config = (SignatureConfiguration) fc.Configuration;

                            if (config.ClearOnPreviousChanges)
                            {
                                var signatureControlKey = FormsHelper.GetControlKey(form.Name, section.Name, fc.Name);

                                if (documentDataSet.DataSet.TryGetValue(signatureControlKey, out var dataSetValue))
                                {
                                    var signatureControlVal = (SignatureFieldValue2) dataSetValue;

                                    // Only filled signatures are reset, and each reset is
                                    // broadcast as SignatureRemoved with the control key.
                                    if (signatureControlVal.EncodedImage != null)
                                    {
                                        signatureControlVal.CaptureDate = default;
                                        signatureControlVal.CaptureDateOffset = default;
                                        signatureControlVal.EncodedImage = null;
                                        // The changed value is assigned back through the
                                        // document's indexer.
                                        documentDataSet[signatureControlKey] = signatureControlVal;

                                        MessagingCenterHelper.Send(App.BroadcastSource, "SignatureRemoved", signatureControlKey);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
