/*
 * Pulls translation rows from a remote service into the local EF `DataContext` and resolves
 * localized labels for damage items and flat car parts and regions. `LoadTranslations` finds the
 * newest stored `LastUpdate`, asks the service for rows since then, and stages each received row
 * in the context in place of matching local rows; nothing in that method saves the changes. Every
 * label lookup funnels into `GetTranslation`, which tries `CurrentLanguage`, then English, and
 * callers then fall back to the item's own name, description or code. The path builders walk
 * parent ids through a dictionary and prepend each ancestor's label.
 */
using Microsoft.EntityFrameworkCore;
using MoDel.DataLayer.Data;
using MoDel.Logging;
using MoDel.Extensions;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Linq;
using MoDel.Shared.Extensions;
using www.ralrador.com.MoDel.Entities;
using MoDel.Helpers;

namespace MoDel.Loaders
{
    public class TranslationsLoader
    {
        /// <summary>
        /// Two-letter language code used by `GetTranslation`; when null it is filled once from the
        /// app culture and then reused, so it must be reset to null to pick up a later culture
        /// change.
        /// </summary>
        public string CurrentLanguage { get; set; }

        public const string DAMAGE_SEPARATOR = " - ";
        public const string FLATCAR_PART_SEPARATOR = " - ";

        private readonly DataContext _context;

        public TranslationsLoader(DataContext context)
        {
            _context = context;
        }

        public async Task LoadTranslations(Guid vehicleUid, string vehicleKey, CancellationToken token, ProgressReporter progressReporter)
        {
            // Newest timestamp across all stored translations; null when the table is empty, and
            // that null is passed to the service as-is.
            DateTime? lastUpdated = await _context.Translations.OrderByDescending(t => t.LastUpdate)
                                                               .Select(t => t.LastUpdate)
                                                               .FirstOrDefaultAsync(token);

            lastUpdated = lastUpdated?.SpecifyKindUTC();

            var translations = await ServiceHelper.Using((XamarinServiceClient client) => client.GetTranslationsAsync(lastUpdated, App.VersionCode, vehicleUid, vehicleKey));

            foreach (var translation in translations.EmptyIfNull())
            {
                // Cuts a culture name such as "de-DE" to "de"; a `Language` shorter than two
                // characters throws here.
                var language = translation.Language.Substring(0, 2);
                // On cancellation, rows already staged in this loop remain in the context and
                // progress is still increased below.
                if (token.IsCancellationRequested)
                    break;
                // Matches a row with the same `Id`, or one with the same language, section and key
                // that is strictly older; a same-key row that is equally new or newer with another
                // `Id` is kept, which is why lookups order by `LastUpdate`.
                var currentTranslation = await (_context.Translations.Where(t => t.Id == translation.Id ||
                                                                           (t.Language == language &&
                                                                            t.Section == translation.Section &&
                                                                            t.Key == translation.Key &&
                                                                            t.LastUpdate < translation.LastUpdate))
                                                                     .ToListAsync(token));
                if (currentTranslation.IsNotEmpty())
                    _context.RemoveRange(currentTranslation);

                // Stored with the two-letter code so it matches the language filter used in
                // `GetTranslation`.
                translation.Language = language;
                _context.Add(translation);
            }

            progressReporter.IncreaseProgress(5);
        }

        /// <summary>
        /// Builds a root-first path, e.g. part "Door" whose parent is "Front", whose parent is
        /// "Left", gives "Left - Front - Door". Every parent id in the chain must be a key in
        /// `flatCarParts`, since the indexer throws `KeyNotFoundException` on a missing one.
        /// </summary>
        public async Task<string> GetFlatCarPartPath(FlatCarPart2 part, Dictionary<long, FlatCarPart2> flatCarParts)
        {
            var flatCarPartPath = await GetFlatCarTranslation(part);

            if (!part.ParentPartId.HasValue)
                return flatCarPartPath;

            var subFlatCarPart = part;
            while (subFlatCarPart.ParentPartId.HasValue)
            {
                subFlatCarPart = flatCarParts[subFlatCarPart.ParentPartId.Value];
                if (subFlatCarPart != null)
                {
                    var subFlatCarPartTitle = await GetFlatCarTranslation(subFlatCarPart);
                    flatCarPartPath = subFlatCarPartTitle + FLATCAR_PART_SEPARATOR + flatCarPartPath;
                }
            }
            return flatCarPartPath;
        }

        /// <summary>
        /// Same walk as `GetFlatCarPartPath`, over `ParentDamageId`; e.g. "Dent" under "Body"
        /// yields "Body - Dent".
        /// </summary>
        public async Task<string> GetFullDamagePath(DamageItem2 damage, Dictionary<long, DamageItem2> damages)
        {
            var damagesPath = await GetLocalizedDescription(damage);

            if (!damage.ParentDamageId.HasValue)
                return damagesPath;

            var subDamagePrototype = damage;
            while (subDamagePrototype.ParentDamageId.HasValue)
            {
                subDamagePrototype = damages[subDamagePrototype.ParentDamageId.Value];
                if (subDamagePrototype != null)
                {
                    var subDamageTitle = await GetLocalizedDescription(subDamagePrototype);
                    damagesPath = subDamageTitle + DAMAGE_SEPARATOR + damagesPath;
                }
            }
            return damagesPath;
        }

        /// <summary>
        /// Uses the "Damages" section translation, falling back to `Description` and then `Code`
        /// through `GetDescription`.
        /// </summary>
        public async Task<string> GetLocalizedDescription(DamageItem2 damage)
        {
            var description = await GetDamageTranslation(damage.TranslationKey);
            if (string.IsNullOrEmpty(description))
            {
                // Try get the description from the code
                description = GetDescription(damage);
            }
            return description;
        }

        /// <summary>
        /// If `Code` is also null or empty, that value is returned unchanged.
        /// </summary>
        public static string GetDescription(DamageItem2 damage)
        {
            var description = damage.Description;
            if (string.IsNullOrEmpty(description))
            {
                description = damage.Code;
            }
            return description;
        }


        public async Task<string> GetDamageTranslation(Damage2 damage)
        {
            var translation = await GetDamageTranslation(damage.TranslationKey);
            if (string.IsNullOrEmpty(translation))
            {
                // Try get the description from the code
                translation = damage.GetDescription();
            }
            return translation;
        }

        public async Task<string> GetDamageTranslation(string translationKey)
        {
            return await GetTranslation("Damages", translationKey);
        }


        /// <summary>
        /// A region without a translation, or with an empty one, shows its `Name`.
        /// </summary>
        public async Task<string> GetFlatCarTranslation(FlatCarRegion2 region)
        {
            var translation = await GetFlatCarTranslation(region.TranslationKey);
            if (String.IsNullOrEmpty(translation))
            {
                translation = region.Name;
            }
            return translation;
        }


        public async Task<string> GetFlatCarTranslation(FlatCarPart2 part)
        {
            var translation = await GetFlatCarTranslation(part.TranslationKey);
            if (String.IsNullOrEmpty(translation))
            {
                translation = part.Name;
            }
            return translation;
        }


        public async Task<string> GetFlatCarTranslation(string translationKey)
        {
            return await GetTranslation("FlatCars", translationKey);
        }

        /// <summary>
        /// Returns null for a null or empty key without querying. Any exception is logged and
        /// swallowed, so callers see null and apply their own fallbacks.
        /// </summary>
        private async Task<string> GetTranslation(string sectionName, string translationKey)
        {
            if (string.IsNullOrEmpty(translationKey))
                return null;

            if (CurrentLanguage == null)
                CurrentLanguage = App.GetCurrentCulture().Name.Substring(0, 2);

            string result = null;
            try
            {
                // Newest row for the key wins when several exist.
                result = await _context.Translations
                                       .Where(t => t.Language == CurrentLanguage && t.Section == sectionName && t.Key == translationKey)
                                       .OrderByDescending(t => t.LastUpdate)
                                       .Select(t => t.Value)
                                       .FirstOrDefaultAsync();

                // Only a missing row triggers the English lookup; an empty stored value is
                // returned and left for the caller's `IsNullOrEmpty` fallback.
                if (result == null)
                {
                    result = await _context.Translations
                                   .Where(t => t.Language == "en" && t.Section == sectionName && t.Key == translationKey)
                                   .OrderByDescending(t => t.LastUpdate)
                                   .Select(t => t.Value)
                                   .FirstOrDefaultAsync();
                }
            }
            catch (Exception e)
            {
                await EventManager.LogException(e);
            }
            return result;
        }

    }
}
