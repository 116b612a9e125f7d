/*
 * Builds the menu of earlier documents whose flat-car damages can be copied, sets the navigation
 * button titles for the current region, and updates state when a damage is deleted.
 * determineIfCanCopy fills _copyDamagesMenuItems, and UpdateTitles reads it to decide whether to
 * offer a copy title, so the list must be built before the titles for the copy option to appear.
 * Deleting a damage can clear its region's section mark and highlight state, then saves and
 * recomputes the titles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using Microsoft.EntityFrameworkCore;
using Plugin.InputKit.Shared.Controls;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MoDel.Models;
using MoDel.Data;
using MoDel.DataLayer.Data;
using MoDel.DataLayer.Entities;
using MoDel.Resx;
using MoDel.Shared.Extensions;

using www.ralrador.com.MoDel.Entities;


namespace MoDel.UI.DynamicControls
{
    /// <summary>
    /// DynamicControl that allows annotation of the entire flat car, before drilling
    /// down into individual flat-car regions.
    /// </summary>
    public partial class DynamicFlatCar: DynamicControlBase, INavigationControl
    {
        /// <summary>
        /// Resets the finish-dialog flag and gives an empty menu when copying is not allowed;
        /// otherwise it makes at most one menu item per earlier document.
        /// </summary>
        async Task determineIfCanCopy()
        {
            _showCopyDamageFinishDialog = false;
            if (!CanCopyDamages())
            {
                _copyDamagesMenuItems = new List<ListMenuItem>();
                return;
            }
        
            List<ListMenuItem> menu = new List<ListMenuItem>();
            EntityCache cache = ContextFactory.GetService<EntityCache>(EditingContext.Scope);
            long currentDocumentId = EditingContext.DocumentId;

            DataContext context = ContextFactory.GetDataContext(EditingContext.Scope);
            // Candidates are other documents for the same vehicle that are submitted, meaning
            // SubmittedAt is set or SubmitStatus as an int is 2 or more; the current document is
            // excluded.
            List<long> documentIds = await context.Documents.Where(d => d.VehicleId == EditingContext.VehicleId &&
                                                                        d.Id != currentDocumentId &&
                                                                        (d.SubmittedAt != null || (int)d.SubmitStatus >= 2))
                                                            .Select(d => d.Id)
                                                            .ToListAsync();

            foreach (long docId in documentIds)
            {
                // Documents come through the scoped EntityCache, while flat-car names and form
                // names are read straight from the data context.
                DocumentModel doc = await cache.GetDocument(docId);
                foreach (FlatCarRecord flatCarRecord in doc.FlatCars)
                {
                    // Skipped records and records with no damages have nothing to copy.
                    if (flatCarRecord.IsSkipped ||
                        flatCarRecord.Damages.IsNullOrEmpty())
                        continue;

                    var otherFlatCarOverall = await context.FlatCars.Where(fc => fc.Id == flatCarRecord.FlatCarId)
                                                                    .Select(fc => new { Name = fc.Name,
                                                                                        Type = fc.Type })
                                                                    .FirstOrDefaultAsync();
                    // Only earlier records whose overall flat-car name and type both match this
                    // car are offered. FirstOrDefaultAsync returns null when the FlatCarId has no
                    // row, so such records are passed over.
                    if (otherFlatCarOverall != null && _flatCarContext.FlatCarOverall.Name.Equals(otherFlatCarOverall.Name) && _type.Equals(otherFlatCarOverall.Type))
                    {
                        long formId = doc.FormId;
                        // The form name becomes the menu title; it is null when no form row
                        // matches FormId.
                        string formName = await context.Forms.Where(f => f.Id == formId)
                                                            .Select(f => f.Name)
                                                            .FirstOrDefaultAsync();
                        CopyDamagesMenuItem copyDamagesMenuItem = new CopyDamagesMenuItem
                        {
                            Title = formName,
                            DocumentId = docId,
                            FlatCarId = flatCarRecord.FlatCarId
                        };
                        ListMenuItem menuItem = new ListMenuItem()
                        {
                            Title = formName,
                            Tag = copyDamagesMenuItem
                        };
                        menu.Add(menuItem);
                        // Stops at the first matching flat car so a document appears in the menu
                        // at most once.
                        break;
                    }
                }
            }
            // The field is replaced only after every query finishes, so readers see the old list
            // until then.
            _copyDamagesMenuItems = menu;
        }
        /// <summary>
        /// Back and Next always have titles, while Skip, Copy and the region title stay null unless
        /// a case below sets them.
        /// </summary>
        public async Task UpdateTitles()
        {
            string backTitle = TextResources.btn_back,
                   nextTitle = TextResources.btn_next,
                   skipTitle = null,
                   copyTitle = null,
                   navigationTitle = null;

            // The main region shows no title; a sub-region uses its translation key, or its name
            // when the key is empty, as the lookup for the translated title.
            if (IsMainRegion)
            {
                navigationTitle = null;
            }
            else
            {
                FlatCarRegion2 currentRegion = GetCurrentRegion();
                string regionName = currentRegion.TranslationKey;
                if (string.IsNullOrEmpty(regionName))
                    regionName = currentRegion.Name;
                navigationTitle = await _translationsLoader.GetFlatCarTranslation(regionName);
            }

            // Start, Copy and Skip are considered only on the main region outside review and
            // non-sequenced navigation, and only while some region is unfilled; in every other
            // case CanSkip keeps its earlier value.
            if (IsMainRegion && !IsReview && !IsNavigationNotSequenced)
            {
                if (!AreAllRegionsFilled)
                {
                    nextTitle = TextResources.btn_start;
                    if (!IsReadOnly && _copyDamagesMenuItems?.Count > 0)
                        copyTitle = TextResources.copy_damages;
                    if (IsMandatory)
                        CanSkip = false;
                    else
                    {
                        if (IsReadOnly)
                            CanSkip = false;
                        else
                        {
                            // Skip is offered only with no damages and every section mark zero;
                            // marks {0,0,1} fail All, and a null SectionMarks gives null, which is
                            // not true, so neither case can be skipped.
                            if (AllDamages.Count == 0 &&
                                SectionMarks?.All(m => m == 0) == true)
                            {
                                skipTitle = TextResources.btn_skip;
                                CanSkip = true;
                            }
                            else
                            {
                                CanSkip = false;
                            }
                        }
                    }
                }
            }

            NavigationTitles = new NavigationTitles()
            {
                Back = backTitle,
                Next = nextTitle,
                Skip = skipTitle,
                Copy = copyTitle,
                Title = navigationTitle
            };

        }

        async Task onDamageDeleted(MoDel.Models.DamageRecord damageRecord)
        {
            CurrentDamages.Remove(damageRecord);
            AllDamages.Remove(damageRecord);
            long regionId = damageRecord.FlatCarRegionId;
            // The region's mark is cleared only when no remaining current damage belongs to that
            // region.
            if (CurrentDamages.All(d => d.FlatCarRegionId != regionId))
            {
                // SectionMarks is indexed by the same position as FlattenRegions, so the loop
                // finds the region's index by Id.
                for (int index = 0; index < _flatCarContext.RegionsCount; ++index)
                {
                    FlatCarRegion2 region = _flatCarContext.FlattenRegions[index];
                    if (region.Id == regionId)
                    {
                        SectionMarks[index] = 0;
                        // The region colour is added back to the overall highlights without
                        // creating a duplicate.
                        if (!HighlightedOverall.Contains(region.ColorARGB))
                            HighlightedOverall.Add(region.ColorARGB);
                        break;
                    }
                }
            }

            // save it
            await SaveValues(true);
            // Titles are recomputed after saving, because emptying the damages and marks can make
            // Skip available again.
            await Task.Run(UpdateTitles);
        }

    }
}
