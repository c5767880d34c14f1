/*
 * Models a walk from the top schematic down through nested sheet symbols as parallel lists with
 * one entry per level. Each level holds the symbol id, the child schematic id, the designator, and
 * that level's index, channel, repeat and power-name-map data. New instances come only from
 * MoveDown, which copies the lists and appends a level with default values, and from MoveUp, which
 * copies every level but the last. The SetBottom* methods then fill in the bottom level's data in
 * place. Equality and the hash cover only ids and designators and are fixed at construction, while
 * the two unique-ids path strings are built lazily and cached per instance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using NLog;

namespace Melnotro.Sch.SignalCreator.Project
{
    /// <summary>
    /// Represents the path of ids, that describe hierarchy of the current state of design.
    /// It keeps information about all parent sheet symbol and one the bottom child schematic.
    /// Also keeps information about all repeat channels.
    /// </summary>
    public sealed class HierarchyPath : IEquatable<HierarchyPath>
    {
        /// <summary>
        /// Joins the levels of a unique-ids path and is also put in front of a non-empty path, so
        /// the result is "\A\B" rather than "A\B".
        /// </summary>
        private const string UniqueIdsPathSeparator = "\\";

        /// <summary>
        /// Each list below holds one entry per level, index 0 being the top, and every constructor
        /// keeps their counts equal; GetUniqueIdsPath relies on this when it indexes channelValues
        /// and repeatIndexes with an idsPath index.
        /// </summary>
        private readonly List<Layer2Id> idsPath;
        private readonly List<Layer2Id> schematicIdsPath;
        private readonly List<string> designatorsPath;
        private readonly List<int> localIndices;
        private readonly List<int> globalIndices;
        private readonly List<int> differentiateValues;
        /// <summary>
        /// MultipleNames.NoChannel marks a level that is not a channel; any other value makes the
        /// unique-ids path combine it with that level's id.
        /// </summary>
        private readonly List<int> channelValues;
        private readonly List<int> repeatIndexes;
        /// <summary>
        /// Per-level name maps, searched bottom-up by TryGetPowerObjectNameMapping; a new level
        /// starts with an empty immutable map.
        /// </summary>
        private readonly List<IReadOnlyDictionary<string, string>> powerObjectsNameMappingsMaps;
        /// <summary>
        /// Computed once in each constructor; it stays consistent because the setters never touch
        /// idsPath or designatorsPath, the only inputs of the hash.
        /// </summary>
        private readonly int hashCodeValue;
        /// <summary>
        /// Lazily filled caches for the two string forms, null meaning not built yet; setter calls
        /// made after the first string request are not reflected, so bottom data must be set before
        /// the path string is asked for.
        /// </summary>
        private string uniqueIdsPathString;
        private string obsoleteUniqueIdsPathString;

        /// <summary>
        /// Shared zero-level instance; MoveUp returns it for single-level paths, and the bottom
        /// setters leave it unchanged because all its lists are empty.
        /// </summary>
        public static readonly HierarchyPath Empty;
        private static readonly Logger Logger;

        static HierarchyPath()
        {
            Logger = LogManager.GetCurrentClassLogger();
            Empty = new HierarchyPath();
        }

        // Ensures static constructor execution.
        public static void Init()
        {
        }

        /// <summary>
        /// Builds the zero-level path used only for Empty; its hash is the seed 19 because both
        /// loops in CalculateHashCode run zero times.
        /// </summary>
        private HierarchyPath()
        {
            idsPath = new List<Layer2Id>();
            schematicIdsPath = new List<Layer2Id>();
            designatorsPath = new List<string>();
            localIndices = new List<int>();
            globalIndices = new List<int>();
            differentiateValues = new List<int>();
            channelValues = new List<int>();
            repeatIndexes = new List<int>();
            powerObjectsNameMappingsMaps = new List<IReadOnlyDictionary<string, string>>();
            hashCodeValue = CalculateHashCode();
        }

        /// <summary>
        /// Copies all but the bottom level of hp; GetRange returns new lists, so later setter calls
        /// on either path do not affect the other. It is reached only through MoveUp, which handles
        /// lengths 0 and 1 first, so hp has at least two levels here.
        /// </summary>
        private HierarchyPath(HierarchyPath hp)
        {
            var upperLevelPathLength = hp.idsPath.Count - 1;
            idsPath = hp.idsPath.GetRange(0, upperLevelPathLength);
            schematicIdsPath = hp.schematicIdsPath.GetRange(0, upperLevelPathLength);
            designatorsPath = hp.designatorsPath.GetRange(0, upperLevelPathLength);
            localIndices = hp.localIndices.GetRange(0, upperLevelPathLength);
            globalIndices = hp.globalIndices.GetRange(0, upperLevelPathLength);
            differentiateValues = hp.differentiateValues.GetRange(0, upperLevelPathLength);
            channelValues = hp.channelValues.GetRange(0, upperLevelPathLength);
            // Copied from repeatIndexes, so the upper levels keep their earlier repeat indexes.
            repeatIndexes = hp.repeatIndexes.GetRange(0, upperLevelPathLength);
            powerObjectsNameMappingsMaps = hp.powerObjectsNameMappingsMaps.GetRange(0, upperLevelPathLength);
            hashCodeValue = CalculateHashCode();
        }

        /// <summary>
        /// Appends one level below hp: copies of each list plus the new ids and designator, with -1
        /// for local, global and differentiate values, NoChannel for channel and repeat, and an
        /// empty name map. The lists are new, but the per-level maps in them are the same objects
        /// as in hp.
        /// </summary>
        private HierarchyPath(HierarchyPath hp, Layer2Id id, Layer2Id schematicId, string designator)
        {
            idsPath = new List<Layer2Id>(hp.idsPath) { id };
            schematicIdsPath = new List<Layer2Id>(hp.schematicIdsPath) { schematicId };
            designatorsPath = new List<string>(hp.designatorsPath) { designator };
            localIndices = new List<int>(hp.localIndices) { -1 };
            globalIndices = new List<int>(hp.globalIndices) { -1 };
            differentiateValues = new List<int>(hp.differentiateValues) { -1 };
            channelValues = new List<int>(hp.channelValues) { MultipleNames.NoChannel };
            // Copied from hp.repeatIndexes, so each inherited level keeps its repeat index.
            repeatIndexes = new List<int>(hp.repeatIndexes) { MultipleNames.NoChannel };
            powerObjectsNameMappingsMaps = new List<IReadOnlyDictionary<string, string>>(hp.powerObjectsNameMappingsMaps)
                { ImmutableDictionary<string, string>.Empty };
            hashCodeValue = CalculateHashCode();
        }

        /// <summary>
        /// Overwrites this path's bottom-level data with hp's, leaving ids and designators as they
        /// are; when hp is empty the getter defaults (0, NoChannel, an empty map) are copied, and
        /// when this path is empty nothing changes.
        /// </summary>
        public void CopyAdditionalBottomDataFrom(HierarchyPath hp)
        {
            SetBottomLocalIndex(hp.GetBottomLocalIndex());
            SetBottomGlobalIndex(hp.GetBottomGlobalIndex());
            SetBottomDifferentiateValue(hp.GetBottomDifferentiateValue());
            SetBottomChannelValue(hp.GetBottomChannelValue());
            SetBottomRepeatIndex(hp.GetBottomRepeatIndex());
            SetBottomPowerObjectsNameMappingsMap(hp.GetBottomPowerObjectsNameMappingsMap());
        }

        /// <summary>
        /// Returns Layer2Id.Empty for an empty path rather than throwing; the bottom getters below
        /// follow the same pattern with their own defaults.
        /// </summary>
        public Layer2Id GetTopId()
        {
            if (idsPath.Count == 0)
            {
                return Layer2Id.Empty;
            }

            return idsPath[0];
        }

        public Layer2Id GetBottomId()
        {
            if (idsPath.Count == 0)
            {
                return Layer2Id.Empty;
            }

            return idsPath[idsPath.Count - 1];
        }

        public Layer2Id GetBottomSchematicId()
        {
            if (schematicIdsPath.Count == 0)
            {
                return Layer2Id.Empty;
            }

            return schematicIdsPath[schematicIdsPath.Count - 1];
        }

        public string GetBottomDesignator()
        {
            if (designatorsPath.Count == 0)
            {
                return null;
            }

            return designatorsPath[designatorsPath.Count - 1];
        }

        /// <summary>
        /// Returns 0 on an empty path, while a freshly added level holds -1 until
        /// SetBottomLocalIndex is called, so the two cases can be told apart.
        /// </summary>
        public int GetBottomLocalIndex()
        {
            if (localIndices.Count == 0)
            {
                return 0;
            }

            return localIndices[localIndices.Count - 1];
        }

        public int GetBottomGlobalIndex()
        {
            if (globalIndices.Count == 0)
            {
                return 0;
            }

            return globalIndices[globalIndices.Count - 1];
        }

        public int GetBottomDifferentiateValue()
        {
            if (differentiateValues.Count == 0)
            {
                return 0;
            }

            return differentiateValues[differentiateValues.Count - 1];
        }

        public int GetBottomChannelValue()
        {
            if (channelValues.Count == 0)
            {
                return MultipleNames.NoChannel;
            }

            return channelValues[channelValues.Count - 1];
        }

        public int GetBottomRepeatIndex()
        {
            if (repeatIndexes.Count == 0)
            {
                return MultipleNames.NoChannel;
            }

            return repeatIndexes[repeatIndexes.Count - 1];
        }

        public IReadOnlyDictionary<string, string> GetBottomPowerObjectsNameMappingsMap()
        {
            if (powerObjectsNameMappingsMaps.Count == 0)
            {
                var emptyDictionary = ImmutableDictionary<string, string>.Empty;
                return emptyDictionary;
            }

            return powerObjectsNameMappingsMaps[powerObjectsNameMappingsMaps.Count - 1];
        }

        public IReadOnlyList<Layer2Id> GetIdsPath()
        {
            return idsPath;
        }

        /// <summary>
        /// Yields one id per level, top first; a level with a channel value gets a new id built by
        /// ConcatWith from the channel value and that level's id, so paths through different
        /// channels of one sheet symbol differ.
        /// </summary>
        public IEnumerable<Layer2Id> GetUniqueIdsPath()
        {
            for (int i = 0; i < idsPath.Count; i++)
            {
                if (channelValues[i] != MultipleNames.NoChannel)
                {
                    yield return new Layer2Id(channelValues[i].ConcatWith(idsPath[i].ToString()));
                }
                else
                {
                    yield return idsPath[i];
                }
            }
        }

        /// <summary>
        /// Same as GetUniqueIdsPath except that a channel level whose repeat index is 0 is combined
        /// with 1 instead of with its channel value.
        /// </summary>
        private IEnumerable<Layer2Id> GetObsoleteUniqueIdsPath()
        {
            for (int i = 0; i < idsPath.Count; i++)
            {
                if (channelValues[i] != MultipleNames.NoChannel)
                {
                    if (repeatIndexes[i] == 0)
                    {
                        yield return new Layer2Id(1.ConcatWith(idsPath[i].ToString()));
                    }
                    else
                    {
                        yield return new Layer2Id(channelValues[i].ConcatWith(idsPath[i].ToString()));
                    }
                }
                else
                {
                    yield return idsPath[i];
                }
            }
        }

        public IReadOnlyList<string> GetDesignatorsPath()
        {
            return designatorsPath;
        }

        public IReadOnlyList<Layer2Id> GetSchematicIdsPath()
        {
            return schematicIdsPath;
        }

        public IReadOnlyList<int> GetLocalIndices()
        {
            return localIndices;
        }

        public IReadOnlyList<int> GetGlobalIndices()
        {
            return globalIndices;
        }

        public IReadOnlyList<int> GetDifferentiateValues()
        {
            return differentiateValues;
        }

        public IReadOnlyList<int> GetChannelValues()
        {
            return channelValues;
        }

        public int Length
        {
            get { return idsPath.Count; }
        }

        /// <summary>
        /// Example: levels A and B with no channels give "\A\B", and passing "X" gives "\A\B\X"; on
        /// an empty path the cached part is "" and "X" gives "\X".
        /// </summary>
        public string GetUniqueIdsPathString(string instanceUniqueId = null)
        {
            return GetUniqueIdsPathString(false, ref uniqueIdsPathString, instanceUniqueId);
        }

        public string GetObsoleteUniqueIdsPathString(string instanceUniqueId = null)
        {
            return GetUniqueIdsPathString(true, ref obsoleteUniqueIdsPathString, instanceUniqueId);
        }

        private string GetUniqueIdsPathString(
            bool useObsoleteUniqueIdsPath, ref string cachedUniqueIdsPathString, string instanceUniqueId = null)
        {
            // Builds the string only once; the ref parameter lets both public methods share this
            // code while filling their own cache fields.
            if (cachedUniqueIdsPathString == null)
            {
                var uniqueIdsPath = useObsoleteUniqueIdsPath ? GetObsoleteUniqueIdsPath() : GetUniqueIdsPath();

                string path = string.Join(UniqueIdsPathSeparator, uniqueIdsPath);
                if (path.Length != 0)
                {
                    path = UniqueIdsPathSeparator + path;
                }

                cachedUniqueIdsPathString = path;
            }

            if (instanceUniqueId != null)
            {
                // The call is logged as an error but the value is still appended, so the result
                // then holds two separators in a row.
                if (instanceUniqueId.StartsWith(UniqueIdsPathSeparator))
                {
                    Logger.Error(
                        "Passed instanceUniqueId parameter can't start with UniqueIdsPath's separator (\"{0}\").",
                        instanceUniqueId);
                }

                return cachedUniqueIdsPathString + UniqueIdsPathSeparator + instanceUniqueId;
            }

            return cachedUniqueIdsPathString;
        }

        public bool TryGetPowerObjectNameMapping(string powerObjectName, 
            out string powerObjectNameMapping)
        {
            // Walks from bottom to top, so a mapping on a deeper level hides one for the same name
            // on a parent level; if no level has the name it returns false with null.
            for (int i = powerObjectsNameMappingsMaps.Count - 1; i >= 0; i--)
            {
                var powerObjectsNameMappingsMap = powerObjectsNameMappingsMaps[i];
                if (powerObjectsNameMappingsMap.TryGetValue(powerObjectName, out powerObjectNameMapping))
                {
                    return true;
                }
            }

            powerObjectNameMapping = null;
            return false;
        }

        /// <summary>
        /// Changes only the bottom entry in place and does nothing on an empty path such as Empty;
        /// the other setters follow the same rule.
        /// </summary>
        public void SetBottomLocalIndex(int localIndex)
        {
            if (localIndices.Count != 0)
            {
                localIndices[localIndices.Count - 1] = localIndex;
            }
        }

        public void SetBottomGlobalIndex(int globalIndex)
        {
            if (globalIndices.Count != 0)
            {
                globalIndices[globalIndices.Count - 1] = globalIndex;
            }
        }

        public void SetBottomDifferentiateValue(int differentiateValue)
        {
            if (differentiateValues.Count != 0)
            {
                differentiateValues[differentiateValues.Count - 1] = differentiateValue;
            }
        }

        public void SetBottomChannelValue(int channelValue)
        {
            if (channelValues.Count != 0)
            {
                channelValues[channelValues.Count - 1] = channelValue;
            }
        }

        public void SetBottomRepeatIndex(int repeatIndex)
        {
            if (repeatIndexes.Count != 0)
            {
                repeatIndexes[repeatIndexes.Count - 1] = repeatIndex;
            }
        }

        public void SetBottomPowerObjectsNameMappingsMap(
            IReadOnlyDictionary<string, string> powerObjectsNameMappingsMap)
        {
            if (powerObjectsNameMappingsMaps.Count != 0)
            {
                powerObjectsNameMappingsMaps[powerObjectsNameMappingsMaps.Count - 1] = powerObjectsNameMappingsMap;
            }
        }

        /// <summary>
        /// Length 1 returns the shared Empty instance instead of a new one; only a zero-length path
        /// throws.
        /// </summary>
        public HierarchyPath MoveUp()
        {
            int length = idsPath.Count;
            if (length == 1)
            {
                return Empty;
            }

            if (length == 0)
            {
                throw new InvalidOperationException("HierarchyPath is empty.");
            }

            return new HierarchyPath(this);
        }

        /// <summary>
        /// Returns a new path and leaves this one untouched; the new bottom level holds default
        /// values until the SetBottom* methods are called on it.
        /// </summary>
        public HierarchyPath MoveDown(Layer2Id id, Layer2Id schematicId, string designator)
        {
            return new HierarchyPath(this, id, schematicId, designator);
        }

        public bool IsEmpty()
        {
            return idsPath.Count == 0;
        }

        /// <summary>
        /// Verifies that this path is ending with this object.
        /// </summary>
        /// <returns>True if this path is ending with this object. False otherwise.</returns>
        public bool IsBottomOfPath(
            SheetSymbol sheetSymbol,
            SchematicEntry childSchematicEntry)
        {
            // An empty path counts as the bottom for any sheet symbol.
            if (IsEmpty())
            {
                return true;
            }

            // The bottom id must equal the symbol id, and the bottom designator must match,
            // ignoring case, one of the names ChannelsNames.Create builds from the symbol's
            // designator, the symbol's id and the child entry.
            var multipleNamesData = ChannelsNames.Create(sheetSymbol.GetDesignator(), sheetSymbol.Id, childSchematicEntry);
            var multipleNamesDesignators = multipleNamesData.GetNames();
            var designator = GetBottomDesignator();

            return GetBottomId().Equals(sheetSymbol.Id) &&
                   multipleNamesDesignators.Contains(designator, StringComparer.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            // Example: designators "U1" and "U2" give "U1 > U2"; an empty path gives "---".
            return designatorsPath.Count > 0 ? string.Join(" > ", designatorsPath) : "---";
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as HierarchyPath);
        }

        public bool Equals(HierarchyPath other)
        {
            // Only ids and designators (designators ignoring case) are compared, so paths that
            // differ only in indices, channel values, repeat indexes or name maps are equal.
            return other != null &&
                   idsPath.ListEqual(other.idsPath) &&
                   designatorsPath.ListEqual(other.designatorsPath, StringComparer.OrdinalIgnoreCase);
        }

        private int CalculateHashCode()
        {
            // Each element is folded in as hash * 31 + elementHash, starting from 19, and
            // unchecked lets the product wrap on overflow instead of throwing; designators use the
            // case-insensitive comparer's hash to match Equals.
            const int hashCodeMultiplier = 31;
            int hash = 19;
            unchecked
            {
                foreach (var id in idsPath)
                {
                    hash = (hash * hashCodeMultiplier) + id.GetHashCode();
                }

                foreach (var designator in designatorsPath)
                {
                    hash = (hash * hashCodeMultiplier) + StringComparer.OrdinalIgnoreCase.GetHashCode(designator);
                }
            }
            return hash;
        }

        public override int GetHashCode()
        {
            return hashCodeValue;
        }
    }
}
