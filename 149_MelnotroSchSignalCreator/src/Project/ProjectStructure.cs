using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.SignalCreator.Project
{
    /// <summary>
    /// Represents a normalized project structure. Provides a <see cref="SchematicEntries"/> and
    /// <see cref="NoMainPathSchematicsIds"/> to process during compilation of the current project.
    /// </summary>
    public sealed class ProjectStructure
    {
        /// <summary>
        /// One shared empty result, returned whenever the mode is not hierarchical or the schematic
        /// is unknown.
        /// </summary>
        private static readonly IReadOnlyList<SchematicEntryInfo> EmptyEntryInfos = Array.Empty<SchematicEntryInfo>();

        private readonly Dictionary<Layer2Id, SchematicEntry> schematicEntries;

        public RT_Workspace.TFlattenMode HierarchyMode { get; }

        /// <summary>
        /// Read-only collection of <see cref="SchematicEntry"/> in current main sheet tree.
        /// It contains all schematics that are (recursively) linked with sheet symbols in the main sheet.
        /// Schematics that are only (recursively) linked with sub-sheets are not in this collection.
        /// </summary>
        public IReadOnlyDictionary<Layer2Id, SchematicEntry> SchematicEntries => schematicEntries;

        /// <summary>
        /// Read-only collection of <see cref="SchematicEntry"/> sorted in the same way as loaded
        /// projects.
        /// </summary>
        public IReadOnlyDictionary<Layer2Id, SchematicEntry> SchematicEntriesWithIgnores { get; }

        public Layer2Id TopSchematicId { get; }

        /// <summary>
        /// Contains all schematics that are sub-sheets of schematics.
        /// This collection stores links to those schematics.
        /// </summary>
        public IReadOnlyList<Layer2Id> NoMainPathSchematicsIds { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="schematicEntries">
        /// Read-only collection of <see cref="SchematicEntry"/> in current main sheet tree.
        /// </param>
        public ProjectStructure(
            RT_Workspace.TFlattenMode hierarchyMode,
            Dictionary<Layer2Id, SchematicEntry> schematicEntries,
            IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntriesWithIgnores,
            Layer2Id topSchematicId,
            IReadOnlyList<Layer2Id> noMainPathSchematicsIds)
        {
            // The dictionary is stored without copying, so later changes by the caller show
            // through SchematicEntries.
            this.schematicEntries = schematicEntries;
            HierarchyMode = hierarchyMode;
            SchematicEntriesWithIgnores = schematicEntriesWithIgnores;
            TopSchematicId = topSchematicId;
            NoMainPathSchematicsIds = noMainPathSchematicsIds;
        }

        public SchematicEntry GetSchematicEntry(Layer2Id schematicId)
        {
            SchematicEntries.TryGetValue(schematicId, out var schematicEntry);
            return schematicEntry;
        }

        /// <summary>
        /// Membership in SchematicEntries is what places a schematic in the main path. Ignored
        /// entries and sub-sheet-only schematics are not in it.
        /// </summary>
        public bool IsSchematicInMainPath(Layer2Id schematicId)
        {
            return SchematicEntries.ContainsKey(schematicId);
        }

        /// <summary>
        /// Unless ignoreScope is set, a flatten mode that is not one of the hierarchical scopes
        /// always yields no parents, even for a known schematic.
        /// </summary>
        public IReadOnlyList<SchematicEntryInfo> GetSchematicParentSchematicsInfos(
            Layer2Id schematicId, bool ignoreScope = false)
        {
            if (!ignoreScope && !Core.ProjectUtils.ProjectUtils.IsOneOfHierarchicalScopes(HierarchyMode))
            {
                return EmptyEntryInfos;
            }

            SchematicEntries.TryGetValue(schematicId, out var schematicEntry);
            return schematicEntry?.GetParentSchematicsInfos() ?? EmptyEntryInfos;
        }

        /// <summary>
        /// Follows the same scope rule as the parent lookup. It returns an empty list, never null.
        /// </summary>
        public IReadOnlyList<SchematicEntryInfo> GetSchematicChildSchematicsInfos(
            Layer2Id schematicId, bool ignoreScope = false)
        {
            if (!ignoreScope && !Core.ProjectUtils.ProjectUtils.IsOneOfHierarchicalScopes(HierarchyMode))
            {
                return EmptyEntryInfos;
            }

            SchematicEntries.TryGetValue(schematicId, out var schematicEntry);
            return schematicEntry?.GetChildSchematicsInfos() ?? EmptyEntryInfos;
        }

        /// <summary>
        /// Lazily scans every main-path entry each time it is enumerated, which is linear in the
        /// number of schematics.
        /// </summary>
        public IEnumerable<Layer2Id> GetSchematicIdsOfSheetSymbol(Layer2Id sheetSymbolId)
        {
            return SchematicEntries.Values
                .Where(schEntry => schEntry.IsChildOfGivenSheetSymbol(sheetSymbolId))
                .Select(entry => entry.SchematicId);
        }

        /// <summary>
        /// Verifies if the given schematic id is a child of the given sheet symbol.
        /// </summary>
        /// <param name="sheetSymbolId">Sheet symbol id to check.</param>
        /// <param name="schematicId">Schematic id to check.</param>
        /// <returns>True if the sheets symbol has this schematic as a child.</returns>
        public bool DoesSheetSymbolContainSchematicId(Layer2Id sheetSymbolId, Layer2Id schematicId)
        {
            foreach (var schematicEntry in schematicEntries.Values)
            {
                if (schematicEntry.IsChildOfGivenSheetSymbol(sheetSymbolId) &&
                    schematicId == schematicEntry.SchematicId)
                {
                    return true;
                }
            }

            return false;
        }

        public IReadOnlyDictionary<Layer2Id, SchematicEntry> GetSchematicEntriesWithIgnores()
        {
            return SchematicEntriesWithIgnores;
        }

        /// <summary>
        /// Ids that the collection cannot resolve are skipped silently.
        /// </summary>
        public IEnumerable<SchematicData> GetNoMainPathSchematics(ISchematicsCollection schematics)
        {
            foreach (var schematicId in NoMainPathSchematicsIds)
            {
                if (schematics.TryGet(schematicId, out var schematicData))
                {
                    yield return schematicData;
                }
            }
        }
    }
}
