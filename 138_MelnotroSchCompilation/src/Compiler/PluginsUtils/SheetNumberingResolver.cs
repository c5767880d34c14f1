/*
 * Assigns consecutive sheet numbers, starting at 1, to schematics by project document position and
 * hierarchy. The static CollectSheetNumbers builds the resolver and fills the numbering at once.
 * The top schematic and the off-main-path schematics come first, sorted by position, and then the
 * top schematic's children are numbered depth-first with each sibling group sorted by position. A
 * set shared across the walk means each schematic is considered only once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Layer2Base.Design;

namespace Melnotro.Sch.Compilation.Compiler.PluginsUtils
{
    public class SheetNumberingResolver : ISheetNumberingResolver
    {
        private readonly ProjectDocumentsOrder projectDocumentsOrder;
        private readonly IReadOnlyDictionary<Layer2Id, string> schematicIdToFilePath;
        private readonly IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntries;
        private readonly Layer2Id topSchematicId;
        private readonly IReadOnlyList<Layer2Id> noMainPathSchematicsIds;
        /// <summary>
        /// Filled once during construction; GetSheetNumbering returns this dictionary itself.
        /// </summary>
        private readonly Dictionary<Layer2Id, int> sheetNumbers = new Dictionary<Layer2Id, int>();
        private readonly Func<Layer2Id, bool> isSchematicCapableToSheetNumberingAction;

        private SheetNumberingResolver(ProjectDocumentsOrder projectDocumentsOrder, IReadOnlyDictionary<Layer2Id, string> schematicIdToFilePath,
            IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntries, Layer2Id topSchematicId, IReadOnlyList<Layer2Id> noMainPathSchematicsIds,
            Func<Layer2Id, bool> isSchematicCapableToSheetNumberingAction)
        {
            this.projectDocumentsOrder = projectDocumentsOrder;
            this.schematicIdToFilePath = schematicIdToFilePath;
            this.schematicEntries = schematicEntries;
            this.topSchematicId = topSchematicId;
            this.noMainPathSchematicsIds = noMainPathSchematicsIds;
            this.isSchematicCapableToSheetNumberingAction = isSchematicCapableToSheetNumberingAction;
        }

        public static SheetNumberingResolver CollectSheetNumbers(ProjectDocumentsOrder projectDocumentsOrder, IReadOnlyDictionary<Layer2Id, string> schematicIdToFilePath,
            IReadOnlyDictionary<Layer2Id, SchematicEntry> schematicEntries, Layer2Id topSchematicId, IReadOnlyList<Layer2Id> noMainPathSchematicsIds,
            Func<Layer2Id, bool> isSchematicCapableToSheetNumberingAction)
        {
            var sheetNumberingResolver = new SheetNumberingResolver(projectDocumentsOrder, schematicIdToFilePath, schematicEntries, topSchematicId, noMainPathSchematicsIds,
                isSchematicCapableToSheetNumberingAction);
            sheetNumberingResolver.CollectSheetNumbers();
            return sheetNumberingResolver;
        }

        public Dictionary<Layer2Id, int> GetSheetNumbering()
        {
            return this.sheetNumbers;
        }

        public int GetTotalSheetsNumber()
        {
            // Counts every schematic with a file path, not only numbered ones, so it can exceed
            // the highest assigned number.
            return this.schematicIdToFilePath.Count;
        }

        private void CollectSheetNumbers()
        {
            // Passed by ref through the recursion, so numbering continues across subtrees.
            int nextSheetDocumentNumber = 1;

            var updatedSchematicsIds = new HashSet<Layer2Id>();

            //Top schematic and no main path should be the first ones
            foreach (var schematicWithPosition in GetSchematicsWithPositions(new[] { topSchematicId }.Concat(noMainPathSchematicsIds), updatedSchematicsIds).OrderBy(schWithPosition => schWithPosition.Position))
            {
                this.AddSheetNumber(schematicWithPosition, ref nextSheetDocumentNumber);
                // Only the top schematic descends into its children; off-main-path schematics are
                // numbered, but their children are not visited here.
                if (schematicWithPosition.SchematicId == this.topSchematicId && this.schematicEntries.TryGetValue(this.topSchematicId, out var topSchematicEntry))
                {
                    this.CollectSheetNumbers(topSchematicEntry, ref nextSheetDocumentNumber, updatedSchematicsIds);
                }
            }
        }

        private void CollectSheetNumbers(SchematicEntry schematicEntry, ref int nextSheetDocumentNumber, HashSet<Layer2Id> updatedSchematicsIds)
        {
            var schematicChildInfos = schematicEntry.GetChildSchematicsInfos();
            if (schematicChildInfos.Count == 0)
            {
                return;
            }

            // OrderBy buffers every sibling before yielding the first, so all siblings are marked
            // before any subtree is walked, and a sibling that also appears deeper is numbered at
            // this level only. Example: children A at position 5, B at 2 and C with none give B,
            // then B's subtree, then A; C gets no number.
            foreach (var schematicWithPosition in GetSchematicsWithPositions(schematicChildInfos.Select(schInfo => schInfo.ChildSchematicId), updatedSchematicsIds).OrderBy(schWithPosition => schWithPosition.Position))
            {
                this.AddSheetNumber(schematicWithPosition, ref nextSheetDocumentNumber);
                if (this.schematicEntries.TryGetValue(schematicWithPosition.SchematicId, out var childSchematicEntry))
                {
                    // Recursion happens even when the schematic itself got no number, so children
                    // of an unpositioned schematic can still be numbered.
                    this.CollectSheetNumbers(childSchematicEntry, ref nextSheetDocumentNumber, updatedSchematicsIds);
                }
            }
        }

        private IEnumerable<(Layer2Id SchematicId, int Position)> GetSchematicsWithPositions(IEnumerable<Layer2Id> schematicsIds, HashSet<Layer2Id> updatedSchematicsIds)
        {
            foreach (var schematicId in schematicsIds)
            {
                // Add returns false for an id already seen, which skips duplicates and stops
                // endless recursion on cycles.
                if (updatedSchematicsIds.Add(schematicId))
                {
                    if (this.schematicIdToFilePath.TryGetValue(schematicId, out var childSchematicFilePath) &&
                        this.projectDocumentsOrder.TryGetPositionByFilePath(childSchematicFilePath, out int position))
                    {
                        yield return (schematicId, position);
                    }
                    else
                    {
                        // int.MaxValue marks a missing file path or position; it sorts last, and
                        // AddSheetNumber skips it.
                        yield return (schematicId, int.MaxValue);
                    }
                }
            }
        }

        private void AddSheetNumber((Layer2Id SchematicId, int Position) schematicWithPosition, ref int nextSheetDocumentNumber)
        {
            // Skipped schematics use up no number, so the assigned numbers have no gaps.
            if (schematicWithPosition.Position != int.MaxValue && this.isSchematicCapableToSheetNumberingAction(schematicWithPosition.SchematicId))
            {
                this.sheetNumbers.Add(schematicWithPosition.SchematicId, nextSheetDocumentNumber++);
            }
        }
    }
}
