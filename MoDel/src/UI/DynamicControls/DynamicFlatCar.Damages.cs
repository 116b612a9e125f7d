/*
 * Copies, loads, saves and edits the damages recorded for the currently selected flat car of the
 * edited document. CopyDamagesFromDocument matches regions, parts and damage prototypes of another
 * document's flat car by path string rather than by id, appends the copies to the current record,
 * saves the document and reloads. LoadValues turns the stored DamageFieldValue2 entries into
 * DamageRecord rows with translated titles and fills AllDamages and HighlightedOverall. SaveValues
 * writes those rows back. HighlightedOverall holds the colors of regions that still have neither a
 * damage nor a section mark, and SectionMarks is indexed like FlattenRegions. The messages
 * subscribed in SubscribeEvents are removed again in UnsubscribeEvents.
 */
using AutoMapper;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Extensions;
using MoDel.Helpers;
using MoDel.Loaders;
using MoDel.Models;
using MoDel.Resx;
using MoDel.Shared.Extensions;
using MoDel.ViewModels;
using MoDel.ViewModels.Popup;
using MoDel.Views;
using MoDel.Views.Popup;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.UI.DynamicControls
{
    public partial class DynamicFlatCar : DynamicControlBase, INotifyPropertyChanged, INavigationControl
    {
        /// <summary>
        /// Returns false when the source document has no record for srcFlatCarId, otherwise true
        /// only if every region, part, prototype and section mark found a match in the destination
        /// tree. Damages that cannot be matched are either skipped or added with the unmatched id
        /// left unset. Existing destination damages are kept, and the copies are appended after
        /// them.
        /// </summary>
        private async Task<bool> CopyDamagesFromDocument(long srcDocumentId, long srcFlatCarId, string srcFormTitle)
        {
            bool hasErrors = false;
            
            DataContext context = ContextFactory.GetDataContext(EditingContext.Scope);
            EntityCache entityCache = ContextFactory.GetService<EntityCache>(EditingContext.Scope);
            
            FlatCarContext dstFlatCarContext = _flatCarContext; // currently edited flat car context - destination for copied damages
            DocumentModel dstDocument = await EditingContext.GetDocument();
            // The record is looked up by _currentFlatCarId and added to the document if it is
            // missing, so it exists before the early return below.
            FlatCarRecord dstFlatCarRecord = GetOrCreateFlatCarRecord(dstDocument);
            dstFlatCarRecord.FlatCarId = _currentFlatCarId;
            // Working copy of the existing damages, so the copies are added after them and the
            // array is replaced once at the end.
            List<DamageFieldValue2> dstDamages = dstFlatCarRecord.Damages?.ToList() ?? new List<DamageFieldValue2>();
            
            // Loads the source flat car against the same damage tree id as the destination, so
            // damage prototype ids can be resolved in both contexts.
            FlatCarContext srcFlatCarContext = new FlatCarContext(context, srcFlatCarId, _flatCarContext.DamageTreeId); // flat car to copy
            await srcFlatCarContext.LoadFlatCar();
            
            // Dictionary<path, damageId>
            Dictionary<string, long> dstDamagesMap = new Dictionary<string, long>();
            // Regions and parts share this one path map.
            Dictionary<string, long> dstFlatCarMap = new Dictionary<string, long>();

            // Map DamagePath to DamageItemId
            foreach (KeyValuePair<long, DamageItem2> entry in dstFlatCarContext.FlattenDamagesById)
            {
                string path = dstFlatCarContext.GetDamagePath(null, entry.Value);
                dstDamagesMap[path] = entry.Key;
            }

            // Map FlatCarPath to FlatCarId
            DocumentModel srcDocument = await entityCache.GetDocument(srcDocumentId);
            foreach (FlatCarRegion2 entry in dstFlatCarContext.FlattenRegions)
            {
                string path = dstFlatCarContext.GetFlatCarPath(null, entry);
                dstFlatCarMap[path] = entry.Id;
            }
            foreach (FlatCarPart2 entry in dstFlatCarContext.FlattenParts)
            {
                string path = dstFlatCarContext.GetFlatCarPath(null, entry);
                dstFlatCarMap[path] = entry.Id;
            }

            FlatCarRecord srcFlatCarRecord = srcDocument.FlatCars.FirstOrDefault(fc => fc.FlatCarId == srcFlatCarId);
            if (srcFlatCarRecord == null)
            {
                return false;
            }
            
            foreach (DamageFieldValue2 srcDamage in srcFlatCarRecord.Damages ?? Array.Empty<DamageFieldValue2>())
            {
                // Each copy gets a new lowercase GUID as its DamageId, so it never collides with
                // the source damage. IsCopy later blocks removal and makes the editor read-only.
                DamageFieldValue2 dstDamage = new DamageFieldValue2() 
                {
                    IsCopy = true,
                    DamageId = Guid.NewGuid().ToString().ToLower(),
                    FlatCarId = _flatCarDefinitionId,
                };

                // A source damage whose region is unknown in its own context is dropped silently,
                // without setting hasErrors.
                if (!srcFlatCarContext.TryGetRegion(srcDamage.FlatCarRegionId, out FlatCarRegion2 region))
                {
                    continue;
                }
                string regionPath = srcFlatCarContext.GetFlatCarPath(null, region);
                // A region path missing in the destination only flags an error. The damage is
                // still processed and keeps the default FlatCarRegionId.
                if (!dstFlatCarMap.TryGetValue(regionPath, out long regionId))
                {
                    hasErrors = true;
                } 
                else
                {
                    dstDamage.FlatCarRegionId = regionId;
                }

                // A part id of 0 or less means the damage has no part, so the part mapping is
                // skipped.
                if (srcDamage.FlatCarPartId > 0)
                {
                    // As with regions, a part that is unknown in the source context drops the
                    // damage without flagging an error.
                    if (!srcFlatCarContext.TryGetPart(srcDamage.FlatCarPartId, out FlatCarPart2 part))
                    {
                        continue;
                    }
                    string partPath = srcFlatCarContext.GetFlatCarPath(null, part);
                    if (!dstFlatCarMap.TryGetValue(partPath, out long partId))
                    {
                        hasErrors = true;
                    } 
                    else
                    {
                        dstDamage.FlatCarPartId = partId;
                    }
                    
                    part = null;
                }
                
                // If the prototype is not in the loaded source tree, RecreateDamagePath rebuilds
                // its path from the id. A null path or one with no destination match flags an
                // error and drops the damage, because a damage needs a prototype.
                if (!srcFlatCarContext.TryGetDamagePrototype(srcDamage.DamagePrototypeId, out DamageItem2 srcDamagePrototype))
                {
                    string path = await srcFlatCarContext.RecreateDamagePath(srcDamage.DamagePrototypeId);
                    if (path == null || !dstDamagesMap.TryGetValue(path, out long dstDamagePrototypeId))
                    {
                        hasErrors = true;
                        continue;
                    }
                    dstDamage.DamagePrototypeId = dstDamagePrototypeId;
                }
                else
                {
                    string damagePath = srcFlatCarContext.GetDamagePath(null, srcDamagePrototype);
                    if (!dstDamagesMap.TryGetValue(damagePath, out long dstDamagePrototypeId))
                    {
                        hasErrors = true;
                        continue;
                    }
                    dstDamage.DamagePrototypeId = dstDamagePrototypeId;
                }

                dstDamage.PositionX = srcDamage.PositionX;
                dstDamage.PositionY = srcDamage.PositionY;
                
                // Pictures are copied field by field. The image identifiers (Guid, ImageKey,
                // FileName) are reused, and each picture is relinked to the new DamageId.
                if (srcDamage.Pictures != null)
                {
                    List<PictureFieldValue2> pictures = new List<PictureFieldValue2>();
                    foreach (PictureFieldValue2 srcPicture in srcDamage.Pictures)
                    {
                        PictureFieldValue2 dstPicture = new PictureFieldValue2()
                        {
                            CaptureDate = srcPicture.CaptureDate,
                            Comment = srcPicture.Comment,
                            CRC = srcPicture.CRC,
                            DamageId = dstDamage.DamageId,
                            FileName = srcPicture.FileName,
                            FileSize = srcPicture.FileSize,
                            Guid = srcPicture.Guid,
                            ImageKey = srcPicture.ImageKey
                        };
                        pictures.Add(dstPicture);
                    }
                    dstDamage.Pictures = pictures.ToArray();
                }

                dstDamages.Add(dstDamage);
            }

            dstFlatCarRecord.Damages = dstDamages.ToArray();
            
            long[] dstSectionMarks = dstFlatCarRecord.SectionMarks;
            // If the source has no marks, an all-zero array with one slot per source region is
            // used, so the loop below skips every slot.
            long[] srcSectionMarks = srcFlatCarRecord.SectionMarks ?? new long[srcFlatCarContext.RegionsCount];
            if (dstSectionMarks == null)
            {
                // A missing destination array is created with the source length. Slot i belongs to
                // region index i.
                dstSectionMarks = new long[srcSectionMarks.Length];
                dstFlatCarRecord.SectionMarks = dstSectionMarks;
            }
            for (int i = 0; i < srcSectionMarks.Length; i++)
            {
                // Marks already set in the destination win: only empty slots (0) are filled. For
                // example, destination [0, 7, 0] and source [4, 9, 0] fill only slot 0, with the
                // destination id of the region whose path matches source region 4.
                if (dstSectionMarks[i] != 0)
                {
                    continue;
                }

                long srcMark = srcSectionMarks[i];
                if (srcMark == 0)
                {
                    continue;
                }

                FlatCarRegion2 region = srcFlatCarContext.GetRegion(srcMark);
                string path = srcFlatCarContext.GetFlatCarPath(null, region);
                if (!dstFlatCarMap.TryGetValue(path, out long regionId))
                {
                    hasErrors = true;
                }
                else
                {
                    dstSectionMarks[i] = regionId;
                }
            }
            
            // Setting CopiedFromFlatCarId makes LoadValues set _areDamagesCopied, which then
            // disables CanCopyDamages. A copy also marks the flat car as not skipped.
            dstFlatCarRecord.CopiedFromFlatCarId = srcFlatCarId;
            dstFlatCarRecord.CopiedFromForm = srcFormTitle;
            dstFlatCarRecord.IsSkipped = false;
            
            dstDocument.UpdateImageGuids();
            // The document is saved as modified, and then LoadValues rebuilds AllDamages and
            // HighlightedOverall from the saved record.
            await EditingContext.SaveDocument(dstDocument, true);
            await LoadValues();
            
            // Clears the copy menu choices and raises a flag so the finish dialog can be shown
            // afterwards.
            _copyDamagesMenuItems = new List<ListMenuItem>();
            _showCopyDamageFinishDialog = true;
            
            return !hasErrors;
        }

        /// <summary>
        /// Lets the user state that the selected region has no damages. This is only offered when
        /// editing is allowed and the region is still highlighted, meaning it has no damage or mark
        /// yet.
        /// </summary>
        private async Task ConfirmRegionHasNoDamages()
        {
            if (IsReview || IsReadOnly)
                return;
            
            FlatCarRegion2 region = GetCurrentRegion();
            
            // A color missing from HighlightedOverall means the region already has a damage or a
            // section mark, so no question is asked.
            int regionColorIndex = HighlightedOverall.IndexOf(region.ColorARGB);
            if (regionColorIndex < 0)
            {
                return;
            }
            
            ConfirmationPopupPage confirmationPopupPage = new ConfirmationPopupPage(
                TextResources.confirmation, 
                TextResources.area_contains_no_damages, 
                false)
            {
                ConfirmButtonText = TextResources.btn_yes,
                CancelButtonText = TextResources.btn_no
            };
            ConfirmationResult confirmationResult = await confirmationPopupPage.ShowPopupWithResult<ConfirmationViewModel, ConfirmationResult>(this);
            
            if (confirmationResult.Confirmed)
            {
                // SectionMarks is indexed like FlattenRegions, so the selected index receives the
                // region id as the "no damages" mark.
                SectionMarks[_selectedFlatCarIdx] = region.Id;
                RemoveSectionMarks(region);
            }
        }

        private void RemoveSectionMarks(FlatCarRegion2 region)
        {
            HighlightedOverall.Remove(region.ColorARGB);
        }
        
        /// <summary>
        /// Copying is offered only when editing is allowed, the feature is enabled, and the current
        /// record has not already been copied from another flat car.
        /// </summary>
        private bool CanCopyDamages() => !IsReadOnly && _allowCopyDamages && !_areDamagesCopied;

        /// <summary>
        /// _selectedFlatCarIdx is an index into FlattenRegions, the same index used for
        /// SectionMarks.
        /// </summary>
        private FlatCarRegion2 GetCurrentRegion()
        {
            return _flatCarContext.FlattenRegions[_selectedFlatCarIdx];
        }
        
        /// <summary>
        /// A new Command is created on every read of the property. CanRemoveDamage is its
        /// can-execute check. Deletion happens only after the user confirms in the popup callback.
        /// </summary>
        public ICommand DamageRemoveCommand => new Command<object>(async (obj) =>
        {
            if (!(obj is DamageRecord damageRecord))
                return;
            
            ConfirmationPopupPage confirmationPopupPage = new ConfirmationPopupPage(
                TextResources.remove_damage, 
                TextResources.remove_damage_message, 
                false)
            {
                ConfirmButtonText = TextResources.btn_yes,
                CancelButtonText = TextResources.btn_no
            };
            await confirmationPopupPage.ShowPopup<ConfirmationViewModel, ConfirmationResult>(this, async (pSender, confirmationResult) =>
            {
                if (confirmationResult.Confirmed)
                {
                    await onDamageDeleted(damageRecord);
                }
            });
        }, CanRemoveDamage);

        /// <summary>
        /// Copied damages cannot be removed, and neither can any damage in review or read-only
        /// mode. Non-DamageRecord arguments always return false.
        /// </summary>
        private bool CanRemoveDamage(object obj)
        {
            return !IsReadOnly && 
                   !IsReview && 
                   obj is DamageRecord damageRecord && 
                   !damageRecord.IsCopy;
        }
        
        /// <summary>
        /// Opens the damage editor for the tapped row. The editor shows the row's region image and
        /// mask.
        /// </summary>
        private async void ListView_OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            DamageRecord damageRecord = (DamageRecord) e.Item;
            FlatCarRegion2 region = _flatCarContext.GetRegion(damageRecord.FlatCarRegionId);
            FlatCarSource flatCarSource;

            // Hash-based sources are used only when both the image hash and the mask hash exist.
            // Otherwise the region's image and mask GUIDs are used.
            if (region.ImageHash != null && region.MaskHash != null)
                flatCarSource = new FlatCarSource()
                {
                    ImageSource = region.ImageHash,
                    MaskSource = region.MaskHash,
                    ShouldMirror = _shouldMirror
                };
            else 
                flatCarSource = new FlatCarSource()
                {
                    ImageSource = region.ImageGuid,
                    MaskSource = region.MaskGuid,
                    ShouldMirror = _shouldMirror
                };
                
            // The editor is read-only for review, read-only mode, or a copied damage, which
            // matches the rules in CanRemoveDamage.
            DamageEditorPage page = new DamageEditorPage(damageRecord, flatCarSource, EditingContext.VehicleId, IsReview || IsReadOnly || damageRecord.IsCopy, EditingContext);
            await EditingContext.Navigation.PushAsync(page);
        }
        
        private void InvalidateSurface() => InvalidateCommand.Execute(null);
        
        /// <summary>
        /// Rebuilds the UI state from the stored record. It starts with every region color
        /// highlighted and removes the colors of regions that have a section mark or a displayed
        /// damage. For example, regions A, B and C with SectionMarks [0, idB, 0] and one damage in
        /// C leave only A highlighted.
        /// </summary>
        private async Task LoadValues()
        {
            DocumentModel document = await EditingContext.GetDocument();
            Vehicle2 vehicle = await EditingContext.GetVehicle();

            // Vehicle form settings take precedence: the control is mandatory unless the vehicle
            // skips flat cars. Otherwise the form control's own flag is used.
            if (vehicle.HasFormSettings)
                _isMandatory = !vehicle.SkipFlatCar;
            else 
                _isMandatory = FormControl.IsMandatory;
            
            HashSet<int> highlightedRegionColors = new HashSet<int>(
                _flatCarContext.FlattenRegions.Select(r => r.ColorARGB)
            );
            
            FlatCarRecord flatCarRecord = document.FlatCars
                .FirstOrDefault(record => record.FlatCarId == _currentFlatCarId);

            // With no stored record, every region stays highlighted and the list is empty. The
            // copy, type and skip fields keep their previous values.
            if (flatCarRecord == null)
            {
                HighlightedOverall = new ObservableCollection<int>(highlightedRegionColors);
                AllDamages = new ObservableCollection<DamageRecord>();

                return;
            }
            
            _areDamagesCopied = flatCarRecord.CopiedFromFlatCarId.HasValue;
            _type = flatCarRecord.Type;
            _isSkipped = flatCarRecord.IsSkipped;

            if (flatCarRecord.SectionMarks.IsNotEmpty())
            {
                SectionMarks = flatCarRecord.SectionMarks;
                foreach (long regionId in flatCarRecord.SectionMarks)
                {
                    // A 0 entry means that region index has no mark.
                    if (regionId == 0)
                    {
                        continue;
                    }
                    
                    FlatCarRegion2 region = _flatCarContext.GetRegion(regionId);
                    highlightedRegionColors.Remove(region.ColorARGB);
                }
            }

            if (flatCarRecord.Damages.IsNullOrEmpty())
            {
                HighlightedOverall = new ObservableCollection<int>(highlightedRegionColors);
                AllDamages = new ObservableCollection<DamageRecord>();
                
                return;
            }
            
            List<DamageRecord> damages = new List<DamageRecord>();
            for (int i = 0; i < flatCarRecord.Damages.Length; i++)
            {
                DamageFieldValue2 damage = flatCarRecord.Damages[i];
                // Damages whose prototype is not in the current damage tree are not displayed.
                // Because SaveValues rebuilds Damages only from AllDamages, such entries are not
                // written back on the next save.
                _flatCarContext.TryGetDamagePrototype(damage.DamagePrototypeId, out DamageItem2 damagePrototype);
                if (damagePrototype == null)
                {
                    continue;
                }

                DamageRecord damageRecord = Mapper.Map<DamageRecord>(damage);
                damages.Add(damageRecord);

                FlatCarRegion2 region = _flatCarContext.GetRegion(damage.FlatCarRegionId);
                FlatCarPart2 part = _flatCarContext.GetPart(damage.FlatCarPartId);
                
                highlightedRegionColors.Remove(region.ColorARGB);

                // Translated texts fill the row: the region title, the part path as Detail, and
                // the full damage path as Name. The region bounds are also copied so the row can
                // locate its region.
                string regionTitle = await _translationsLoader.GetFlatCarTranslation(region);
                string damageAreaName = await _translationsLoader.GetFlatCarPartPath(part, _flatCarContext.FlattenPartsById);
                string damagePath = await _translationsLoader.GetFullDamagePath(damagePrototype, _flatCarContext.FlattenDamagesById); 

                damageRecord.RegionX = region.X;
                damageRecord.RegionY = region.Y;
                damageRecord.RegionWidth = region.Width;
                damageRecord.RegionHeight = region.Height;
                damageRecord.Name = damagePath;
                damageRecord.Detail = damageAreaName;
                damageRecord.RegionTitle = regionTitle;

                // PicturesNumber is kept equal to the Pictures count, because SaveValues sizes its
                // array from PicturesNumber.
                if (damage.Pictures.IsNotEmpty())
                {
                    int picturesNumber = damage.Pictures.Length;
                    var pictures = new List<PictureRecord>(picturesNumber);

                    damageRecord.Pictures = pictures;
                    damageRecord.PicturesNumber = picturesNumber;
                    
                    for (int j = 0; j < picturesNumber; j++)
                    {
                        PictureFieldValue2 picture = damage.Pictures[j];
                        PictureRecord pictureRecord = Mapper.Map<PictureRecord>(picture);
                        pictures.Add(pictureRecord);
                    }
                }

                // Image sources are created for every displayed damage, including those without
                // pictures.
                _photoHelper.CreateImageSources(damageRecord, EditingContext.VehicleId);
            }

            HighlightedOverall = new ObservableCollection<int>(highlightedRegionColors);
            AllDamages = new ObservableCollection<DamageRecord>(damages);
        }
        
        /// <summary>
        /// Replaces the stored damages wholesale with AllDamages, in list order. isModified is
        /// passed through to SaveDocument, and UpdateImageGuids runs before the save.
        /// </summary>
        private async Task SaveValues(bool isModified = false)
        {
            DocumentModel document = await EditingContext.GetDocument();
            FlatCarRecord flatCarRecord = GetOrCreateFlatCarRecord(document);
            
            flatCarRecord.Type = _type;
            // The flat car id comes from the context here, whereas GetOrCreateFlatCarRecord looks
            // records up by _currentFlatCarId.
            flatCarRecord.FlatCarId = _flatCarContext.FlatCarId;
            flatCarRecord.IsSkipped = _isSkipped;
            flatCarRecord.SectionMarks = SectionMarks;
            
            DamageFieldValue2[] damages = new DamageFieldValue2[AllDamages.Count];
            flatCarRecord.Damages = damages;
            
            for (int i = 0; i < AllDamages.Count; i++)
            {
                DamageRecord damageRecord = AllDamages[i];
                
                DamageFieldValue2 damage = Mapper.Map<DamageFieldValue2>(damageRecord);
                damages[i] = damage;

                // Array length comes from PicturesNumber, so each row's Pictures list must hold at
                // least that many entries.
                PictureFieldValue2[] pictures = new PictureFieldValue2[damageRecord.PicturesNumber];
                damage.Pictures = pictures;

                for (int j = 0; j < damageRecord.PicturesNumber; j++)
                {
                    PictureRecord pictureRecord = damageRecord.Pictures[j];
                    PictureFieldValue2 picture = Mapper.Map<PictureFieldValue2>(pictureRecord);
                    pictures[j] = picture;
                }
            }
            
            document.UpdateImageGuids();
            await EditingContext.SaveDocument(document, isModified);
        }
        
        /// <summary>
        /// A flatCarId of 0 or less falls back to _currentFlatCarId. A new record gets only
        /// ControlPath set, and callers set FlatCarId themselves. When createIfNotExists is false,
        /// the method can return null.
        /// </summary>
        private FlatCarRecord GetOrCreateFlatCarRecord(DocumentModel document, long flatCarId = 0, bool createIfNotExists = true)
        {
            if (!(flatCarId > 0))
            {
                flatCarId = _currentFlatCarId;   
            }
            
            FlatCarRecord flatCarRecord = document.FlatCars.FirstOrDefault(record => record.FlatCarId == flatCarId);
            if (flatCarRecord == null && createIfNotExists)
            {
                flatCarRecord = new FlatCarRecord() 
                { 
                    ControlPath = ControlKey, 
                };
                document.FlatCars.Add(flatCarRecord);
            }
            
            return flatCarRecord;
        }
        
        /// <summary>
        /// Called after the editor removes a picture. It rebuilds the stored picture array of the
        /// matching damage from the in-memory row, then drops the picture's GUID from the
        /// document's image list and saves the document as modified. It expects the current flat
        /// car record to exist.
        /// </summary>
        private async Task UpdateDamage(PictureRecord pictureRecord)
        {
            DamageRecord currentDamage = AllDamages.FirstOrDefault(damageRecord => damageRecord.DamageId == pictureRecord.DamageId);
            DocumentModel document = await EditingContext.GetDocument();
            FlatCarRecord flatCarRecord = document.FlatCars.FirstOrDefault(record => record.FlatCarId == _currentFlatCarId);

            DamageFieldValue2 damage = flatCarRecord.Damages
                        .FirstOrDefault(d => d.DamageId == pictureRecord.DamageId);
            
            // The stored array is rebuilt only if it had pictures. It then takes its length and
            // order from the in-memory row, which already lacks the removed picture.
            if (damage != null && damage.Pictures != null && damage.Pictures.Length > 0)
            {
                damage.Pictures = new PictureFieldValue2[currentDamage.Pictures.Count];

                for (var j = 0; j < currentDamage.Pictures.Count; j++)
                {
                    var picRec = currentDamage.Pictures[j];
                    PictureFieldValue2 picture = Mapper.Map<PictureFieldValue2>(picRec);
                    damage.Pictures[j] = picture;
                }
            }

            bool removablePictureGuid = document.ImageGuids.Remove(pictureRecord.Guid);
            await EditingContext.SaveDocument(document, isDocumentModified: true);
        }

        protected override void SubscribeEvents()
        {
            base.SubscribeEvents();
            // A save in the editor redraws the surface and persists AllDamages without marking the
            // document as modified.
            MessagingCenterHelper.Subscribe<DamageEditorViewModel, bool>(this, "DamageEditorSaved", async (pSender, result) =>
            {
                InvalidateCommand.Execute(null);
                await SaveValues(false);
            });
            // Order matters here: the stored damage is updated and saved before the redraw and the
            // modified notification.
            MessagingCenterHelper.Subscribe<DamageEditorViewModel, PictureRecord>(this, "DamagePictureRemoved", async (pSender, result) =>
            {
                await UpdateDamage(result);
                
                InvalidateCommand.Execute(null);
                await EditingContext.HandleDocumentModified(false);
            });
            MessagingCenterHelper.Subscribe<DamageEditorViewModel, DamageRecord>(this, "DamageRemoved", async (pSender, result) =>
            {
                await onDamageDeleted(result);
                
                InvalidateCommand.Execute(null);
                await EditingContext.HandleDocumentModified(false);
            });
        }

        /// <summary>
        /// Removes the same three message subscriptions with matching type arguments, so no handler
        /// is left attached to this control.
        /// </summary>
        protected override void UnsubscribeEvents()
        {
            base.UnsubscribeEvents();

            MessagingCenterHelper.Unsubscribe<DamageEditorViewModel, bool>(this, "DamageEditorSaved");
            MessagingCenterHelper.Unsubscribe<DamageEditorViewModel, PictureRecord>(this, "DamagePictureRemoved");
            MessagingCenterHelper.Unsubscribe<DamageEditorViewModel, DamageRecord>(this, "DamageRemoved");
        }
    }
}
