/*
 * Maps source unit ids from SourceUnitsRepository to dimensional units; the map is built on the
 * first Get and reused afterwards. Units are grouped by parent id, and parentless units go under
 * an empty key. Units with a parent, and parentless units that no other unit names as parent, are
 * resolved by searching their name and aliases with DimValue. Parentless units that do have
 * children go through AddMappingForBaseUnit, which uses the children's dimensions to settle failed
 * or ambiguous matches. A unit that cannot be resolved maps to an UnknownUnit with its name, so
 * every source unit gets an entry.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Edp.PartSearch.Engine.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Edp.PartSearch.Views.PartSearch.Converters
{
    public static class MelnotroUnitsBySourceUnitIdMap
    {
        private static IDictionary<string, IDimUnit> melnotroUnitBySoucreUnitIdMap;
        /// <summary>
        /// Set to false after the first build, so later changes in SourceUnitsRepository are not
        /// picked up.
        /// </summary>
        private static bool isNeedToRetrieve = true;

        /// <summary>
        /// Returns null for ids that are not in the map.
        /// </summary>
        public static IDimUnit Get(string unitId)
        {
            RetrieveDataIfNeed();

            IDimUnit result;
            melnotroUnitBySoucreUnitIdMap.TryGetValue(unitId, out result);

            return result;
        }

        private static void RetrieveDataIfNeed()
        {
            if (!isNeedToRetrieve)
                return;

            BuildDimensionByUnitIdMap();
            isNeedToRetrieve = false;
        }

        /// <summary>
        /// Each unit is added exactly once, so duplicate ids in the repository make Dictionary.Add
        /// throw. IsMatchedToParentDimension only sees parents already in the map, so the order in
        /// which groups are walked affects how derived units are resolved.
        /// </summary>
        private static void BuildDimensionByUnitIdMap()
        {
            melnotroUnitBySoucreUnitIdMap = new Dictionary<string, IDimUnit>();
            var groupedUnitsMap = GetSourceUnitsGroupedByBaseUnitId();

            foreach (var unitsByBaseUnitId in groupedUnitsMap)
            {
                if (unitsByBaseUnitId.Key != string.Empty)
                {
                    foreach (var unit in unitsByBaseUnitId.Value)
                    {
                        AddMapping(unit);
                    }

                    continue;
                }

                foreach (var unit in unitsByBaseUnitId.Value)
                {
                    if (groupedUnitsMap.TryGetValue(unit.Id, out var derivedUnits))
                    {
                        AddMappingForBaseUnit(unit, derivedUnits);
                    }
                    else
                    {
                        AddMapping(unit);
                    }
                }
            }
        }

        /// <summary>
        /// The empty key of the parentless units sorts before every other parent id.
        /// </summary>
        private static Dictionary<string, IGrouping<string, AttributeUnit>> GetSourceUnitsGroupedByBaseUnitId()
        {
            return SourceUnitsRepository.GetAll().Values
                .GroupBy(x => x.ParentId ?? string.Empty)
                .OrderBy(x => x.Key)
                .ToDictionary(x => x.Key, x => x);
        }

        private static void AddMapping(AttributeUnit unit)
        {
            if (!TryGetMelnotroUnit(unit, out IDimUnit melnotroUnit, out _))
                melnotroUnit = new UnknownUnit(unit.Name);

            melnotroUnitBySoucreUnitIdMap.Add(unit.Id, melnotroUnit);
        }

        /// <summary>
        /// Keeps a name match that was unique without a designator check. Otherwise it takes each
        /// child unit that resolves, looks in that child's dimension for units whose designator
        /// equals one of the base unit's aliases (ignoring case), and collects each single hit as a
        /// hint for the base unit.
        /// </summary>
        private static void AddMappingForBaseUnit(AttributeUnit baseUnit, IGrouping<string, AttributeUnit> derivedUnits)
        {
            if (!TryGetMelnotroUnit(baseUnit, out IDimUnit melnotroUnit, out IDimUnit[] alityumUnitsByBaseUnitName)
                    || alityumUnitsByBaseUnitName == null || alityumUnitsByBaseUnitName.Length > 1)
            {
                var matchedUnitsByParentName = new List<IDimUnit>();

                foreach (var derivedUnit in derivedUnits)
                {
                    if (TryGetMelnotroUnit(derivedUnit, out IDimUnit derivedUnitByName, out IDimUnit[] derivedUnitsByName))
                    {
                        var dimensionUnits = DimUnitRepository.GetUnitsForDimension(derivedUnitByName.Dimension);

                        var splittedAliases = GetSplittedAliases(baseUnit);
                        var matchedUnits = dimensionUnits.Where(x => splittedAliases.Any(y =>
                                y.Equals(x.Designator, StringComparison.InvariantCultureIgnoreCase)))
                            .ToList();

                        if (matchedUnits.Count == 1)
                        {
                            var matchedUnit = matchedUnits.Single();

                            matchedUnitsByParentName.Add(matchedUnit);
                        }
                    }
                }

                if (alityumUnitsByBaseUnitName == null || alityumUnitsByBaseUnitName.Length == 0)
                {
                    // With no candidates from the name search, the collected hits decide, but only
                    // when they share one dimension; e.g. two children resolving to length units,
                    // with a base alias matching designator "m", collect [m, m], which is one
                    // dimension, so the base maps to m.
                    var groupedMatchedUnits = matchedUnitsByParentName.GroupBy(x => x.Dimension).ToList();

                    if (groupedMatchedUnits.Count == 1)
                    {
                        melnotroUnit = groupedMatchedUnits.Single()
                            .FirstOrDefault();
                    }
                }
                else
                {
                    // Intersect keeps only name-search candidates that the children also pointed
                    // to. When not exactly one remains, melnotroUnit keeps what the first lookup
                    // set, which is null if that lookup failed.
                    var matchedUnits = alityumUnitsByBaseUnitName.Intersect(matchedUnitsByParentName).ToList();

                    if (matchedUnits.Count == 1)
                    {
                        melnotroUnit = matchedUnits.Single();
                    }
                }
            }

            if (melnotroUnit == null)
                melnotroUnit = new UnknownUnit(baseUnit.Name);

            melnotroUnitBySoucreUnitIdMap.Add(baseUnit.Id, melnotroUnit);
        }

        private static bool TryGetMelnotroUnit(AttributeUnit unit, out IDimUnit melnotroUnit, out IDimUnit[] matchedUnits)
        {
            return TryGetMelnotroUnit(unit, true, out melnotroUnit, out matchedUnits);
        }

        /// <summary>
        /// Tries the unit's name first and then each further alias, as the quantity "1" followed by
        /// the text, e.g. "1mm". When the unit has aliases, several hits are narrowed to units
        /// whose name is an alias or whose dimension matches the mapped parent. A single remaining
        /// hit wins; otherwise a unique exact designator match wins. On failure, matchedUnits holds
        /// the candidates of the last string tried, which AddMappingForBaseUnit still uses.
        /// </summary>
        private static bool TryGetMelnotroUnit(AttributeUnit unit, bool likeRkm, out IDimUnit melnotroUnit, out IDimUnit[] matchedUnits)
        {
            melnotroUnit = null;
            matchedUnits = null;
            var unitSearchStrings = new[] { unit.Name }.Union(GetSplittedAliases(unit));

            foreach (var unitName in unitSearchStrings)
            {
                DimValue.SearchMatchedUnits(
                    '1' + unitName,
                    null,
                    null,
                    null,
                    null,
                    null,
                    true,
                    out var matchedPatterns,
                    !likeRkm
                );

                matchedUnits = matchedPatterns.SelectMany(x => x.Units).ToArray();
                if (matchedUnits.Length > 1 && !string.IsNullOrEmpty(unit.Aliases))
                {
                    var unitAliases = GetSplittedAliases(unit);

                    matchedUnits = matchedUnits.Where(x => unitAliases.Contains(x.Name) || IsMatchedToParentDimension(unit, x))
                        .ToArray();
                }

                if (matchedUnits.Length == 1)
                {
                    melnotroUnit = matchedUnits.Single();
                    return true;
                }
                
                if (matchedUnits.Length > 1)
                {
                    // This designator comparison is case-sensitive, unlike the alias match in
                    // AddMappingForBaseUnit.
                    var designatorMatchedUnits = matchedUnits.Where(x => x.Designator.Equals(unitName, StringComparison.InvariantCulture)).ToList();
                    if (designatorMatchedUnits.Count == 1)
                    {
                        melnotroUnit = designatorMatchedUnits.Single();
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// False when the unit has no parent or its parent is not yet in the map.
        /// </summary>
        private static bool IsMatchedToParentDimension(AttributeUnit unit, IDimUnit x)
        {
            return unit.ParentId != null
                   && melnotroUnitBySoucreUnitIdMap.TryGetValue(unit.ParentId, out IDimUnit dimUnit)
                   && dimUnit.Dimension == x.Dimension;
        }

        /// <summary>
        /// Splits the aliases on colons and drops empty parts; without aliases the name stands in,
        /// so callers always get at least one string.
        /// </summary>
        private static string[] GetSplittedAliases(AttributeUnit unit)
        {
            return !string.IsNullOrEmpty(unit.Aliases)
                ? unit.Aliases.Split(new[] { ':', ':' }, StringSplitOptions.RemoveEmptyEntries)
                : new[] { unit.Name };
        }
    }
}
