/*
 * Keeps a spatial index of connection points, bundle end junctions and bundle segments on a
 * harness layout drawing, and uses it to connect objects that meet at the same location.
 * RemovePointsFromObjects drops the original versions of deleted or re-connected objects from the
 * index. CreateConnectionsBetweenObjects then connects the new versions and indexes them again,
 * and also settles which connection point each bundle end belongs to, reassigns splice data
 * between connection points, unhides bundle designators and recomputes bundle lengths, all through
 * commands on the CommandsExecutor. PopulateConnectionsToLayer1 finally copies the resulting
 * connections, lengths and designator visibility onto the underlying data objects. The index and
 * the connections array manager are shared with the base class, and both are kept in step by the
 * paired collect and remove methods.
 */
using Melnotro.Edp.Classes.Utils;
using Melnotro.Edp.Interfaces;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Base.DesignUtils;
using Melnotro.Har.Base.Editor;
using Melnotro.Har.Base.Editor.Commands;
using Melnotro.Har.Base.Extensions;
using Melnotro.Har.Base.Utils.DataExchange;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Har.LayoutDrawing.DesignUtils.Interfaces;
using Melnotro.Har.LayoutDrawing.Editor;
using Melnotro.Har.LayoutDrawing.Editor.Commands;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Objects.Harness;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.DesignUtils;
using Melnotro.Sch.Layer2Base.Utils;
using Melnotro.Sch.Objects.Harness;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.LayoutDrawing.DesignUtils;

public class HarnessLayoutDrawingAutoConnector : HarnessDocumentAutoConnector
{
    /// <summary>
    /// Typed view of the base index; CreateSurfaceObjects below returns a
    /// HarnessLayoutDrawingSurfaceObjects, which is what lets this cast succeed.
    /// </summary>
    private HarnessLayoutDrawingSurfaceObjects SurfaceObjects => base.SurfaceObjects as HarnessLayoutDrawingSurfaceObjects;
    /// <summary>
    /// Typed view of the manager handed to the base constructor; `as` yields null if the base ever
    /// holds a manager of another type.
    /// </summary>
    private IHarnessLayoutDrawingConnectionsArrayManager ConnectionsArrayManager => base.ConnectionsArrayManager as IHarnessLayoutDrawingConnectionsArrayManager;

    public HarnessLayoutDrawingAutoConnector(HarnessLayoutDrawing layoutDrawing, IHarnessLayoutDrawingConnectionsArrayManager connectionsArrayManager)
        : base(layoutDrawing, connectionsArrayManager)
    {
    }

    /// <summary>
    /// Factory hook used by the base class to build the index, so that every point and section
    /// added here lands in the layout-drawing specific collection.
    /// </summary>
    protected override SurfaceObjects CreateSurfaceObjects(int documentSizeX, int documentSizeY)
    {
        return new HarnessLayoutDrawingSurfaceObjects(documentSizeX, documentSizeY);
    }

    /// <summary>
    /// Bulk fill of the index, with all manager updates bracketed by InitChangingProcess and
    /// FinishChangingProcess; objects that are neither connection points nor bundles are skipped.
    /// </summary>
    public override void CollectPointsFromObjects(IEnumerable<PlaceableObject> placeableObjects)
    {
        ConnectionsArrayManager.InitChangingProcess();
        foreach (PlaceableObject placeableObject in placeableObjects)
        {
            if (placeableObject is HarnessConnectionPoint connectionPoint)
            {
                CollectPointsFromConnectionPoint(connectionPoint);
            }
            else if (placeableObject is HarnessBundle bundle)
            {
                CollectPointsFromBundle(bundle);
            }
        }
        ConnectionsArrayManager.FinishChangingProcess();
    }

    private void CollectPointsFromConnectionPoint(HarnessConnectionPoint connectionPoint)
    {
        // A connection point is indexed at its location under its own id only, with no junction
        // id.
        SurfaceObjects.AddPoint(connectionPoint.Location, connectionPoint.Id);
    }

    private void CollectPointsFromBundle(HarnessBundle bundle)
    {
        HarnessBundleEndJunction endJunction1 = bundle.EndJunction1;
        HarnessBundleEndJunction endJunction2 = bundle.EndJunction2;
        // Both ends are indexed under the bundle id plus the junction id, so a location lookup can
        // tell which end of which bundle sits there; RemovePointsFromBundle must pass the same
        // arguments to remove them.
        SurfaceObjects.AddPoint(endJunction1.Location, bundle.Id, endJunction1.Id);
        SurfaceObjects.AddPoint(endJunction2.Location, bundle.Id, endJunction2.Id);
        // Every segment becomes a section between its two end points, tagged with the bundle id
        // and the ids of both junctions it joins.
        foreach (HarnessSegment segment in bundle.GetSegments())
        {
            SurfaceObjects.AddSection(segment.GetPoint1(), segment.GetPoint2(), bundle.Id, segment.Junction1.Id, segment.Junction2.Id);
        }
        // The bundle's connections are also recorded in the manager; RemovePointsFromBundle
        // removes them again by the bundle id.
        ConnectionsArrayManager.AddConnectionsFromBundle(bundle);
    }

    /// <summary>
    /// Takes out of the index the original versions of deleted objects and of updated objects that
    /// the predicate selects, since those versions carry the locations that were stored; updated
    /// objects the predicate rejects stay indexed, and created objects are not matched by the
    /// filter.
    /// </summary>
    public override void RemovePointsFromObjects(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject)
    {
        foreach (HarnessConnectionPoint connectionPoint in commandsExecutor.GetChanges<HarnessConnectionPoint>(change => change.IsDeleted || (change.IsUpdated && isAutoConnectObject.Invoke(change.Id))).Select(change => change.OrgObject))
        {
            RemovePointsFromConnectionPoint(connectionPoint);
        }
        // Bundles are handled after connection points, mirroring the order used when connecting.
        foreach (HarnessBundle bundle in commandsExecutor.GetChanges<HarnessBundle>(change => change.IsDeleted || (change.IsUpdated && isAutoConnectObject.Invoke(change.Id))).Select(change => change.OrgObject))
        {
            RemovePointsFromBundle(bundle);
        }
    }

    private void RemovePointsFromConnectionPoint(HarnessConnectionPoint connectionPoint)
    {
        SurfaceObjects.RemovePoint(connectionPoint.Location, connectionPoint.Id);
    }

    /// <summary>
    /// Exact mirror of CollectPointsFromBundle: same locations, bundle id and junction ids, so each
    /// entry added there is matched here.
    /// </summary>
    private void RemovePointsFromBundle(HarnessBundle bundle)
    {
        HarnessBundleEndJunction endJunction1 = bundle.EndJunction1;
        HarnessBundleEndJunction endJunction2 = bundle.EndJunction2;
        SurfaceObjects.RemovePoint(endJunction1.Location, bundle.Id, endJunction1.Id);
        SurfaceObjects.RemovePoint(endJunction2.Location, bundle.Id, endJunction2.Id);
        foreach (HarnessSegment segment in bundle.GetSegments())
        {
            SurfaceObjects.RemoveSection(segment.GetPoint1(), segment.GetPoint2(), bundle.Id, segment.Junction1.Id, segment.Junction2.Id);
        }
        ConnectionsArrayManager.RemoveConnectionsByOwnerObjectId(bundle.Id);
    }

    /// <summary>
    /// Order matters: points and bundles are connected first, because the splice checks read each
    /// bundle end's connected connection point, and lengths come last after all other commands on
    /// the bundles.
    /// </summary>
    public override void CreateConnectionsBetweenObjects(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject)
    {
        ConnectConnectionPoints(commandsExecutor, isAutoConnectObject);
        ConnectBundles(commandsExecutor, isAutoConnectObject);
        ManageAutoAssignmentOfConnectors(commandsExecutor, isAutoConnectObject);
        DefineBundlesDesignatorsDetails(commandsExecutor);
        DefineBundlesLengths(commandsExecutor, isAutoConnectObject);
    }

    private void ConnectConnectionPoints(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject)
    {
        // Only non-deleted points chosen for auto-connect are handled; each is connected to the
        // bundles already indexed at its location and then indexed itself.
        foreach (HarnessConnectionPoint connectionPoint in commandsExecutor.GetChanges<HarnessConnectionPoint>(change => !change.IsDeleted && isAutoConnectObject.Invoke(change.Id)).Select(change => change.NewObject))
        {
            ConnectConnectionPoint(commandsExecutor, connectionPoint);
            CollectPointsFromConnectionPoint(connectionPoint);
        }
    }

    private void ConnectConnectionPoint(CommandsExecutor commandsExecutor, HarnessConnectionPoint connectionPoint)
    {
        // The provider resolves an id to the object version current inside the executor, so
        // objects returned by the index reflect earlier commands of this run.
        Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();
        // Yields every bundle that has something indexed at exactly this location, so one point
        // may be connected to several bundles.
        foreach (HarnessBundle bundle in SurfaceObjects.GetObjects<HarnessBundle>(connectionPoint.Location, dataProvider))
        {
            commandsExecutor.ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetConnectObjectsCommand<HarnessConnectionPoint, HarnessBundle>(connectionPoint.Id, bundle.Id, false));
        }
    }

    private void ConnectBundles(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject)
    {
        // Every non-deleted bundle change is visited, but only auto-connect bundles are connected
        // and re-indexed; choosing the connected point of each end runs for all of them.
        foreach (HarnessBundle bundle in commandsExecutor.GetChanges<HarnessBundle>((ChangeData<PlaceableObject> change) => !change.IsDeleted).Select(change => change.NewObject))
        {
            if (isAutoConnectObject.Invoke(bundle.Id))
            {
                ConnectBundle(commandsExecutor, bundle);
                CollectPointsFromBundle(bundle);
            }
            DefineWhichConnectionPointsAreConnectedToBundle(commandsExecutor, bundle);
        }
    }

    private void ConnectBundle(CommandsExecutor commandsExecutor, HarnessBundle bundle)
    {
        Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

        // Each end junction is connected to every connection point indexed at its location; both
        // ends go through the same steps.
        void ConnectEndJunction(HarnessBundleEndJunction endJunction)
        {
            foreach (HarnessConnectionPoint connectionPoint in SurfaceObjects.GetObjects<HarnessConnectionPoint>(endJunction.Location, dataProvider))
            {
                commandsExecutor.ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetConnectObjectsCommand<HarnessBundle, HarnessConnectionPoint>(bundle.Id, connectionPoint.Id, false));
            }
        }

        ConnectEndJunction(bundle.EndJunction1);
        ConnectEndJunction(bundle.EndJunction2);
    }

    /// <summary>
    /// Settles, per end junction, one connection point out of the candidates still listed in
    /// ConnectedConnectionPointsIdsUnprocessed.
    /// </summary>
    private void DefineWhichConnectionPointsAreConnectedToBundle(CommandsExecutor commandsExecutor, HarnessBundle bundle)
    {
        Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

        void DefineWhichConnectionPointIsConnectedToEndJunction(HarnessBundleEndJunction endJunction)
        {
            // If the end already names a connection point that is still a candidate, that choice
            // is confirmed and the search is skipped; otherwise the stale link is dropped before
            // searching.
            Layer2Id connectedConnectionPointIdToBeSet = endJunction.ConnectedConnectionPointId;
            if (connectedConnectionPointIdToBeSet != Layer2Id.Empty)
            {
                if (endJunction.ConnectedConnectionPointsIdsUnprocessed.Contains(connectedConnectionPointIdToBeSet))
                {
                    commandsExecutor.ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetConnectObjectsCommand<HarnessBundle, HarnessConnectionPoint>(bundle.Id, connectedConnectionPointIdToBeSet, true));
                    return;
                }
                endJunction.DisconnectConnectionPoint();
                connectedConnectionPointIdToBeSet = Layer2Id.Empty;
            }
            // Start at the largest double so the first candidate with any document index is taken.
            double pixelsNumLengthToConnectionPoint = double.MaxValue;
            // The candidate with the smallest index in the document wins; for example indices 5
            // and 2 pick the second one, and on a tie the strict comparison keeps the one seen
            // first. Candidates that don't resolve to a connection point or report no index are
            // skipped.
            foreach (Layer2Id connectedConnectionPointId in endJunction.ConnectedConnectionPointsIdsUnprocessed)
            {
                if (dataProvider.Invoke(connectedConnectionPointId) is HarnessConnectionPoint connectionPoint && connectionPoint.TryGetIndexInDocument(out var indexInDocument) && indexInDocument < pixelsNumLengthToConnectionPoint)
                {
                    connectedConnectionPointIdToBeSet = connectedConnectionPointId;
                    pixelsNumLengthToConnectionPoint = indexInDocument;
                }
            }
            // When no candidate qualifies the end is left unconnected.
            if (connectedConnectionPointIdToBeSet != Layer2Id.Empty)
            {
                commandsExecutor.ExecuteCommand(HarnessLayoutDrawingCommandsFactory.Instance.GetConnectObjectsCommand<HarnessBundle, HarnessConnectionPoint>(bundle.Id, connectedConnectionPointIdToBeSet, true));
            }
        }

        DefineWhichConnectionPointIsConnectedToEndJunction(bundle.EndJunction1);
        DefineWhichConnectionPointIsConnectedToEndJunction(bundle.EndJunction2);
    }

    /// <summary>
    /// Reconciles which connection points carry splice data as connectors, in three passes that
    /// each rely on the previous one having run.
    /// </summary>
    private void ManageAutoAssignmentOfConnectors(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject)
    {
        // Points are sorted by designator in alphanumeric order, then by id, so the first valid
        // point in this fixed order receives an unassigned splice.
        List<HarnessConnectionPoint> connectionPoints = GetPlaceableObjects<HarnessConnectionPoint>(commandsExecutor).OrderBy((HarnessConnectionPoint connectionPoint) => connectionPoint.Designator, AlphaNumericComparatorFast.Instance).ThenBy((HarnessConnectionPoint connectionPoint) => connectionPoint.Id).ToList();
        if (connectionPoints.Count != 0)
        {
            // ToDictionary throws if two splice data objects share an id.
            Dictionary<Layer2Id, HarnessSpliceData> splicesDataMap = GetCoreNonCanvasObjects<HarnessSpliceData>(commandsExecutor).ToDictionary((HarnessSpliceData spliceData) => spliceData.Id);
            // Splices that an edit newly placed on one point are first taken off every other point
            // that still holds them.
            if (TryGetNewlyAssignedSpliceDataIdToConnectionPointId(commandsExecutor, isAutoConnectObject, splicesDataMap, out var newlyAssignedSpliceDataIdToConnectionPointId))
            {
                ExcludeAssignedSplicesDataFromExcessiveConnectionPoints(commandsExecutor, connectionPoints, newlyAssignedSpliceDataIdToConnectionPointId);
            }
            // Then auto-assigned connectors that are no longer splice data or whose point no
            // longer fits are excluded, and only after that are leftover splices handed out.
            ExcludeAssignedSplicesDataFromNoLongerValidConnectionPoints(commandsExecutor, connectionPoints, splicesDataMap);
            if (splicesDataMap.Count != 0)
            {
                AssignUnassignedSplicesDataToValidConnectionPoints(commandsExecutor, connectionPoints, splicesDataMap);
            }
        }
    }

    /// <summary>
    /// Collects, for updated auto-connect points, the connector ids present in the new version but
    /// not in the original one that are splice data ids; returns false with a null map when there
    /// are none.
    /// </summary>
    private bool TryGetNewlyAssignedSpliceDataIdToConnectionPointId(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject, IReadOnlyDictionary<Layer2Id, HarnessSpliceData> splicesDataMap, out IReadOnlyDictionary<Layer2Id, Layer2Id> newlyAssignedSpliceDataIdToConnectionPointId)
    {
        Dictionary<Layer2Id, Layer2Id> newlyAssignedSpliceDataIdToConnectionPointIdTemp = null;

        // The map is allocated only on first use, and when two points both gained the same splice
        // the first one seen keeps it.
        void AddMapping(Layer2Id newlyAssignedSpliceDataId, Layer2Id connectionPointId)
        {
            if (newlyAssignedSpliceDataIdToConnectionPointIdTemp == null)
            {
                newlyAssignedSpliceDataIdToConnectionPointIdTemp = [];
            }
            if (!newlyAssignedSpliceDataIdToConnectionPointIdTemp.ContainsKey(newlyAssignedSpliceDataId))
            {
                newlyAssignedSpliceDataIdToConnectionPointIdTemp.Add(newlyAssignedSpliceDataId, connectionPointId);
            }
        }

        foreach (ChangeData<HarnessConnectionPoint> connectionPointChange in commandsExecutor.GetChanges<HarnessConnectionPoint>((ChangeData<PlaceableObject> change) => change.IsUpdated && isAutoConnectObject.Invoke(change.Id)))
        {
            // Except is a set difference, so a connector present in both versions is not reported
            // and duplicates count once.
            foreach (Layer2Id differentAssignedSpliceDataId in connectionPointChange.NewObject.ConnectedConnectors.Select((HarnessConnectionPointConnector connector) => connector.Id).Except(connectionPointChange.OrgObject.ConnectedConnectors.Select((HarnessConnectionPointConnector connector) => connector.Id)))
            {
                if (splicesDataMap.ContainsKey(differentAssignedSpliceDataId))
                {
                    AddMapping(differentAssignedSpliceDataId, connectionPointChange.Id);
                }
            }
        }
        newlyAssignedSpliceDataIdToConnectionPointId = newlyAssignedSpliceDataIdToConnectionPointIdTemp;
        return newlyAssignedSpliceDataIdToConnectionPointId != null;
    }

    /// <summary>
    /// Any point other than the one that newly received a splice loses that splice; for example, if
    /// S was added to P2 while P1 still lists S, S is excluded from P1.
    /// </summary>
    private void ExcludeAssignedSplicesDataFromExcessiveConnectionPoints(CommandsExecutor commandsExecutor, List<HarnessConnectionPoint> connectionPoints, IReadOnlyDictionary<Layer2Id, Layer2Id> newlyAssignedSpliceDataIdToConnectionPointId)
    {
        Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

        List<HarnessConnectionPoint> connectionPointsToBeReplaced = null;
        MultiMapFast<Layer2Id, Layer2Id> connectionPointIdToConnectorsToBeExcludedIds = null;

        void AddItem(HarnessConnectionPoint connectionPoint, Layer2Id connectorToBeExcludedId)
        {
            if (connectionPointsToBeReplaced == null)
            {
                connectionPointsToBeReplaced = [];
                connectionPointIdToConnectorsToBeExcludedIds = new MultiMapFast<Layer2Id, Layer2Id>();
            }
            // A point holding several such connectors is listed once but gets one exclusion per
            // connector.
            if (!connectionPointsToBeReplaced.Contains(connectionPoint))
            {
                connectionPointsToBeReplaced.Add(connectionPoint);
            }
            connectionPointIdToConnectorsToBeExcludedIds.Add(connectionPoint.Id, connectorToBeExcludedId);
        }

        foreach (HarnessConnectionPoint connectionPoint in connectionPoints)
        {
            foreach (Layer2Id connectorId in connectionPoint.ConnectedConnectors.Select((HarnessConnectionPointConnector connector) => connector.Id))
            {
                if (newlyAssignedSpliceDataIdToConnectionPointId.TryGetValue(connectorId, out var connectionPointIdOfNewlyAssignedSpliceDataId) && connectionPointIdOfNewlyAssignedSpliceDataId != connectionPoint.Id)
                {
                    AddItem(connectionPoint, connectorId);
                }
            }
        }
        if (connectionPointIdToConnectorsToBeExcludedIds != null)
        {
            foreach (Layer2Id connectionPointId in connectionPointIdToConnectorsToBeExcludedIds.Keys)
            {
                // All exclusions run before any list entry is refreshed, since the loop above read
                // connectors from the pre-command versions.
                connectionPointIdToConnectorsToBeExcludedIds[connectionPointId].ForEach(delegate (Layer2Id connectorToBeExcludedId)
                {
                    commandsExecutor.ExecuteCommand(new ExcludeHarnessConnectionPointConnectorCommand(connectionPointId, connectorToBeExcludedId));
                });
            }
            connectionPointsToBeReplaced?.ForEach(delegate (HarnessConnectionPoint connectionPointToBeReplaced)
            {
                // Each excluding command yields a new version of the point, so the list entry is
                // swapped for the current one to keep later passes accurate.
                ReplaceConnectionPointUsingDataProvider(connectionPoints, connectionPointToBeReplaced, dataProvider);
            });
        }
    }

    /// <summary>
    /// Repeats full scans until one finds nothing to exclude, excluding at most one auto-assigned
    /// connector per scan; manually assigned connectors are never touched.
    /// </summary>
    private void ExcludeAssignedSplicesDataFromNoLongerValidConnectionPoints(CommandsExecutor commandsExecutor, List<HarnessConnectionPoint> connectionPoints, IReadOnlyDictionary<Layer2Id, HarnessSpliceData> splicesDataMap)
    {
        Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();

        bool excludingHappened;
        do
        {
            excludingHappened = false;
            HarnessConnectionPoint connectionPointReplaced = null;
            foreach (HarnessConnectionPoint connectionPoint in connectionPoints)
            {
                foreach (HarnessConnectionPointConnector connector in connectionPoint.ConnectedConnectors)
                {
                    if (!connector.IsAutoAssigned)
                    {
                        continue;
                    }
                    Layer2Id connectorId = connector.Id;
                    // A connector is dropped when its id is not splice data, or when the point no
                    // longer passes IsConnectionPointValidForSpliceData for that splice.
                    if (!splicesDataMap.TryGetValue(connector.Id, out var assignedSpliceData) || !IsConnectionPointValidForSpliceData(commandsExecutor, connectionPoint, assignedSpliceData))
                    {
                        commandsExecutor.ExecuteCommand(new ExcludeHarnessConnectionPointConnectorCommand(connectionPoint.Id, connectorId));
                        excludingHappened = true;
                        connectionPointReplaced = connectionPoint;
                        // The scan stops right after one exclusion because the point it iterates
                        // is now stale; the refresh below and the next scan start from the current
                        // version.
                        break;
                    }
                }
                if (excludingHappened)
                {
                    break;
                }
            }
            if (excludingHappened)
            {
                ReplaceConnectionPointUsingDataProvider(connectionPoints, connectionPointReplaced, dataProvider);
            }
        }
        while (excludingHappened);
    }

    /// <summary>
    /// Repeatedly gives the first unassigned splice, in designator then id order, to the first
    /// point in the list that is valid for it, one assignment per scan.
    /// </summary>
    private void AssignUnassignedSplicesDataToValidConnectionPoints(CommandsExecutor commandsExecutor, List<HarnessConnectionPoint> connectionPoints, IReadOnlyDictionary<Layer2Id, HarnessSpliceData> splicesDataMap)
    {
        Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();
        List<HarnessSpliceData> unassignedSplicesData = GetUnassignedSplicesData(connectionPoints, splicesDataMap)
            .OrderBy((HarnessSpliceData unassignedSpliceData) => unassignedSpliceData.Designator, AlphaNumericComparatorFast.Instance)
            .ThenBy((HarnessSpliceData unassignedSpliceData) => unassignedSpliceData.Id)
            .ToList();
        // Nothing to do when every splice is already held by some point.
        if (unassignedSplicesData.Count == 0)
        {
            return;
        }
        bool assigningHappened;
        do
        {
            assigningHappened = false;
            HarnessSpliceData assignedSpliceData = null;
            HarnessConnectionPoint connectionPointReplaced = null;
            // Each scan restarts after an assignment because validity reads the connectors of
            // neighbouring points, which the assignment may have changed.
            foreach (HarnessSpliceData unassignedSpliceData2 in unassignedSplicesData)
            {
                foreach (HarnessConnectionPoint connectionPoint in connectionPoints)
                {
                    if (IsConnectionPointValidForSpliceData(commandsExecutor, connectionPoint, unassignedSpliceData2))
                    {
                        commandsExecutor.ExecuteCommand(new AssignHarnessConnectionPointConnectorCommand(connectionPoint.Id, unassignedSpliceData2.Id));
                        assigningHappened = true;
                        assignedSpliceData = unassignedSpliceData2;
                        connectionPointReplaced = connectionPoint;
                        break;
                    }
                }
                if (assigningHappened)
                {
                    break;
                }
            }
            // The assigned splice leaves the pending list and the point is refreshed; splices that
            // fit no point stay unassigned, and the loop ends when a scan assigns nothing.
            if (assigningHappened)
            {
                unassignedSplicesData.Remove(assignedSpliceData);
                ReplaceConnectionPointUsingDataProvider(connectionPoints, connectionPointReplaced, dataProvider);
            }
        }
        while (assigningHappened);
    }

    /// <summary>
    /// Starts from every splice id and strikes out those any point lists as a connector; the result
    /// is a deferred query over that list, evaluated by the caller.
    /// </summary>
    private IEnumerable<HarnessSpliceData> GetUnassignedSplicesData(IEnumerable<HarnessConnectionPoint> connectionPoints, IReadOnlyDictionary<Layer2Id, HarnessSpliceData> splicesDataMap)
    {
        List<Layer2Id> splicesDataIds = splicesDataMap.Keys.ToList();
        foreach (HarnessConnectionPoint connectionPoint in connectionPoints)
        {
            connectionPoint.ConnectedConnectors.ForEach(delegate (HarnessConnectionPointConnector connector)
            {
                splicesDataIds.Remove(connector.Id);
            });
        }
        return from spliceDataId in splicesDataIds
               select splicesDataMap[spliceDataId];
    }

    /// <summary>
    /// A point fits a splice only if every wire of the splice is reached from a neighbouring point,
    /// meaning a point at the other end of a bundle attached to this one. For splice wires {W1,
    /// W2}, a neighbour with a component pin on W1 and another with no-connect data on W2 empties
    /// the list and yields true; with W1 alone, W2 remains and the result is false.
    /// </summary>
    private bool IsConnectionPointValidForSpliceData(CommandsExecutor commandsExecutor, HarnessConnectionPoint connectionPoint, HarnessSpliceData givenSpliceData)
    {
        List<Layer2Id> wiresIds = null;

        // The splice's wire list is copied only once a wire of the splice is met; until then other
        // wires are ignored, and afterwards removing a foreign wire has no effect.
        void RemoveWireId(Layer2Id wireId)
        {
            if (wiresIds == null && givenSpliceData.ConnectedWiresIds.Contains(wireId))
            {
                wiresIds = givenSpliceData.ConnectedWiresIds.ToList();
            }
            wiresIds?.Remove(wireId);
        }

        Func<Layer2Id, CoreCanvasObject> dataProvider = commandsExecutor.GetAutoConnectorDataProvider();
        Func<Layer2Id, CoreNonCanvasObject> nonCanvasDataProvider = commandsExecutor.GetAutoConnectorNonCanvasDataProvider();

        void RemoveWireIdsConnectedToConnectionPoint(HarnessConnectionPoint neighboringConnectionPoint)
        {
            // Connectors that resolve to a layout component contribute the wires of their
            // connected pins; any other connector is looked up as non-canvas data, and only splice
            // or no-connect data contribute wires.
            foreach (HarnessConnectionPointConnector connector in neighboringConnectionPoint.ConnectedConnectors)
            {
                if (dataProvider.Invoke(connector.Id) is HarnessLayoutComponent)
                {
                    foreach (Layer2Id connectedPinId in connector.ConnectedPinsIds)
                    {
                        if (dataProvider.Invoke(connectedPinId) is HarnessLayoutPin pin)
                        {
                            pin.ConnectedWiresIds.ForEach(delegate (Layer2Id wireId)
                            {
                                RemoveWireId(wireId);
                            });
                        }
                    }
                }
                else
                {
                    switch (nonCanvasDataProvider.Invoke(connector.Id))
                    {
                        case HarnessSpliceData spliceData:
                            spliceData.ConnectedWiresIds.ForEach(delegate (Layer2Id wireId)
                            {
                                RemoveWireId(wireId);
                            });
                            break;
                        case HarnessNoConnectData noConnectData:
                            noConnectData.ConnectedWiresIds.ForEach(delegate (Layer2Id wireId)
                            {
                                RemoveWireId(wireId);
                            });
                            break;
                    }
                }
            }
        }

        foreach (Layer2Id connectedBundleId in connectionPoint.ConnectedBundlesIds)
        {
            // Only bundles are followed, and each bundle end that names this point itself or no
            // point at all is skipped.
            switch (dataProvider.Invoke(connectedBundleId))
            {
                case HarnessBundle connectedBundle:
                    Layer2Id endJunction1ConnectionPointId = connectedBundle.EndJunction1.ConnectedConnectionPointId;
                    if (endJunction1ConnectionPointId != Layer2Id.Empty && endJunction1ConnectionPointId != connectionPoint.Id && dataProvider.Invoke(endJunction1ConnectionPointId) is HarnessConnectionPoint neighboringConnectionPoint1)
                    {
                        RemoveWireIdsConnectedToConnectionPoint(neighboringConnectionPoint1);
                    }

                    Layer2Id endJunction2ConnectionPointId = connectedBundle.EndJunction2.ConnectedConnectionPointId;
                    if (endJunction2ConnectionPointId != Layer2Id.Empty && endJunction2ConnectionPointId != connectionPoint.Id && dataProvider.Invoke(endJunction2ConnectionPointId) is HarnessConnectionPoint neighboringConnectionPoint2)
                    {
                        RemoveWireIdsConnectedToConnectionPoint(neighboringConnectionPoint2);
                    }

                    break;
            }
        }
        // A splice with no wires, or whose wires never appear at a neighbour, leaves the copy
        // null, so it is never valid.
        return wiresIds != null && wiresIds.Count == 0;
    }

    /// <summary>
    /// Swaps a list entry for the executor's current version in place, keeping the sorted order;
    /// does nothing if the entry is absent or the id no longer resolves to a connection point.
    /// </summary>
    private void ReplaceConnectionPointUsingDataProvider(List<HarnessConnectionPoint> connectionPoints, HarnessConnectionPoint connectionPointToBeReplaced, Func<Layer2Id, CoreCanvasObject> dataProvider)
    {
        int index = connectionPoints.IndexOf(connectionPointToBeReplaced);
        if (index != -1 && dataProvider.Invoke(connectionPointToBeReplaced.Id) is HarnessConnectionPoint replacingConnectionPoint)
        {
            connectionPoints.RemoveAt(index);
            connectionPoints.Insert(index, replacingConnectionPoint);
        }
    }

    private void DefineBundlesDesignatorsDetails(CommandsExecutor commandsExecutor)
    {
        foreach (HarnessBundle bundle in commandsExecutor.GetChanges<HarnessBundle>((ChangeData<PlaceableObject> change) => !change.IsDeleted).Select(change => change.NewObject))
        {
            DefineBundleDesignatorDetails(commandsExecutor, bundle);
        }
    }

    private void DefineBundleDesignatorDetails(CommandsExecutor commandsExecutor, HarnessBundle bundle)
    {
        // The flag is a one-shot request: the designator is unhidden by command and the flag is
        // cleared on this instance.
        if (bundle.ShouldSetDesignatorVisible)
        {
            commandsExecutor.ExecuteCommand(new SetHarnessBundleDesignatorIsHiddenCommand(bundle.Id, designatorIsHidden: false));
            bundle.ShouldSetDesignatorVisible = false;
        }
    }

    private void DefineBundlesLengths(CommandsExecutor commandsExecutor, Func<Layer2Id, bool> isAutoConnectObject)
    {
        foreach (HarnessBundle bundle in commandsExecutor.GetChanges<HarnessBundle>(change => !change.IsDeleted && isAutoConnectObject.Invoke(change.Id)).Select(change => change.NewObject))
        {
            DefineBundleLength(commandsExecutor, bundle);
        }
    }

    private void DefineBundleLength(CommandsExecutor commandsExecutor, HarnessBundle bundle)
    {
        // The drawn length is always updated from the segments, while the length itself follows it
        // only when it is neither set manually nor locked.
        int drawnLengthInDesignUnits = bundle.GatherLengthFromSegments();
        commandsExecutor.ExecuteCommand(new SetHarnessBundleDrawnLengthCommand(bundle.Id, drawnLengthInDesignUnits));
        if (!bundle.IsLengthSetManually && !bundle.LengthLocked)
        {
            commandsExecutor.ExecuteCommand(new SetHarnessBundleLengthCommand(bundle.Id, drawnLengthInDesignUnits));
        }
    }

    /// <summary>
    /// Connection points are written before bundles; both methods visit every non-deleted change,
    /// not only auto-connect ones.
    /// </summary>
    public override void PopulateConnectionsToLayer1(CommandsExecutor commandsExecutor)
    {
        PopulateConnectionsFromConnectionPoint(commandsExecutor);
        PopulateConnectionsFromBundles(commandsExecutor);
    }

    public void PopulateConnectionsFromConnectionPoint(CommandsExecutor commandsExecutor)
    {
        foreach (ChangeData<HarnessConnectionPoint> connectionPointChange in commandsExecutor.GetChanges<HarnessConnectionPoint>((ChangeData<PlaceableObject> change) => !change.IsDeleted))
        {
            PopulateConnectionsFromConnectionPoint(connectionPointChange.OrgObject, connectionPointChange.NewObject);
        }
    }

    private void PopulateConnectionsFromConnectionPoint(HarnessConnectionPoint orgConnectionPoint, HarnessConnectionPoint newConnectionPoint)
    {
        IReadOnlyList<Layer2Id> connectedBundlesIds = newConnectionPoint.ConnectedBundlesIds;
        // The original version is null for newly created points, and
        // IsConnectedObjectsIdsPopulationNeeded decides from both lists whether the data object
        // must be rewritten.
        if (IsConnectedObjectsIdsPopulationNeeded(orgConnectionPoint?.ConnectedBundlesIds, connectedBundlesIds))
        {
            // Converted ids are stored on the data object and its owner is redrawn.
            ISchDataHarnessLayoutConnectionPoint dataObject = newConnectionPoint.DataObject;
            dataObject.ConnectedBundlesUniqueIds = Layer2Utils.ConvertToConnectedObjectsUniqueIds(connectedBundlesIds);
            (dataObject.GetOwner() as ISchHarnessLayoutConnectionPoint)?.GraphicallyInvalidate();
        }
    }

    private void PopulateConnectionsFromBundles(CommandsExecutor commandsExecutor)
    {
        foreach (ChangeData<HarnessBundle> bundleChange in commandsExecutor.GetChanges<HarnessBundle>((ChangeData<PlaceableObject> change) => !change.IsDeleted))
        {
            PopulateConnectionsFromBundle(bundleChange.OrgObject, bundleChange.NewObject);
        }
    }

    /// <summary>
    /// Each property is written to the data object only when it differs from the original version
    /// or when there is no original; the owner is redrawn once at the end if anything was written.
    /// </summary>
    private void PopulateConnectionsFromBundle(HarnessBundle orgBundle, HarnessBundle newBundle)
    {
        ISchDataHarnessBundle dataObject = newBundle.DataObject;
        bool populationHappened = false;
        bool orgBundleVersionExists = orgBundle != null;
        bool isDesignatorHidden = newBundle.DesignatorIsHidden;
        if (!orgBundleVersionExists || isDesignatorHidden != orgBundle.DesignatorIsHidden)
        {
            // The data object's own visibility request is cleared together with writing the hidden
            // state.
            dataObject.GetDesignator().SetIsHidden(isDesignatorHidden);
            dataObject.ShouldSetDesignatorVisible = false;
            populationHappened = true;
        }

        // Length comparisons use the drawing's length unit, falling back to thou when the
        // container is not a layout drawing.
        THarnessLengthUnit unit = (dataObject.GetOwnerContainer() as ISchDataHarnessLayoutDrawing)?.LengthUnit ?? THarnessLengthUnit.Thou;
        // The manual flag is derived rather than copied: length and drawn length differing by more
        // than the tolerance count as manual. For example, Length 1200 and DrawnLength 1000 give
        // manual with 1200 written; equal values write the drawn length.
        bool isLengthSetManually = !Melnotro.Edp.Classes.Utils.HarnessUnitConverter.CompareLengthValues(newBundle.Length, newBundle.DrawnLength, unit, 0.001f);
        long bundleLength = isLengthSetManually ? newBundle.Length : newBundle.DrawnLength;
        if (!orgBundleVersionExists || bundleLength != orgBundle.Length)
        {
            dataObject.Length = bundleLength;
            populationHappened = true;
        }
        long bundleDrawnLength = newBundle.DrawnLength;
        if (!orgBundleVersionExists || bundleDrawnLength != orgBundle.DrawnLength)
        {
            dataObject.DrawnLength = bundleDrawnLength;
            populationHappened = true;
        }
        if (!orgBundleVersionExists || isLengthSetManually != orgBundle.IsLengthSetManually)
        {
            dataObject.IsLengthSetManually = isLengthSetManually;
            populationHappened = true;
        }
        // Each end's connected point is converted to the data object's unique-id form only when
        // that end changed.
        Layer2Id endVertex1ConnectedPointId = newBundle.EndJunction1.ConnectedConnectionPointId;
        if (!orgBundleVersionExists || endVertex1ConnectedPointId != orgBundle.EndJunction1.ConnectedConnectionPointId)
        {
            dataObject.EndVertex1ConnectedConnectionPointUniqueId = Layer2Utils.ConvertToConnectedObjectUniqueId(endVertex1ConnectedPointId);
            populationHappened = true;
        }
        Layer2Id endVertex2ConnectedPointId = newBundle.EndJunction2.ConnectedConnectionPointId;
        if (!orgBundleVersionExists || endVertex2ConnectedPointId != orgBundle.EndJunction2.ConnectedConnectionPointId)
        {
            dataObject.EndVertex2ConnectedConnectionPointUniqueId = Layer2Utils.ConvertToConnectedObjectUniqueId(endVertex2ConnectedPointId);
            populationHappened = true;
        }
        if (populationHappened)
        {
            (dataObject.GetOwner() as ISchHarnessBundle)?.GraphicallyInvalidate();
        }
    }
}
