/*
 * Finds the cross-sheet connectors that carry a traced signal on from a source out-link, and turns
 * each one into a new out-link for the caller. It first asks PortRelativesTrace for matching
 * relatives, using the project-scope collector's cross-sheet lookups. The creator's utils then
 * narrow those relatives to objects paired with their schematic and scope path. Only unmasked
 * connectors for which out-link parameters can be computed are kept. Two pooled lists are borrowed
 * at the start and returned at the end, so results reach the caller only through dstOutLinks.
 */
using System.Collections.Generic;
using Melnotro.Sch.Base.ObjectPooling;
using Melnotro.Sch.Core.Collectors;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.Signals;

namespace Melnotro.Sch.SignalCreator.SignalTrace;

public static class CrossSheetConnectorsTrace
{
    public static void GetOutLinks(BusSignals srcCrossSheetSignals, SignalsCreator signalsCreator, ISchematicFilter filterToGetCrossSheets,
        OutLinkInfo srcOutLink, SchematicData schematicData, List<OutLinkInfo> dstOutLinks)
    {
        var visitedObjectsManager = signalsCreator.GetVisitedObjectsManager();
        // True when the compile hierarchy mode is one of the hierarchical scopes; it is only
        // passed on to CollectObjectsToProcess.
        var checkScope = Melnotro.Sch.Core.ProjectUtils.ProjectUtils.IsOneOfHierarchicalScopes(signalsCreator.HierarchyModeForCompile);
        // The same connection type feeds both relative matching and GetOutLinkParameters, so
        // candidate selection and destination index calculation agree.
        var connectionType = SignalsCreatorUtils.GetConnectionType(srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath);
        var collector = signalsCreator.ProjectScopeObjectsCollector;
        var relatives = SchematicObjectPool.GetList<(Layer2Id OccurrenceId, Layer2Id RelativeId)>();
        PortRelativesTrace.CollectMatchingPortRelatives(connectionType, srcCrossSheetSignals, filterToGetCrossSheets,
            collector.CollectCrossSheetOccurrences, collector.CollectCrossSheetsNamesByBusPrefix, srcOutLink.BusSignalIndex, false, relatives);

        var objectsToProcess = SchematicObjectPool.GetList<(CoreObject, SchematicData, HierarchyPath)>();
        signalsCreator.GetUtils().CollectObjectsToProcess(srcCrossSheetSignals.RawText, Rt_Schematic.TObjectId.eCrossSheetConnector, relatives, schematicData,
            srcOutLink.HierarchyPath, false, checkScope, objectsToProcess);

        // A candidate is skipped silently unless it is a CrossSheetConnector, is not masked in its
        // own schematic, and yields a destination signal index and harness entries path.
        foreach (var (schematicObject, schematic, scopePath) in objectsToProcess)
            if (schematicObject is CrossSheetConnector srcCrossSheetConnector && !schematic.IsMasked(srcCrossSheetConnector) &&
                PortRelativesTrace.GetOutLinkParameters(connectionType, srcCrossSheetSignals, srcCrossSheetConnector,
                    srcCrossSheetConnector.Signals.Value, srcOutLink.BusSignalIndex, srcOutLink.HarnessEntriesPath,
                    out var dstSignalIndex, out var dstHarnessEntriesPath))
            {
                // Each accepted connector gets a fresh Layer3Id and keeps the scope path it was
                // found under.
                var dstOutLink = new OutLinkInfo(Layer3Id.Create(), Rt_Schematic.TObjectId.eCrossSheetConnector, srcCrossSheetConnector,
                    scopePath, dstSignalIndex, dstHarnessEntriesPath);
                // In local mode the out-link is added only when the visited-objects manager's
                // Visit returns true; otherwise every matching connector is added without
                // consulting the manager.
                if (!signalsCreator.IsLocal() || visitedObjectsManager.Visit(dstOutLink))
                    dstOutLinks.Add(dstOutLink);
            }

        // Both pooled lists go back to the pool here and must not be kept or used after this
        // point.
        SchematicObjectPool.Return(relatives);
        SchematicObjectPool.Return(objectsToProcess);
    }

}
