/*
 * Loads one flat car's region and part tree, plus the damage groups and damage items tied to part
 * codes, into memory, indexing them in flat lists and dictionaries for lookup and for building
 * dotted path strings. LoadFlatCar is the entry point: it reads the flat car, fills the
 * part-code-to-group map, then walks regions, parts and child parts depth first, loading each
 * code's damage group and its damage items recursively. GetDamagePath and GetFlatCarPath resolve
 * only what those dictionaries hold, so they depend on LoadFlatCar having run. RecreateDamagePath
 * and GetOldDamagePath instead query the database at each step. Clear empties the lists and
 * dictionaries but leaves FlatCarOverall and IsRightSideDriverCar as they are.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using MoDel.DataLayer.Data;
using www.ralrador.com.MoDel.Entities;

namespace MoDel.Data
{
    public class FlatCarContext
    {
        /// <summary>
        /// Shared by every load and query below.
        /// </summary>
        private readonly DataContext _context;


        /// <summary>
        /// When damageTreeId is null, damage groups are selected by this flat car's id; otherwise
        /// by the damage tree.
        /// </summary>
        public FlatCarContext(DataContext context, long flatCarId, long? damageTreeId = null)
        {
            _context       = context;
            FlatCarId      = flatCarId;
            DamageTreeId   = damageTreeId;
        }


        public long   FlatCarId    { get; }
        public long? DamageTreeId { get; }


        public FlatCarOverall2 FlatCarOverall { get; private set; }


        public List<FlatCarRegion2> FlattenRegions { get; } = new List<FlatCarRegion2>();
        public List<FlatCarPart2>   FlattenParts   { get; } = new List<FlatCarPart2>();

        public Dictionary<long, FlatCarRegion2>       FlattenRegionsById           { get; } = new Dictionary<long, FlatCarRegion2>();
        public Dictionary<long, FlatCarPart2>         FlattenPartsById             { get; } = new Dictionary<long, FlatCarPart2>();
        /// <summary>
        /// DamageGroups is keyed by part code and FlattenDamageGroupsById by group id, so several
        /// codes mapped to one group share a single instance whose damages are loaded once.
        /// </summary>
        public Dictionary<string, DamageTreeGroup2>   DamageGroups                 { get; } = new Dictionary<string, DamageTreeGroup2>();
        public Dictionary<long, DamageTreeGroup2>     FlattenDamageGroupsById      { get; } = new Dictionary<long, DamageTreeGroup2>();
        public Dictionary<long, DamageItem2>          FlattenDamagesById           { get; } = new Dictionary<long, DamageItem2>();
        /// <summary>
        /// Filled before any part is loaded; if two rows share a flat car code, the later one
        /// overwrites the earlier.
        /// </summary>
        public Dictionary<string, long>               DamageGroupsByFlatCarCode    { get; } = new Dictionary<string, long>();

        public int RegionsCount => FlattenRegions.Count;
        public int PartsCount   => FlattenParts.Count;

        public bool IsRightSideDriverCar { get; private set; }



        public FlatCarRegion2 GetRegion(long regionId)
        {
            // The indexer throws KeyNotFoundException for an id that was not loaded; TryGetRegion
            // returns false instead.
            return FlattenRegionsById[regionId];
        }

        public bool TryGetRegion(long regionId, out FlatCarRegion2 region)
        {
            return FlattenRegionsById.TryGetValue(regionId, out region);
        }

        public FlatCarPart2 GetPart(long partId)
        {
            return FlattenPartsById[partId];
        }

        public bool TryGetPart(long partId, out FlatCarPart2 part)
        {
            return FlattenPartsById.TryGetValue(partId, out part);
        }

        public bool TryGetDamagePrototype(long damageId, out DamageItem2 damage)
        {
            return FlattenDamagesById.TryGetValue(damageId, out damage);
        }

        /// <summary>
        /// Builds the path from leaf to root: prepend this damage's code, then recurse into a
        /// loaded parent, and prepend the group key only at the topmost loaded damage. Example: D
        /// under C in group G gives "D", then "C.D", then "G.C.D".
        /// </summary>
        public string GetDamagePath(string name, DamageItem2 damage)
        {
            var path = string.IsNullOrEmpty(name) ? damage.Code : $"{damage.Code}.{name}";

            if (damage.ParentDamageId.HasValue && TryGetDamagePrototype(damage.ParentDamageId.Value, out var p))
                return GetDamagePath(path, p);

            if (damage.DamageGroupId.HasValue && FlattenDamageGroupsById.TryGetValue(damage.DamageGroupId.Value, out var damageGroup))
                path = $"{damageGroup.Key}.{path}";

            return path;
        }


        public string GetFlatCarPath(string name, FlatCarOverall2 flatCar)
        {
            return string.IsNullOrEmpty(name) ? flatCar.Name : $"{flatCar.Name}.{name}";
        }


        public string GetFlatCarPath(string name, FlatCarRegion2 region)
        {
            var path = string.IsNullOrEmpty(name) ? region.Name : $"{region.Name}.{name}";

            // Only regions with a positive FlatCarId get a prefix, and it comes from
            // FlatCarOverall, not from a lookup by the region's own FlatCarId.
            if (region.FlatCarId > 0)
            {
                path = GetFlatCarPath(path, FlatCarOverall);
            }
            return path;
        }


        public string GetFlatCarPath(string name, FlatCarPart2 part)
        {
            var path = string.IsNullOrEmpty(name) ? part.Name : $"{part.Name}.{name}";

            // A loaded parent part takes precedence over the region, so a child part climbs
            // through its parents until one resolves to a region, e.g. "Car.Front.Bumper.Grille".
            if (part.ParentPartId.HasValue && TryGetPart(part.ParentPartId.Value, out var p))
            {
                path = GetFlatCarPath(path, p);
            }
            else if (part.FlatCarRegionId.HasValue && TryGetRegion(part.FlatCarRegionId.Value, out var r))
            {
                path = GetFlatCarPath(path, r);
            }

            return path;
        }


        public void Clear()
        {
            FlattenRegions.Clear();
            FlattenParts.Clear();
            FlattenRegionsById.Clear();
            FlattenPartsById.Clear();
            FlattenDamagesById.Clear();
            DamageGroups.Clear();
            FlattenDamageGroupsById.Clear();
            DamageGroupsByFlatCarCode.Clear();
        }


        /// <summary>
        /// The code map must be loaded before regions, because LoadDamageGroup reads it for each
        /// part. The flat lists are appended to, so a second call without Clear adds every region
        /// and part again.
        /// </summary>
        public async Task LoadFlatCar(Action<FlatCarRegion2[]> onRegionsLoaded = null)
        {
            var flatCar = await _context.FlatCars
                .AsNoTracking()
                .Where(fc => fc.Id == FlatCarId)
                .FirstOrDefaultAsync();
            FlatCarOverall = flatCar;


            await LoadDamageGroupFlatCarCodes();
            await LoadRegions(flatCar, onRegionsLoaded);
        }


        private async Task LoadDamageGroupFlatCarCodes()
        {
            DamageGroupFlatCar2[] damageGroupFlatCars;
            if (!DamageTreeId.HasValue)
            {
                var groupIds = await _context.DamageGroups
                    .AsNoTracking()
                    .Where(g => g.FlatCarId == FlatCarId)
                    .Select(g => g.Id)
                    .ToArrayAsync();

                damageGroupFlatCars = await _context.DamageGroupFlatCars
                    .AsNoTracking()
                    .Where(x => groupIds.Contains(x.DamageGroupId.Value))
                    .ToArrayAsync();
            }
            else
            {
                damageGroupFlatCars = await _context.DamageGroupFlatCars
                    .AsNoTracking()
                    .Where(t => t.DamageGroup.DamageTreeId == DamageTreeId)
                    .ToArrayAsync();
            }

            foreach (var flatCar in damageGroupFlatCars)
                DamageGroupsByFlatCarCode[flatCar.FlatCarCode] = flatCar.DamageGroupId.Value;
        }



        public async Task LoadIsRightSideData(long vehicleId)
        {
            var profile = await _context.Vehicles
                .Where(v => v.Id == vehicleId)
                .Join(_context.Profiles, v => v.ProfileId, p => p.Id, (v, p) => p)
                .AsNoTracking()
                .FirstOrDefaultAsync();



            // A missing locale counts as right-hand drive, as does "en-GB"; any other locale,
            // including "en-US", gives false.
            IsRightSideDriverCar = profile.Locale == null || profile.Locale == "en-GB";

        }



        /// <summary>
        /// Regions come in SortOrder order. The callback runs after the regions are indexed and
        /// recolored but before any part is loaded, so the regions it receives have no Parts yet.
        /// </summary>
        private async Task LoadRegions(FlatCarOverall2 flatCar, Action<FlatCarRegion2[]> onRegionsLoaded)
        {
            var regions = await _context.FlatCarRegions
                .AsNoTracking()
                .Where(fr => fr.FlatCarId == flatCar.Id)
                .OrderBy(fr => fr.SortOrder)
                .ToArrayAsync();
            flatCar.Regions = regions;
            FlattenRegions.AddRange(regions);

            foreach (var region in regions)
            {
                FlattenRegionsById[region.Id] = region;
                FixColor(region);
            }

            onRegionsLoaded?.Invoke(regions);

            foreach (var region in regions)
            {
                await LoadParts(region);
            }
        }


        /// <summary>
        /// Replaces one stored color value with another; any other value is left as it is. The part
        /// overload does the same.
        /// </summary>
        private static void FixColor(FlatCarRegion2 region)
        {
            if (region.ColorARGB == -14068)
            {
                region.ColorARGB = -14066;
            }          
        }


        private static void FixColor(FlatCarPart2 part)
        {
            if (part.ColorARGB == -14068)
            {
                part.ColorARGB = -14066;
            }
        }


        /// <summary>
        /// Depth first: each top-level part is indexed, its damage group is loaded, and its whole
        /// subtree is loaded before the next sibling. The awaits run in sequence, issuing one query
        /// per part.
        /// </summary>
        private async Task LoadParts(FlatCarRegion2 region)
        {
            var parts = await _context.FlatCarParts
                .AsNoTracking()
                .Where(fr => fr.FlatCarRegionId == region.Id)
                .OrderBy(fr => fr.SortOrder)
                .ToArrayAsync();
            region.Parts = parts;
            FlattenParts.AddRange(parts);

            foreach (var part in parts)
            {
                FlattenPartsById[part.Id] = part;
                FixColor(part);
                await LoadDamageGroup(part.Code);
                await LoadParts(part);
            }
        }


        /// <summary>
        /// Selects children by ParentPartId; the recursion stops at a part whose query returns an
        /// empty array.
        /// </summary>
        private async Task LoadParts(FlatCarPart2 part)
        {
            var parts = await _context.FlatCarParts
                .AsNoTracking()
                .Where(fr => fr.ParentPartId == part.Id)
                .OrderBy(fr => fr.SortOrder)
                .ToArrayAsync();
            part.Parts = parts;
            FlattenParts.AddRange(parts);

            foreach (var childPart in parts)
            {
                FlattenPartsById[childPart.Id] = childPart;
                FixColor(childPart);
                await LoadDamageGroup(childPart.Code);
                await LoadParts(childPart);
            }
        }


        private async Task LoadDamageGroup(string code)
        {
            // Null codes, and codes already resolved by an earlier part, are skipped; this also
            // keeps Add at the end from meeting a duplicate key.
            if (code == null || DamageGroups.ContainsKey(code))
                return;

            var groupId = DamageGroupsByFlatCarCode.ContainsKey(code)
                ? DamageGroupsByFlatCarCode[code]
                : (long?)null;

            // A part code with no entry in the code map gets no damage group.
            if (!groupId.HasValue)
                return;

            DamageTreeGroup2 damageGroup = null; 
            // Example: codes "A" and "B" both map to group 5. "A" queries group 5 and loads its
            // damages; "B" finds it here and only adds its own DamageGroups entry.
            if (!FlattenDamageGroupsById.TryGetValue(groupId.Value, out damageGroup))
            {
                damageGroup = await _context.DamageTreeGroups
                    .AsNoTracking()
                    .Where(dg => dg.Id == groupId)
                    .FirstOrDefaultAsync();
                // The group is indexed before its damages load.
                FlattenDamageGroupsById[groupId.Value] = damageGroup;
                await LoadDamages(damageGroup);
            }
            DamageGroups.Add(code, damageGroup);
        }


        /// <summary>
        /// Loads the group's damages whose DamageGroupId matches and then, recursively, each one's
        /// sub-damages, indexing all of them by id.
        /// </summary>
        private async Task LoadDamages(DamageTreeGroup2 damageGroup)
        {
            var damages = await _context.DamageItems
                .AsNoTracking()
                .Where(d => d.DamageGroupId == damageGroup.Id)
                .OrderBy(fr => fr.SortOrder)
                .ToArrayAsync();
            damageGroup.Damages = damages;

            foreach (var damage in damages)
            {
                FlattenDamagesById[damage.Id] = damage;
                await LoadDamages(damage);
            }
        }


        private async Task LoadDamages(DamageItem2 damage)
        {
            var damages = await _context.DamageItems
                .AsNoTracking()
                .Where(d => d.ParentDamageId == damage.Id)
                .OrderBy(fr => fr.SortOrder)
                .ToArrayAsync();
            damage.Damages = damages;

            foreach (var subDamage in damages)
            {
                FlattenDamagesById[subDamage.Id] = subDamage;
                await LoadDamages(subDamage);
            }
        }



        /// <summary>
        /// Reads from the Damages table rather than the loaded prototypes, so it does not need
        /// LoadFlatCar. It returns null when no row has this id.
        /// </summary>
        public async Task<string> RecreateDamagePath(long damagePrototypeId)
        {
            var damage = await _context.Damages
                .AsNoTracking()
                .FirstOrDefaultAsync(d => d.Id == damagePrototypeId);

            if (damage is null)
                return null;

            return await GetOldDamagePath(null, damage);
        }


        /// <summary>
        /// Follows the same leaf-to-root shape as GetDamagePath, but queries the database for each
        /// ancestor and takes the group key from the DamageGroups table.
        /// </summary>
        public async Task<string> GetOldDamagePath(string name, Damage2 damage)
        {
            var path = string.IsNullOrEmpty(name) ? damage.Code : $"{damage.Code}.{name}";

            if (damage.ParentDamageId.HasValue)
            {
                var parentDamage = await _context.Damages
                    .AsNoTracking()
                    .FirstOrDefaultAsync(d => d.Id == damage.ParentDamageId);
                if (parentDamage != null)
                    return await GetOldDamagePath(path, parentDamage);
            }

            if (damage.DamageGroupId.HasValue)
            {
                var damageGroup = await _context.DamageGroups
                    .AsNoTracking()
                    .FirstOrDefaultAsync(g => g.Id == damage.DamageGroupId);
                if (damageGroup != null)
                    path = $"{damageGroup.Key}.{path}";
            }

            return path;
        }
    }
}
