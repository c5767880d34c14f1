/*
 * Collects directive objects of type T that are attached, through blankets, to the sheet symbols
 * placing a schematic, walking a hierarchy path upward one level at a time. The first overload
 * borrows pooled sets for visited paths and object ids and returns them afterwards. The second
 * lets callers share those sets across calls, so paths and objects already handled are skipped.
 * Each unmasked directive found is appended as an ObjectInfo tagged with the path of the level
 * that contains it.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;

namespace Melnotro.Sch.SignalCreator.Utils;

public static class HierarchyUtils
{
    public static void CollectDirectiveObjectsFromParentSheetSymbols<T>(HierarchyPath hierarchyPath,
        ISchematicsCollection schematics, List<ObjectInfo> outputBuffer)
        where T : DirectiveObject
    {
        var processedHierarchyPaths = SchematicObjectPool.GetHashSet<HierarchyPath>();
        var processedObjectsHIds = SchematicObjectPool.GetHashSet<HierarchyObjId>();
        CollectDirectiveObjectsFromParentSheetSymbols<T>(hierarchyPath, schematics, processedHierarchyPaths, processedObjectsHIds, outputBuffer);
        SchematicObjectPool.Return(processedHierarchyPaths);
        SchematicObjectPool.Return(processedObjectsHIds);
    }

    public static void CollectDirectiveObjectsFromParentSheetSymbols<T>(HierarchyPath hierarchyPath,
        ISchematicsCollection schematics, HashSet<HierarchyPath> processedHierarchyPaths,
        HashSet<HierarchyObjId> processedObjectsHIds, List<ObjectInfo> outputBuffer)
        where T : DirectiveObject
    {
        // The walk stops at the empty path or at a path already in the set, which also cuts it
        // short where another call already covered the rest of the way up.
        while (!hierarchyPath.IsEmpty() && processedHierarchyPaths.Add(hierarchyPath))
        {
            var schematicData = schematics.Get(hierarchyPath.GetBottomSchematicId());
            // The result is used without a null check, so every level of the path must name an
            // existing sheet symbol.
            var sheetSymbol = schematicData.GetObject<SheetSymbol>(hierarchyPath.GetBottomId());
            // The path moves up before ids are built, so the symbol, its blankets and its
            // directives are keyed by the path of the schematic that holds them.
            hierarchyPath = hierarchyPath.MoveUp();
            // An already-seen sheet symbol skips its blankets but the walk still continues upward.
            if (!processedObjectsHIds.Add(new HierarchyObjId(sheetSymbol.Id, hierarchyPath)))
                continue;
            var blanketIds = sheetSymbol.GetBlanketsIds();
            for (var blanketIdIndex = 0; blanketIdIndex < blanketIds.Count; blanketIdIndex++)
            {
                var blanketId = blanketIds[blanketIdIndex];
                if (!processedObjectsHIds.Add(new HierarchyObjId(blanketId, hierarchyPath)))
                    continue;
                var blanket = schematicData.GetObject<Blanket>(blanketId);
                if (blanket is null)
                    continue;

                var directiveIds = blanket.GetDirectiveObjectsIds();
                for (var directiveIndex = 0; directiveIndex < directiveIds.Count; directiveIndex++)
                {
                    var directiveId = directiveIds[directiveIndex];
                    // The id is recorded before the type check. With shared sets, a later call for
                    // a different T will therefore skip an id first seen here.
                    if (!processedObjectsHIds.Add(new HierarchyObjId(directiveId, hierarchyPath)))
                        continue;
                    var directive = schematicData.GetObject<T>(directiveId);
                    // Ids that do not resolve to T, or whose directive is masked, produce no
                    // output.
                    if (directive is null || schematicData.IsMasked(directive))
                        continue;

                    outputBuffer.Add(new ObjectInfo(Layer3Id.Create(), directive.GetDirectiveType(), directive, hierarchyPath));
                }
            }
        }
    }
}
