/*
 * Works out which wires and cables run through each harness bundle of a layout drawing. Collect
 * runs a fixed pipeline. It makes one empty content object per bundle. A depth-first search lists
 * every path of bundles between connection points. Each sub-line then gets candidate paths from
 * the connection points its end junctions reach. Neighbors are found through splices, and
 * associates through shields and twists. A breadth-first pass picks one path per sub-line,
 * preferring paths that agree with sub-lines already routed. Finally, loose sub-wires are folded
 * into their cables and every bundle's lists are sorted. The intermediate maps are passed between
 * the private methods as arguments. Collect writes its results into the HarnessBundleContent
 * objects and into the sub-line objects given to the constructor (their BundlesRoute,
 * SwapEndJunctions and BundlesIds).
 */
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Har.Base.Design;
using Melnotro.Har.LayoutDrawing.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Utils;
using SCHInterfaces;

namespace Melnotro.Har.Core.UDM.ExtraObjects.Collectors;

public sealed class HarnessBundlesContentCollector
{
    /// <summary>
    /// Shared empty result, returned when a wire has no shield or twist associates, so callers
    /// always get a non-null list.
    /// </summary>
    private static readonly IReadOnlyList<HarnessBundleSubLineContent> EmptySubLinesContent = new List<HarnessBundleSubLineContent>();
    /// <summary>
    /// Shared empty list, used when an end junction reaches no neighbor through a splice.
    /// </summary>
    private static readonly IReadOnlyList<HarnessBundleSubLineContentNeighbor> EmptyNeighbors =
        new List<HarnessBundleSubLineContentNeighbor>();

    /// <summary>
    /// Source of every bundle, connection point, splice, shield, twist and no-connect object looked
    /// up by id.
    /// </summary>
    private HarnessLayoutDrawing LayoutDrawing { get; }
    /// <summary>
    /// Every wire and cable sub-line to be routed. Each pass walks this list in its own order.
    /// </summary>
    private IReadOnlyList<HarnessBundleSubLineContent> SubLinesContent { get; }
    /// <summary>
    /// Lookup by wire data id. When the value is a cable sub-line, the wire is treated as part of
    /// that cable, both for finding neighbors and for reusing the cable's route.
    /// </summary>
    private IReadOnlyDictionary<Layer2Id, HarnessBundleSubLineContent> WireDataIdToSubLineContent { get; }
    /// <summary>
    /// Extra shield ids per shield id. They are added to a wire's directly connected shields before
    /// its associates are gathered.
    /// </summary>
    private IReadOnlyDictionary<Layer2Id, IReadOnlyList<Layer2Id>> RelatedShieldsIds { get; }
    /// <summary>
    /// Extra twist ids per twist id, used the same way as the related shields.
    /// </summary>
    private IReadOnlyDictionary<Layer2Id, IReadOnlyList<Layer2Id>> RelatedTwistsIds { get; }
    /// <summary>
    /// Searched across all designators by TryGetConnectedShield to tell whether a wire end sits on
    /// a shield.
    /// </summary>
    private IReadOnlyMultiMap<string, HarnessShieldData> DesignatorToShieldData { get; }

    /// <summary>
    /// Only stores the given references. All work happens in Collect.
    /// </summary>
    public HarnessBundlesContentCollector(HarnessLayoutDrawing layoutDrawing,
                                          IReadOnlyList<HarnessBundleSubLineContent> subLinesContent,
                                          IReadOnlyDictionary<Layer2Id, HarnessBundleSubLineContent> wireDataIdToSubLineContent,
                                          IReadOnlyDictionary<Layer2Id, IReadOnlyList<Layer2Id>> relatedShieldsIds,
                                          IReadOnlyDictionary<Layer2Id, IReadOnlyList<Layer2Id>> relatedTwistsIds,
                                          IReadOnlyMultiMap<string, HarnessShieldData> designatorToShieldData)
    {
        LayoutDrawing = layoutDrawing;
        SubLinesContent = subLinesContent;
        WireDataIdToSubLineContent = wireDataIdToSubLineContent;
        RelatedShieldsIds = relatedShieldsIds;
        RelatedTwistsIds = relatedTwistsIds;
        DesignatorToShieldData = designatorToShieldData;
    }

    /// <summary>
    /// The order matters: candidate routes, neighborhoods and associations must all exist before
    /// any route is chosen. Sorting comes last because both routing and merging add to or replace
    /// entries in the bundle lists.
    /// </summary>
    public IReadOnlyDictionary<Layer2Id, HarnessBundleContent> Collect()
    {
        // Keyed by bundle id. Route bundles that are missing from this dictionary are skipped when
        // content is added.
        IReadOnlyDictionary<Layer2Id, HarnessBundleContent> bundlesContent = CollectEmptyBundlesContent();
        // The first map turns a pin or connector id into the connection points it reaches. The
        // second holds every bundle path found between an ordered pair of connection points.
        CollectBundlesRoutesBetweenConnectionPoints(out MultiMapFast<Layer2Id, Layer2Id> connectorIdToConnectionPointsIds,
                                                    out MultiMapFast<(Layer2Id srcConnectionPointId, Layer2Id dstConnectionPointId), HarnessBundlesRoute> connectionPointsIdsToBundlesRoutes);
        // Keyed by sub-line id. A sub-line absent from this map has no possible route and is never
        // assigned to a bundle.
        MultiMapFast<Layer2Id, HarnessBundlesRoute> subLinesContentPossibleBundlesRoutes =
            CollectSubLinesContentPossibleBundlesRoutes(connectorIdToConnectionPointsIds, connectionPointsIdsToBundlesRoutes);
        // Both dictionaries get one entry per sub-line. Sub-lines other than plain wires get the
        // empty association.
        CollectSubLinesContentNeighborhoodsAndAssociations(out Dictionary<Layer2Id, HarnessBundleSubLineContentNeighborhood> subLinesContentNeighborhoods,
                                                           out Dictionary<Layer2Id, HarnessBundleSubLineContentAssociation> subLinesContentAssociations);
        // Fills both the chosen (main) list and the assignable list of each bundle, then merges
        // sub-wires into cables.
        FillBundlesContentWithSubLinesContent(bundlesContent, subLinesContentPossibleBundlesRoutes, subLinesContentNeighborhoods, subLinesContentAssociations);
        // Sorted only once, after merging, because ReplaceSubLineContent may change list contents.
        SortBundlesContentSubLinesContent(bundlesContent);
        return bundlesContent;
    }

    /// <summary>
    /// True only when the sub-line is a wire and some cable already in the bundle's chosen list (or
    /// assignable list, when the flag is set) has a sub-wire whose WireData.Id equals the
    /// sub-line's Id. Any other kind of content always gets false, so a cable is never held back by
    /// this check.
    /// </summary>
    private static bool IsWireSubLineContentAlreadyInBundlesContent(HarnessBundleSubLineContent subLineContent, IHarnessBundleContent bundleContent,
                                                                    bool checkAssignableContent)
    {
        if (subLineContent is not HarnessBundleSubWireContent)
        {
            return false;
        }

        // Which list to scan is decided once, and its count is read once, before the loop starts.
        for (int i = 0, subLinesContentCount = checkAssignableContent ? bundleContent.GetAssignableSubLinesContentCount() : bundleContent.GetSubLinesContentCount(); i < subLinesContentCount; i++)
        {
            HarnessBundleSubCableContent subCableContent =
                (checkAssignableContent ? bundleContent.GetAssignableSubLineContent(i) : bundleContent.GetSubLineContent(i)) as HarnessBundleSubCableContent;
            if (subCableContent != null)
            {
                // Only cables are inspected. A loose wire already in the list does not count as a
                // match here.
                if (subCableContent.SubWiresContent.Any(subWireContent => subWireContent.WireData.Id == subLineContent.Id))
                {
                    return true;
                }
            }
        }

        return false;
    }

    /// <summary>
    /// One content object per HarnessBundle in the drawing. Dictionary.Add throws if two bundles
    /// share an id.
    /// </summary>
    private IReadOnlyDictionary<Layer2Id, HarnessBundleContent> CollectEmptyBundlesContent()
    {
        Dictionary<Layer2Id, HarnessBundleContent> bundlesContent = new Dictionary<Layer2Id, HarnessBundleContent>();
        foreach (HarnessBundle bundle in LayoutDrawing.GetPlaceableObjectsByType<HarnessBundle>())
        {
            bundlesContent.Add(bundle.Id, new HarnessBundleContent(bundle));
        }

        return bundlesContent;
    }

    /// <summary>
    /// For each connection point, records which ids reach it. If the connector object is a
    /// HarnessLayoutComponent, each of its connected pins is mapped. Otherwise the connector id
    /// itself is mapped. This lets a wire's end-junction object id, whether pin or connector, be
    /// looked up directly. Then a search starts from that connection point to record every path
    /// leaving it.
    /// </summary>
    private void CollectBundlesRoutesBetweenConnectionPoints(out MultiMapFast<Layer2Id, Layer2Id> connectorIdToConnectionPointsIds,
                                                             out MultiMapFast<(Layer2Id srcConnectionPointId, Layer2Id dstConnectionPointId), HarnessBundlesRoute> connectionPointsIdsToBundlesRoutes)
    {
        connectorIdToConnectionPointsIds = new MultiMapFast<Layer2Id, Layer2Id>();
        connectionPointsIdsToBundlesRoutes = new MultiMapFast<(Layer2Id srcConnectionPointId, Layer2Id dstConnectionPointId), HarnessBundlesRoute>();
        foreach (HarnessConnectionPoint connectionPoint in LayoutDrawing.GetPlaceableObjectsByType<HarnessConnectionPoint>())
        {
            foreach (HarnessConnectionPointConnector harnessConnectionPointConnector in connectionPoint.ConnectedConnectors)
            {
                // For components, the pins, not the component, are what wire end junctions point
                // to.
                if (LayoutDrawing.GetPlaceableObject(harnessConnectionPointConnector.Id) is HarnessLayoutComponent)
                {
                    foreach (Layer2Id connectorPinId in harnessConnectionPointConnector.ConnectedPinsIds)
                    {
                        connectorIdToConnectionPointsIds.Add(connectorPinId, connectionPoint.Id);
                    }
                }
                else
                {
                    connectorIdToConnectionPointsIds.Add(harnessConnectionPointConnector.Id, connectionPoint.Id);
                }
            }

            // Each start point gets its own visited list and an empty starting route. Routes are
            // therefore keyed by this point as the source.
            CollectBundlesRoutesStartingInConnectionPoint(connectionPoint, connectionPoint.Id,
                                                          new List<Layer2Id>(),
                                                          HarnessBundlesRoute.Empty,
                                                          connectionPointsIdsToBundlesRoutes);
        }
    }

    /// <summary>
    /// Depth-first search over connection points linked by bundles. For each bundle at the current
    /// point, it follows either end that leads to another, not-yet-visited connection point. It
    /// extends the route and records it under (start point, that point), then recurses. Example:
    /// with bundle b1 between A and B and b2 between B and C, the search from A records (A,B)=[b1]
    /// and (A,C)=[b1,b2]. It also records the single-bundle pairs (A,A)=[b1], (B,B)=[b1],
    /// (B,B)=[b2] and (C,C)=[b2].
    /// </summary>
    private void CollectBundlesRoutesStartingInConnectionPoint(HarnessConnectionPoint connectionPoint, Layer2Id srcConnectionPointId,
                                                               List<Layer2Id> visitedConnectionPointsIds,
                                                               HarnessBundlesRoute orgBundlesRoute,
                                                               MultiMapFast<(Layer2Id srcConnectionPointId, Layer2Id dstConnectionPointId), HarnessBundlesRoute> connectionPointsIdsToBundlesRoutes)
    {
        // The visited list holds only the current path, so cycles are cut but other branches may
        // still pass through this point.
        visitedConnectionPointsIds.Add(connectionPoint.Id);
        foreach (Layer2Id bundleId in connectionPoint.ConnectedBundlesIds)
        {
            if (LayoutDrawing.GetPlaceableObject(bundleId) is HarnessBundle bundle)
            {
                // End Junction #1
                Layer2Id endJunction1ConnectedConnectionPointId = bundle.EndJunction1.ConnectedConnectionPointId;
                // The end must be connected, must not be the point we stand on (that is where the
                // bundle starts), must not already be on the path, and must resolve to a
                // connection point.
                if (endJunction1ConnectedConnectionPointId != Layer2Id.Empty
                    && endJunction1ConnectedConnectionPointId != connectionPoint.Id
                    && !visitedConnectionPointsIds.Contains(endJunction1ConnectedConnectionPointId)
                    && LayoutDrawing.GetPlaceableObject(endJunction1ConnectedConnectionPointId) is HarnessConnectionPoint endJunction1ConnectionPoint)
                {
                    // The source stays the search's start point, so a route found several hops
                    // deep is still keyed from where the search began.
                    HarnessBundlesRoute extendedBundlesRoute = orgBundlesRoute.ExtendWith(bundle, srcConnectionPointId, endJunction1ConnectionPoint.Id);
                    connectionPointsIdsToBundlesRoutes.Add((srcConnectionPointId, endJunction1ConnectionPoint.Id), extendedBundlesRoute);
                    CollectBundlesRoutesStartingInConnectionPoint(endJunction1ConnectionPoint, srcConnectionPointId, visitedConnectionPointsIds, extendedBundlesRoute, connectionPointsIdsToBundlesRoutes);
                }

                // End Junction #2
                Layer2Id endJunction2ConnectedConnectionPointId = bundle.EndJunction2.ConnectedConnectionPointId;
                // Same test for the bundle's other end. A bundle's end junctions may be stored
                // either way round, so both ends are checked.
                if (endJunction2ConnectedConnectionPointId != Layer2Id.Empty
                    && endJunction2ConnectedConnectionPointId != connectionPoint.Id
                    && !visitedConnectionPointsIds.Contains(endJunction2ConnectedConnectionPointId)
                    && LayoutDrawing.GetPlaceableObject(endJunction2ConnectedConnectionPointId) is HarnessConnectionPoint endJunction2ConnectionPoint)
                {
                    // Same extension for the second end junction. The resulting path is recorded
                    // and searched onward exactly as for the first end.
                    HarnessBundlesRoute extendedBundlesRoute = orgBundlesRoute.ExtendWith(bundle, srcConnectionPointId, endJunction2ConnectionPoint.Id);
                    connectionPointsIdsToBundlesRoutes.Add((srcConnectionPointId, endJunction2ConnectionPoint.Id), extendedBundlesRoute);
                    CollectBundlesRoutesStartingInConnectionPoint(endJunction2ConnectionPoint, srcConnectionPointId, visitedConnectionPointsIds, extendedBundlesRoute, connectionPointsIdsToBundlesRoutes);
                }

                // Same Src and Dst connection points
                connectionPointsIdsToBundlesRoutes.Add((connectionPoint.Id, connectionPoint.Id),
                                                       HarnessBundlesRoute.Empty.ExtendWith(bundle, connectionPoint.Id, connectionPoint.Id));
            }
        }

        // Backtracking step. Without it, a point visited on one branch would block every later
        // branch through it, and most multi-hop routes would be lost.
        visitedConnectionPointsIds.Remove(connectionPoint.Id);
    }

    /// <summary>
    /// For each sub-line, takes every pairing of a connection point reached by end 1 with one
    /// reached by end 2, and looks up the routes recorded from the first to the second. A route is
    /// kept if it includes every bundle the sub-line must go through and passes no other candidate
    /// connection point of either end. Wires whose ends cannot be resolved are gathered for the
    /// shield pass at the end.
    /// </summary>
    private MultiMapFast<Layer2Id, HarnessBundlesRoute> CollectSubLinesContentPossibleBundlesRoutes(MultiMapFast<Layer2Id, Layer2Id> connectorIdToConnectionPointsIds,
                                                                                                    MultiMapFast<(Layer2Id srcConnectionPointId, Layer2Id dstConnectionPointId), HarnessBundlesRoute> connectionPointsIdsToBundlesRoutes)
    {
        MultiMapFast<Layer2Id, HarnessBundlesRoute> subLinesContentPossibleBundlesRoutes = new MultiMapFast<Layer2Id, HarnessBundlesRoute>();
        // Wires inside a cable that requires certain bundles inherit that requirement if they have
        // none of their own.
        Dictionary<Layer2Id, IReadOnlyList<Layer2Id>> subWireContentBundlesToGoThroughIds = CollectSubWireContentBundleToGoThroughIds();

        List<HarnessBundleSubWireContent> subWiresContent = new List<HarnessBundleSubWireContent>();
        foreach (HarnessBundleSubLineContent subLineContent in SubLinesContent)
        {
            if (TryGetEndJunctionsConnectionPointsIdsLists(subLineContent, connectorIdToConnectionPointsIds,
                                                           out IReadOnlyList<Layer2Id> endJunction1ConnectionPointsIdsList,
                                                           out IReadOnlyList<Layer2Id> endJunction2ConnectionPointsIdsList))
            {
                foreach (Layer2Id endJunction1ConnectionPointId in endJunction1ConnectionPointsIdsList)
                {
                    foreach (Layer2Id endJunction2ConnectionPointId in endJunction2ConnectionPointsIdsList)
                    {
                        if (connectionPointsIdsToBundlesRoutes.TryGetValue((endJunction1ConnectionPointId, endJunction2ConnectionPointId), out IEnumerable<HarnessBundlesRoute> bundlesRoutes))
                        {
                            foreach (HarnessBundlesRoute bundlesRoute in bundlesRoutes)
                            {
                                IEnumerable<Layer2Id> bundlesToGoThroughIds = subLineContent.BundlesToGoThroughIds;
                                // Only a sub-line with no own requirement takes the inherited
                                // list. An explicit requirement on the sub-line always wins.
                                if (!bundlesToGoThroughIds.Any() && subWireContentBundlesToGoThroughIds.ContainsKey(subLineContent.Id))
                                {
                                    // The indexer is safe here because the key was just checked
                                    // with ContainsKey.
                                    bundlesToGoThroughIds = subWireContentBundlesToGoThroughIds[subLineContent.Id];
                                }

                                // Check if possible routes contain BundlesToGoThroughIds
                                if (bundlesRoute.ContainsAll(bundlesToGoThroughIds))
                                {
                                    // Check if there are no Possible Bundles Routes that connect is also temporarily in "Bundles To Go Through" conditions
                                    if (!bundlesRoute.ContainsAnyConnectionPoint(endJunction1ConnectionPointsIdsList.Except(endJunction1ConnectionPointId))
                                        && !bundlesRoute.ContainsAnyConnectionPoint(endJunction2ConnectionPointsIdsList.Except(endJunction2ConnectionPointId)))
                                    {
                                        // Example: end 1 reaches {A, D} and end 2 reaches {C}.
                                        // While A is the end-1 choice, a route A→D→C is dropped
                                        // because it touches D, which is end 1's other option. The
                                        // same route can be kept later when D itself is the end-1
                                        // choice, through its own (D,C) entry.
                                        subLinesContentPossibleBundlesRoutes.Add(subLineContent.Id, bundlesRoute);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Only wires go to the shield pass. An unresolved cable, or content of any other
                // kind, ends up with no possible routes.
                if (subLineContent is HarnessBundleSubWireContent subWireContent)
                {
                    subWiresContent.Add(subWireContent);
                }
            }
        }

        // Must run after the loop, because it borrows the routes already found for the wires
        // attached to a shield.
        ProcessRemainingSubWiresContent(subWiresContent, subLinesContentPossibleBundlesRoutes, connectorIdToConnectionPointsIds);

        return subLinesContentPossibleBundlesRoutes;
    }

    /// <summary>
    /// Handles wires with exactly one end on a shield. The other end must reach at least one
    /// connection point. The route candidates then come from the wires the shield connects. When
    /// both ends are on shields, neither branch runs and the wire gets no routes.
    /// </summary>
    private void ProcessRemainingSubWiresContent(List<HarnessBundleSubWireContent> subWiresContent,
                                                 MultiMapFast<Layer2Id, HarnessBundlesRoute> subLinesContentPossibleBundlesRoutes,
                                                 MultiMapFast<Layer2Id, Layer2Id> connectorIdToConnectionPointsIds)
    {
        foreach (HarnessBundleSubWireContent subWireContent in subWiresContent)
        {
            HarnessWireData wireData = subWireContent.WireData;
            // Each call scans every shield of every designator, so this lookup costs time
            // proportional to the number of shields.
            bool isEndJunction1ConnectedShield = TryGetConnectedShield(wireData.EndJunction1ConnectedObjectId, out HarnessShieldData endJunction1ConnectedShieldData);
            bool isEndJunction2ConnectedShield = TryGetConnectedShield(wireData.EndJunction2ConnectedObjectId, out HarnessShieldData endJunction2ConnectedShieldData);
            if (isEndJunction1ConnectedShield || isEndJunction2ConnectedShield)
            {
                if (!isEndJunction2ConnectedShield)
                {
                    // The non-shield end must be at a known pin or connector. Otherwise the wire
                    // is skipped.
                    if (!connectorIdToConnectionPointsIds.TryGetValue(wireData.EndJunction2ConnectedObjectId, out IEnumerable<Layer2Id> endJunction2ConnectedPinsConnectionPointsIds))
                    {
                        continue;
                    }

                    // End 1 is on the shield here, so the shield's wires give the candidates and
                    // end 2's connection points filter them.
                    AddShieldPinWirePossibleBundlesRoutes(subWireContent, endJunction1ConnectedShieldData, endJunction2ConnectedPinsConnectionPointsIds, subLinesContentPossibleBundlesRoutes);
                }
                else if (!isEndJunction1ConnectedShield)
                {
                    if (!connectorIdToConnectionPointsIds.TryGetValue(wireData.EndJunction1ConnectedObjectId, out IEnumerable<Layer2Id> endJunction1ConnectedPinsConnectionPointsIds))
                    {
                        continue;
                    }

                    // Mirror case: end 2 is on the shield, and end 1's connection points filter
                    // the candidates.
                    AddShieldPinWirePossibleBundlesRoutes(subWireContent, endJunction2ConnectedShieldData, endJunction1ConnectedPinsConnectionPointsIds, subLinesContentPossibleBundlesRoutes);
                }
            }
        }
    }

    /// <summary>
    /// Candidates are the routes shared by every wire on the shield, narrowed one wire at a time.
    /// The intersection uses the route type's equality. The result is then filtered to routes
    /// touching any connection point of the wire's non-shield end.
    /// </summary>
    private void AddShieldPinWirePossibleBundlesRoutes(HarnessBundleSubWireContent subWireContent, HarnessShieldData shieldData,
                                                       IEnumerable<Layer2Id> endJunctionConnectionPointsIds,
                                                       MultiMapFast<Layer2Id, HarnessBundlesRoute> subLinesContentPossibleBundlesRoutes)
    {
        // Go to connected wires
        // Check their possible routes for congruence
        IList<HarnessBundlesRoute> intersectedRoutes = null;
        // If the wire being processed is itself listed on the shield, it has no routes yet, so the
        // loop stops when it reaches it.
        foreach (Layer2Id shieldConnectedWireId in shieldData.ConnectedWiresIds)
        {
            if (!subLinesContentPossibleBundlesRoutes.TryGetValue(shieldConnectedWireId, out IEnumerable<HarnessBundlesRoute> shieldConnectedWirePossibleRoutes))
            {
                // Stops the loop here. If this happens on the first wire, intersectedRoutes stays
                // null and nothing is added. Otherwise the intersection built from the earlier
                // wires is kept.
                break; // If wire not found - lines does not intersect.
            }

            if (intersectedRoutes != null)
            {
                // Intersect keeps distinct routes in the order of the running list.
                intersectedRoutes = intersectedRoutes.Intersect(shieldConnectedWirePossibleRoutes).ToList();
            }
            else
            {
                intersectedRoutes = shieldConnectedWirePossibleRoutes.ToList();
            }

            // Once nothing is left in common, later wires cannot add anything back.
            if (intersectedRoutes.Count == 0)
            {
                break;
            }
        }

        // Null means the first shield wire had no routes, or the shield lists no wires at all.
        if (intersectedRoutes == null)
        {
            return;
        }

        foreach (HarnessBundlesRoute possibleRoute in intersectedRoutes)
        {
            // The route must reach the wire's own non-shield end. Example: shield wires share
            // routes [A→B] and [A→C], and the pin end reaches {C}, so only [A→C] is kept.
            if (possibleRoute.ContainsAnyConnectionPoint(endJunctionConnectionPointsIds))
            {
                subLinesContentPossibleBundlesRoutes.Add(subWireContent.Id, possibleRoute);
            }
        }
    }

    /// <summary>
    /// Maps the id of each sub-wire inside a cable that has required bundles to that cable's list.
    /// Dictionary.Add throws if one wire id appears under two such cables.
    /// </summary>
    private Dictionary<Layer2Id, IReadOnlyList<Layer2Id>> CollectSubWireContentBundleToGoThroughIds()
    {
        Dictionary<Layer2Id, IReadOnlyList<Layer2Id>> subWireContentBundleToGoThroughIds = new Dictionary<Layer2Id, IReadOnlyList<Layer2Id>>();
        foreach (HarnessBundleSubLineContent subLineContent in SubLinesContent)
        {
            if (subLineContent.BundlesToGoThroughIds.Any())
            {
                if (subLineContent is HarnessBundleSubCableContent subCableContent)
                {
                    // One copy per cable, shared by all of its sub-wires.
                    List<Layer2Id> bundleIds = subLineContent.BundlesToGoThroughIds.ToList();
                    subCableContent.SubWiresContent.ForEach(x => subWireContentBundleToGoThroughIds.Add(x.WireData.Id, bundleIds));
                }
            }
        }

        return subWireContentBundleToGoThroughIds;
    }

    /// <summary>
    /// Resolves the candidate connection points for both ends of a sub-line. A wire needs both of
    /// its end objects in the map, and the lists are copied. A cable is handled by the overload
    /// below. Any other content returns false with empty lists.
    /// </summary>
    private bool TryGetEndJunctionsConnectionPointsIdsLists(HarnessBundleSubLineContent subLineContent,
                                                            MultiMapFast<Layer2Id, Layer2Id> connectorIdToConnectionPointsIds,
                                                            out IReadOnlyList<Layer2Id> endJunction1ConnectionPointsIdsList,
                                                            out IReadOnlyList<Layer2Id> endJunction2ConnectionPointsIdsList)
    {
        // Wire
        if (subLineContent is HarnessBundleSubWireContent subWireContent)
        {
            HarnessWireData wireData = subWireContent.WireData;
            if (connectorIdToConnectionPointsIds.TryGetValue(wireData.EndJunction1ConnectedObjectId, out IEnumerable<Layer2Id> endJunction1ConnectionPointsIds)
                && connectorIdToConnectionPointsIds.TryGetValue(wireData.EndJunction2ConnectedObjectId, out IEnumerable<Layer2Id> endJunction2ConnectionPointsIds))
            {
                endJunction1ConnectionPointsIdsList = endJunction1ConnectionPointsIds.ToList();
                endJunction2ConnectionPointsIdsList = endJunction2ConnectionPointsIds.ToList();
                return true;
            }

            endJunction1ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
            endJunction2ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
            return false;
        }

        // Cable
        if (subLineContent is HarnessBundleSubCableContent subCableContent)
        {
            // The static type HarnessBundleSubCableContent selects the cable overload, not this
            // method again.
            return TryGetEndJunctionsConnectionPointsIdsLists(subCableContent, connectorIdToConnectionPointsIds,
                                                              out endJunction1ConnectionPointsIdsList, out endJunction2ConnectionPointsIdsList);
        }

        // Others
        endJunction1ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
        // Both out values must be set before returning false.
        endJunction2ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
        return false;
    }

    /// <summary>
    /// Narrows one pair of connection-point sets across all sub-wires of a cable. The first
    /// sub-wire seeds the sets. Each later one is intersected end by end, and if that gives
    /// nothing, crosswise, which marks that sub-wire as reversed. Example: wire1 gives {A},{B}.
    /// Wire2 gives {B},{A}, and straight intersection yields ∅ and ∅. Crosswise yields {A} and {B},
    /// so the sets stay and wire2.SwapEndJunctions becomes true. Any sub-wire that cannot be
    /// matched empties both sets, and the result is false.
    /// </summary>
    private bool TryGetEndJunctionsConnectionPointsIdsLists(HarnessBundleSubCableContent subCableContent,
                                                            MultiMapFast<Layer2Id, Layer2Id> connectorIdToConnectionPointsIds,
                                                            out IReadOnlyList<Layer2Id> endJunction1ConnectionPointsIdsList,
                                                            out IReadOnlyList<Layer2Id> endJunction2ConnectionPointsIdsList)
    {
        // Starting empty also marks "no sub-wire processed yet" for the check further down.
        endJunction1ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
        endJunction2ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;

        // Every connection point of the drawing. A no-connect end with nothing yet to narrow
        // against is treated as able to reach any of them.
        List<Layer2Id> connectionPointsIds = LayoutDrawing.GetPlaceableObjectsByType<HarnessConnectionPoint>()
                                                          .Select(connectionPoint => connectionPoint.Id)
                                                          .ToList();

        foreach (HarnessCableSubWireContent subWireContent in subCableContent.SubWiresContent)
        {
            // Obtain connected connection points for every SubWire EJ
            HarnessWireData wireData = subWireContent.WireData;
            // When the lookup fails, the out variable is left at its default and is only used
            // after one of the branches below replaces it.
            bool hasEndJunction1ConnectedConnectionPoints =
                connectorIdToConnectionPointsIds.TryGetValue(
                    wireData.EndJunction1ConnectedObjectId,
                    out var connectedConnectionPointIds);

            bool hasEndJunction2ConnectedConnectionPoints =
                connectorIdToConnectionPointsIds.TryGetValue(
                    wireData.EndJunction2ConnectedObjectId,
                    out var connectedConnectionPointIds1);

            bool isEndJunction1NoConnect =
                LayoutDrawing.GetCoreNonCanvasObject(wireData.EndJunction1ConnectedObjectId) is HarnessNoConnectData;
            // An end lacking a connection point is treated as a wildcard only if its object is a
            // no-connect marker.
            bool isEndJunction2NoConnect =
                LayoutDrawing.GetCoreNonCanvasObject(wireData.EndJunction2ConnectedObjectId) is HarnessNoConnectData;


            // For EJ that not connected to a CP - check: Is that a NoConnect data-object?
            // If NoConnect data-object - fill as Any connection point (by cloning whole CPs list). 
            if (!hasEndJunction1ConnectedConnectionPoints && isEndJunction1NoConnect)
            {
                // The running set is usable only when an earlier sub-wire has already narrowed it:
                // not empty (first wire) and not the full list (still unconstrained).
                if (endJunction1ConnectionPointsIdsList.Count != 0 &&
                    endJunction1ConnectionPointsIdsList.Count != connectionPointsIds.Count)
                {
                    // A no-connect end 1 takes the set found so far for end 1 across the cable.
                    connectedConnectionPointIds = endJunction1ConnectionPointsIdsList.ToList();

                    // Check against nominal route - also if routes are nominally against "NoConnect" reverse end junctions
                    if (hasEndJunction2ConnectedConnectionPoints &&
                        connectedConnectionPointIds.Intersect(connectedConnectionPointIds1).Any())
                    {
                        // If that set overlaps the points the real end 2 reaches, the wire is
                        // taken to run the other way, and end 1 takes end 2's running set instead.
                        // The flag tested here reflects only a real connection on end 2, because
                        // end 2's no-connect handling comes after.
                        connectedConnectionPointIds = endJunction2ConnectionPointsIdsList.ToList();
                    }
                }
                else
                {
                    // First sub-wire, or nothing narrowed yet, so any connection point is allowed.
                    connectedConnectionPointIds = connectionPointsIds.ToList();
                }

                // Marked as resolved so the failure check below lets the no-connect end through.
                hasEndJunction1ConnectedConnectionPoints = true;
            }

            if (!hasEndJunction2ConnectedConnectionPoints && isEndJunction2NoConnect)
            {
                if (endJunction2ConnectionPointsIdsList.Count != 0 &&
                    endJunction2ConnectionPointsIdsList.Count != connectionPointsIds.Count)
                {
                    // Mirror of end 1. A no-connect end 2 starts from the running end-2 set.
                    connectedConnectionPointIds1 = endJunction2ConnectionPointsIdsList.ToList();

                    // Check against nominal route
                    // also if routes are nominally against "NoConnect" reverse end junctions
                    if (hasEndJunction1ConnectedConnectionPoints &&
                        connectedConnectionPointIds1.Intersect(connectedConnectionPointIds).Any())
                    {
                        // Unlike the end-1 case, the flag tested here also counts a no-connect end
                        // 1 resolved just above, so an end-1 wildcard set can trigger the swap.
                        connectedConnectionPointIds1 = endJunction1ConnectionPointsIdsList.ToList();
                    }
                }
                else
                {
                    // First sub-wire, or still unconstrained, so any connection point is allowed.
                    connectedConnectionPointIds1 = connectionPointsIds.ToList();
                }

                hasEndJunction2ConnectedConnectionPoints = true;
            }

            // Have to check both EJ connected CPs
            if (!hasEndJunction1ConnectedConnectionPoints || !hasEndJunction2ConnectedConnectionPoints)
            {
                // One sub-wire that cannot be placed fails the whole cable, and the loop stops.
                endJunction1ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
                endJunction2ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
                break;
            }

            // Both sets empty means this is the first sub-wire that got here, so it seeds them.
            if (endJunction1ConnectionPointsIdsList.Count == 0 && endJunction2ConnectionPointsIdsList.Count == 0)
            {
                endJunction1ConnectionPointsIdsList = connectedConnectionPointIds.ToList();
                endJunction2ConnectionPointsIdsList = connectedConnectionPointIds1.ToList();
            }
            else
            {
                // Copies, so the intersections below do not depend on the lookup results.
                List<Layer2Id> connectorEndJunction1ConnectedConnectionPoints =
                    connectedConnectionPointIds.ToList();
                List<Layer2Id> connectorEndJunction2ConnectedConnectionPoints =
                    connectedConnectionPointIds1.ToList();

                // Keeps only the points common to the running set and this sub-wire, end 1 with
                // end 1 and end 2 with end 2.
                List<Layer2Id> endJunction1UnionList =
                    endJunction1ConnectionPointsIdsList.Intersect(connectorEndJunction1ConnectedConnectionPoints)
                                                       .ToList();
                List<Layer2Id> endJunction2UnionList =
                    endJunction2ConnectionPointsIdsList.Intersect(connectorEndJunction2ConnectedConnectionPoints)
                                                       .ToList();

                // Both ends must still have a point in common for the straight orientation to be
                // accepted.
                if (endJunction1UnionList.Count != 0 && endJunction2UnionList.Count != 0)
                {
                    endJunction1ConnectionPointsIdsList = endJunction1UnionList;
                    endJunction2ConnectionPointsIdsList = endJunction2UnionList;
                }
                else
                {
                    // Crosswise attempt: this sub-wire's end 2 is matched to the cable's end 1,
                    // and the reverse.
                    endJunction1UnionList =
                        endJunction1ConnectionPointsIdsList.Intersect(connectorEndJunction2ConnectedConnectionPoints)
                                                           .ToList();
                    endJunction2UnionList =
                        endJunction2ConnectionPointsIdsList.Intersect(connectorEndJunction1ConnectedConnectionPoints)
                                                           .ToList();

                    if (endJunction1UnionList.Count != 0 && endJunction2UnionList.Count != 0)
                    {
                        endJunction1ConnectionPointsIdsList = endJunction1UnionList;
                        endJunction2ConnectionPointsIdsList = endJunction2UnionList;

                        // Set on the sub-wire object itself, so the reversal is recorded outside
                        // this collector.
                        subWireContent.SwapEndJunctions = true;
                    }
                    else
                    {
                        // Neither orientation fits, so the cable has no consistent end points.
                        endJunction1ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
                        endJunction2ConnectionPointsIdsList = Layer2Utils.EmptyIdsList;
                        break;
                    }
                }
            }
        }

        // Non-empty sets on both ends mean every sub-wire fitted.
        return endJunction1ConnectionPointsIdsList.Count != 0 && endJunction2ConnectionPointsIdsList.Count != 0;
    }

    /// <summary>
    /// Linear search over every shield under every designator. The first shield whose Id matches
    /// the end's object id wins.
    /// </summary>
    private bool TryGetConnectedShield(Layer2Id endJunctionConnectedObjectId, out HarnessShieldData shieldData)
    {
        foreach (IReadOnlyList<HarnessShieldData> designatorShieldsData in DesignatorToShieldData.Values)
        {
            foreach (HarnessShieldData designatorShieldData in designatorShieldsData)
            {
                if (designatorShieldData.Id == endJunctionConnectedObjectId)
                {
                    shieldData = designatorShieldData;
                    return true;
                }
            }
        }

        shieldData = null;
        return false;
    }

    /// <summary>
    /// For each sub-line, builds neighbors at each end: other sub-lines whose wires meet the same
    /// splice. A wire inside a cable is handled through the cable's connections. Neighbor lists are
    /// sorted by name. Only plain wire sub-lines get associates, which are sub-lines sharing one of
    /// its shields or twists (related ones included). Every other sub-line gets the empty
    /// association.
    /// </summary>
    private void CollectSubLinesContentNeighborhoodsAndAssociations(out Dictionary<Layer2Id, HarnessBundleSubLineContentNeighborhood> subLinesContentNeighborhoods,
                                                                    out Dictionary<Layer2Id, HarnessBundleSubLineContentAssociation> subLinesContentAssociations)
    {
        subLinesContentNeighborhoods = new Dictionary<Layer2Id, HarnessBundleSubLineContentNeighborhood>();
        subLinesContentAssociations = new Dictionary<Layer2Id, HarnessBundleSubLineContentAssociation>();

        foreach (HarnessBundleSubLineContent subLineContent in SubLinesContent)
        {
            Layer2Id subLineContentId = subLineContent.Id;

            // Null until a splice neighbor is found, so sub-lines without splices allocate no
            // list.
            List<HarnessBundleSubLineContentNeighbor> endJunction1Neighbors = null;
            List<HarnessBundleSubLineContentNeighbor> endJunction2Neighbors = null;
            // Each tuple gives one wire of the sub-line (or of its parent cable) with the objects
            // at its two ends.
            foreach ((var wireDataId, Layer2Id endJunction1ConnectedObjectId, Layer2Id endJunction2ConnectedObjectId)
                     in GetSubLineForNeighbors(subLineContent).GetWiresDataConnections())
            {
                // Neighbors count as primary when the connection is the sub-line's own wire, or
                // when the sub-line is a cable. For a wire inside a cable, the splices of the
                // cable's other wires give only non-primary neighbors.
                bool isFromPrimaryLineToNeighbor = wireDataId == subLineContentId || subLineContent is HarnessBundleSubCableContent;
                endJunction1Neighbors = GetSubLineContentNeighborsFromEndJunctionConnectedObjectId(
                    wireDataId, endJunction1ConnectedObjectId, endJunction1Neighbors, isFromPrimaryLineToNeighbor);
                endJunction2Neighbors = GetSubLineContentNeighborsFromEndJunctionConnectedObjectId(
                    wireDataId, endJunction2ConnectedObjectId, endJunction2Neighbors, isFromPrimaryLineToNeighbor);
            }

            // Sorting by name fixes the order in which neighbors are queued during routing, which
            // keeps the result independent of dictionary order.
            endJunction1Neighbors?.Sort((endJunction1Neighbor1, endJunction1Neighbor2) =>
                                            AlphaNumericComparatorFast.Instance.Compare(endJunction1Neighbor1.Content.GetName(), endJunction1Neighbor2.Content.GetName()));
            endJunction2Neighbors?.Sort((endJunction2Neighbor1, endJunction2Neighbor2) =>
                                            AlphaNumericComparatorFast.Instance.Compare(endJunction2Neighbor1.Content.GetName(), endJunction2Neighbor2.Content.GetName()));

            // Null lists become the shared empty list, so the neighborhood always holds two
            // non-null lists.
            HarnessBundleSubLineContentNeighborhood subLineContentNeighborhood =
                new HarnessBundleSubLineContentNeighborhood(
                    endJunction1Neighbors ?? EmptyNeighbors,
                    endJunction2Neighbors ?? EmptyNeighbors);
            // Dictionary.Add throws if two sub-lines share an id.
            subLinesContentNeighborhoods.Add(subLineContentId, subLineContentNeighborhood);

            if (subLineContent is HarnessBundleSubWireContent subWireContent)
            {
                HarnessWireData wireData = subWireContent.WireData;
                Layer2Id wireDataId = wireData.Id;

                // Shield associates: sub-lines of the other wires on the wire's shields, including
                // related shields.
                IReadOnlyList<HarnessBundleSubLineContent> subLinesContentAssociatesFromShields =
                    GetSubLineContentAssociatesFromConnectedAssociatingObjectsIds(wireDataId, CollectRelatedShieldIds(wireData.ConnectedShieldsIds));
                // Twist associates, gathered the same way through the twist ids.
                IReadOnlyList<HarnessBundleSubLineContent> subLinesContentAssociatesFromTwists =
                    GetSubLineContentAssociatesFromConnectedAssociatingObjectsIds(wireDataId, CollectRelatedTwistIds(wireData.ConnectedTwistsIds));

                HarnessBundleSubLineContentAssociation subLineContentAssociation = new(subLinesContentAssociatesFromShields, subLinesContentAssociatesFromTwists);
                subLinesContentAssociations.Add(subLineContentId, subLineContentAssociation);
            }
            else
            {
                // Cables and other content get no associates, so association checks during routing
                // pass for them at once.
                subLinesContentAssociations.Add(subLineContentId, HarnessBundleSubLineContentAssociation.Empty);
            }
        }
    }

    /// <summary>
    /// A wire whose id maps to a cable sub-line is replaced by that cable, so its neighbors come
    /// from all of the cable's wires. Any other content is returned unchanged.
    /// </summary>
    private HarnessBundleSubLineContent GetSubLineForNeighbors(HarnessBundleSubLineContent content)
    {
        // "Bind" SubWire to SubCable, if it is exists, for correct neighbor processing
        if (content is HarnessBundleSubWireContent subWireContent
            && WireDataIdToSubLineContent.TryGetValue(subWireContent.Id, out HarnessBundleSubLineContent parentSubLineContent)
            && parentSubLineContent is HarnessBundleSubCableContent)
        {
            return parentSubLineContent;
        }

        return content;
    }

    private IEnumerable<Layer2Id> CollectRelatedShieldIds(IReadOnlyList<Layer2Id> connectedShieldsIds)
    {
        return CollectRelatedObjectIds(connectedShieldsIds, RelatedShieldsIds);
    }

    private IEnumerable<Layer2Id> CollectRelatedTwistIds(IReadOnlyList<Layer2Id> connectedTwistsIds)
    {
        return CollectRelatedObjectIds(connectedTwistsIds, RelatedTwistsIds);
    }

    private IEnumerable<Layer2Id> CollectRelatedObjectIds(IReadOnlyList<Layer2Id> connectedObjectsIds, IReadOnlyDictionary<Layer2Id, IReadOnlyList<Layer2Id>> relatedObjectsDict)
    {
        // Starts with the direct ids. The HashSet drops ids repeated between the direct and
        // related lists.
        HashSet<Layer2Id> relatedIds = new HashSet<Layer2Id>(connectedObjectsIds);
        // Only ids that have an entry in the related dictionary add more ids.
        foreach (Layer2Id connectedObjectId in connectedObjectsIds.Where(id => relatedObjectsDict.ContainsKey(id)))
        {
            relatedIds.AddRange(relatedObjectsDict[connectedObjectId]);
        }

        return relatedIds;
    }

    /// <summary>
    /// If the end's object is a splice, adds the sub-line of every other wire on that splice to the
    /// list. The list is created on first need, so the result stays null when nothing is found. A
    /// neighbor seen again keeps one entry. Its primary flag can be raised by a later connection
    /// but is never lowered.
    /// </summary>
    private List<HarnessBundleSubLineContentNeighbor>
        GetSubLineContentNeighborsFromEndJunctionConnectedObjectId(Layer2Id wireDataId,
                                                                  Layer2Id endJunctionConnectedObjectId,
                                                                  List<HarnessBundleSubLineContentNeighbor> initEndJunctionNeighbors,
                                                                  bool primaryNeighbor)
    {
        List<HarnessBundleSubLineContentNeighbor> endJunctionNeighbors = initEndJunctionNeighbors;

        if (LayoutDrawing.GetCoreNonCanvasObject(endJunctionConnectedObjectId) is HarnessSpliceData spliceData)
        {
            // Excludes the wire whose end this is, so a wire is never its own splice neighbor.
            foreach (Layer2Id spliceConnectedWireId in spliceData.ConnectedWiresIds.Except(wireDataId))
            {
                // Splice wires with no sub-line in the map are ignored.
                if (WireDataIdToSubLineContent.TryGetValue(spliceConnectedWireId, out HarnessBundleSubLineContent endJunctionNeighbor))
                {
                    endJunctionNeighbors ??= new List<HarnessBundleSubLineContentNeighbor>();
                    HarnessBundleSubLineContentNeighbor alreadyExistingNeighbour =
                        endJunctionNeighbors.FirstOrDefault(neighbor => neighbor.Content == endJunctionNeighbor);
                    if (alreadyExistingNeighbour is null)
                    {
                        endJunctionNeighbors.Add(new HarnessBundleSubLineContentNeighbor(endJunctionNeighbor, primaryNeighbor));
                    }
                    else if (primaryNeighbor)
                    {
                        // Primary neighbour has more important status
                        alreadyExistingNeighbour.IsPrimary = true;
                    }
                }
            }
        }


        return endJunctionNeighbors;
    }

    /// <summary>
    /// Collects the ids of the other wires on each shield or twist. Objects of any other type are
    /// ignored. Each id is mapped to its sub-line, duplicates are dropped (several wires may map to
    /// one cable), and the result is sorted by name. It returns the shared empty list when nothing
    /// maps.
    /// </summary>
    private IReadOnlyList<HarnessBundleSubLineContent> GetSubLineContentAssociatesFromConnectedAssociatingObjectsIds(Layer2Id wireDataId,
                                                                                                                    IEnumerable<Layer2Id> connectedAssociatingObjectsIds)
    {
        List<HarnessBundleSubLineContent> subLinesContentAssociates = null;
        IEnumerable<Layer2Id> associatedWiresIds = Enumerable.Empty<Layer2Id>();
        foreach (Layer2Id connectedShieldId in connectedAssociatingObjectsIds)
        {
            switch (LayoutDrawing.GetCoreNonCanvasObject(connectedShieldId))
            {
                case HarnessShieldData connectedShieldData:
                    // Concat is deferred, so the chain is only walked in the loop below.
                    associatedWiresIds = associatedWiresIds.Concat(connectedShieldData.ConnectedWiresIds.Except(wireDataId));
                    break;
                case HarnessTwistData connectedTwistData:
                    associatedWiresIds = associatedWiresIds.Concat(connectedTwistData.ConnectedWiresIds.Except(wireDataId));
                    break;
            }
        }

        foreach (Layer2Id associatedWireId in associatedWiresIds)
        {
            if (WireDataIdToSubLineContent.TryGetValue(associatedWireId, out HarnessBundleSubLineContent associatedSubLineContent))
            {
                subLinesContentAssociates ??= new List<HarnessBundleSubLineContent>();
                // Contains is a linear scan, which is fine for the small lists expected per shield
                // or twist.
                if (!subLinesContentAssociates.Contains(associatedSubLineContent))
                {
                    subLinesContentAssociates.Add(associatedSubLineContent);
                }
            }
        }

        if (subLinesContentAssociates == null)
        {
            return EmptySubLinesContent;
        }

        // Name order fixes the order in which associates are queued during routing.
        subLinesContentAssociates.Sort((associate1, associate2) =>
                                           AlphaNumericComparatorFast.Instance.Compare(associate1.GetName(), associate2.GetName()));
        return subLinesContentAssociates;
    }

    /// <summary>
    /// Picks one route per sub-line. Seeds are taken with cables first, then wires. Within each
    /// group, fewer possible routes come first, and sub-lines with none come last (int.MaxValue);
    /// ties break by name. From each seed that is still unrouted, a breadth-first walk through
    /// neighbors and associates routes related sub-lines right after it, so their checks can see
    /// its route. Example order: cable with 1 route, cable with 3, wire with 2, wire with none.
    /// </summary>
    private void FillBundlesContentWithSubLinesContent(IReadOnlyDictionary<Layer2Id, HarnessBundleContent> bundlesContent,
                                                       MultiMapFast<Layer2Id, HarnessBundlesRoute> subLinesContentPossibleBundlesRoutes,
                                                       IReadOnlyDictionary<Layer2Id, HarnessBundleSubLineContentNeighborhood> subLinesContentNeighborhoods,
                                                       IReadOnlyDictionary<Layer2Id, HarnessBundleSubLineContentAssociation> subLinesContentAssociations)
    {
        Dictionary<Layer2Id, HarnessBundlesRoute> subLinesContentBundlesRoutes = new Dictionary<Layer2Id, HarnessBundlesRoute>();

        // Lower value is processed first, so cables come before wires.
        int wiresOrder = 2, subCablesOrder = 1;

        int GetSubLineContentPossibleBundlesRoutesCount(Layer2Id subLineContentId)
        {
            if (!subLinesContentPossibleBundlesRoutes.TryGetValue(subLineContentId, out IEnumerable<HarnessBundlesRoute> possibleBundlesRoutes))
            {
                return int.MaxValue;
            }

            // Count() enumerates the multimap's values. This runs during sorting, and the count
            // sets the second-level order.
            return possibleBundlesRoutes.Count();
        }

        foreach (HarnessBundleSubLineContent subLineContentToProcess in SubLinesContent.OrderBy(GetOrderPriority)
                                                                                       .ThenBy(subLineContent => GetSubLineContentPossibleBundlesRoutesCount(subLineContent.Id))
                                                                                       .ThenBy(subLineContent => subLineContent.GetName(), AlphaNumericComparatorFast.Instance))
        {
            // Seeds already routed by an earlier walk are skipped. A sub-line that got no route is
            // never recorded, so a later walk can visit it again.
            if (!subLinesContentBundlesRoutes.ContainsKey(subLineContentToProcess.Id))
            {
                Queue<HarnessBundleSubLineContent> subLinesContentToProcess = new Queue<HarnessBundleSubLineContent>();
                // Per walk: Add returns false for an id already handled in this walk, which stops
                // re-processing when the same sub-line is queued twice.
                HashSet<Layer2Id> processedSubLinesIds = new HashSet<Layer2Id>();
                subLinesContentToProcess.Enqueue(subLineContentToProcess);
                do
                {
                    HarnessBundleSubLineContent subLineContent = subLinesContentToProcess.Dequeue();
                    Layer2Id subLineContentId = subLineContent.Id;
                    // A sub-line with no possible routes is dequeued but neither expanded nor
                    // routed.
                    if (processedSubLinesIds.Add(subLineContentId) && subLinesContentPossibleBundlesRoutes.TryGetValue(subLineContentId, out IEnumerable<HarnessBundlesRoute> bundlesRoutes))
                    {
                        // If content Id not added to processed it has already been added to be processed.
                        HarnessBundleSubLineContentNeighborhood subLineContentNeighborhood = subLinesContentNeighborhoods[subLineContentId];
                        // Only unrouted neighbors are queued. Routed ones have a fixed route that
                        // the checks below read directly.
                        subLineContentNeighborhood.EndJunctionsNeighbors
                                                  .Where(endJunctionNeighbor => !subLinesContentBundlesRoutes.ContainsKey(endJunctionNeighbor.Content.Id))
                                                  .ForEach(endJunctionNeighbor => subLinesContentToProcess.Enqueue(endJunctionNeighbor.Content));

                        HarnessBundleSubLineContentAssociation subLineContentAssociation = subLinesContentAssociations[subLineContentId];
                        subLineContentAssociation.Associates
                                                 .Where(associate => !subLinesContentBundlesRoutes.ContainsKey(associate.Id))
                                                 .ForEach(associate => subLinesContentToProcess.Enqueue(associate));

                        HarnessBundlesRoute selectedBundlesRoute = null;
                        bool isSelectedRoutePrioritized = false;

                        // If parent cable already routed - continue to use cable route, instead of route SubWire
                        bool isParentCableInRoute = CheckIfParentCableAlreadyRouted(subLineContentId, subLinesContentBundlesRoutes, bundlesRoutes,
                                                                                    out HarnessBundlesRoute parentCableBundlesRoute);

                        // Every route that passes both checks is offered to its bundles as
                        // assignable. Only the best one becomes the chosen route.
                        foreach (HarnessBundlesRoute possibleBundlesRoute in bundlesRoutes)
                        {
                            // Check if trying to reset route of wire part of parent Cable with another bundle route
                            if (isParentCableInRoute && !possibleBundlesRoute.Equals(parentCableBundlesRoute))
                            {
                                continue;
                            }

                            bool isPossibleBundlesRoutePrioritized = false;
                            // && short-circuits, so the association check does not run when the
                            // neighborhood check fails. Either check can raise the priority flag.
                            if (CheckBundlesRouteAgainstSubLineContentNeighborhood(possibleBundlesRoute, subLineContentNeighborhood, subLinesContentBundlesRoutes,
                                                                                   subLinesContentPossibleBundlesRoutes, ref isPossibleBundlesRoutePrioritized)
                                && CheckBundlesRouteAgainstSubLineContentAssociation(possibleBundlesRoute, subLineContentAssociation, subLinesContentBundlesRoutes,
                                                                                     subLinesContentPossibleBundlesRoutes, ref isPossibleBundlesRoutePrioritized))
                            {
                                // Assignable lists therefore gather the sub-line from the bundles
                                // of every acceptable route, not just the chosen one.
                                foreach (Layer2Id bundleId in possibleBundlesRoute.Ids)
                                {
                                    if (bundlesContent.TryGetValue(bundleId, out HarnessBundleContent bundleContent)
                                        && !IsWireSubLineContentAlreadyInBundlesContent(subLineContent, bundleContent, true))
                                    {
                                        bundleContent.AddAssignableSubLineContent(subLineContent);
                                    }
                                }

                                // Choice rule: take the first passing route. Then a prioritized
                                // route replaces a non-prioritized one, and between routes of
                                // equal priority the one with lower CompareTo wins. Example:
                                // routes r1 (plain) and r2 (prioritized) give r2, even if r1
                                // compares lower.
                                if (selectedBundlesRoute == null
                                    || (isPossibleBundlesRoutePrioritized == isSelectedRoutePrioritized && possibleBundlesRoute.CompareTo(selectedBundlesRoute) < 0)
                                    || (isPossibleBundlesRoutePrioritized && !isSelectedRoutePrioritized))
                                {
                                    selectedBundlesRoute = possibleBundlesRoute;
                                    isSelectedRoutePrioritized = isPossibleBundlesRoutePrioritized;
                                }
                            }
                        }

                        // If no route passed, nothing is recorded, and the sub-line appears only
                        // in assignable lists (if any).
                        FillBundlesContentWithSubLineContent(bundlesContent, subLineContent, selectedBundlesRoute, subLinesContentBundlesRoutes);
                    }
                }
                while (subLinesContentToProcess.Count != 0);
            }
        }

        // Runs after every walk so that the routes of all sub-wires are known when cable bundle
        // ids are rebuilt.
        MergeSubWiresContent(bundlesContent);

        // Local function declared after use, as C# permits. It reads the two order values set
        // above.
        int GetOrderPriority(HarnessBundleSubLineContent subLineContent)
        {
            if (subLineContent is HarnessBundleSubCableContent)
            {
                return subCablesOrder;
            }

            return wiresOrder;
        }
    }

    /// <summary>
    /// Finds whether the wire's parent cable is already routed, and whether that route or its
    /// reverse is among the wire's own candidates. The matching instance is returned so the caller
    /// can compare candidates with Equals.
    /// </summary>
    private bool CheckIfParentCableAlreadyRouted(Layer2Id subLineContentId, IDictionary<Layer2Id, HarnessBundlesRoute> subLinesContentBundlesRoutes, IEnumerable<HarnessBundlesRoute> bundlesRoutes, out HarnessBundlesRoute parentCableBundlesRoute)
    {
        parentCableBundlesRoute = null;
        if (!GetCableBundleRoute(subLineContentId, subLinesContentBundlesRoutes, out HarnessBundlesRoute initialCableBundlesRoute))
        {
            return false;
        }

        foreach (HarnessBundlesRoute bundlesRoute in bundlesRoutes)
        {
            // First tries the cable route as stored, then its reverse, for each candidate.
            if (bundlesRoute == initialCableBundlesRoute)
            {
                parentCableBundlesRoute = initialCableBundlesRoute;
                return true;
            }

            // The reverse is built again for each candidate compared.
            HarnessBundlesRoute reversedInitialCableBundleRoute = initialCableBundlesRoute.CreateReversed();
            if (bundlesRoute.Equals(reversedInitialCableBundleRoute))
            {
                parentCableBundlesRoute = reversedInitialCableBundleRoute;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Succeeds only when the id maps to a cable sub-line that already has a chosen route. A plain
    /// wire, or an unrouted cable, gives false.
    /// </summary>
    private bool GetCableBundleRoute(Layer2Id subLineContentId, IDictionary<Layer2Id, HarnessBundlesRoute> subLinesContentBundlesRoutes, out HarnessBundlesRoute bundleRoute)
    {
        bundleRoute = null;
        if (!WireDataIdToSubLineContent.TryGetValue(subLineContentId, out HarnessBundleSubLineContent subLineContent))
        {
            return false;
        }

        if (!(subLineContent is HarnessBundleSubCableContent subCableContent))
        {
            return false;
        }

        if (!subLinesContentBundlesRoutes.TryGetValue(subCableContent.Id, out HarnessBundlesRoute cableBundlesRoute))
        {
            return false;
        }

        bundleRoute = cableBundlesRoute;
        return true;
    }

    /// <summary>
    /// Sorts the sub-lines into cables and loose wires. For each cable, finds the loose wire
    /// entries that share its sub-wires' wire data ids. In every bundle's two lists it replaces
    /// those wires with the cable, then rebuilds the cable's bundle ids from the wires' routes.
    /// </summary>
    private void MergeSubWiresContent(IReadOnlyDictionary<Layer2Id, HarnessBundleContent> bundlesContent)
    {
        Dictionary<Layer2Id, HarnessBundleSubWireContent> subWireContent = new Dictionary<Layer2Id, HarnessBundleSubWireContent>();
        List<HarnessBundleSubCableContent> subCablesContent = new List<HarnessBundleSubCableContent>();
        foreach (HarnessBundleSubLineContent subLineContent in SubLinesContent)
        {
            switch (subLineContent)
            {
                case HarnessBundleSubCableContent subCableContent:
                    subCablesContent.Add(subCableContent);
                    break;
                case HarnessBundleSubWireContent subWireContentt:
                    // Dictionary.Add throws if two wire sub-lines share an id.
                    subWireContent.Add(subWireContentt.Id, subWireContentt);
                    break;
            }
        }

        List<(IReadOnlyList<HarnessBundleSubWireContent> removedWires, HarnessBundleSubCableContent newCable)> cablesWithRemovedWires =
            new List<(IReadOnlyList<HarnessBundleSubWireContent> removedWires, HarnessBundleSubCableContent newCable)>();
        foreach (HarnessBundleSubCableContent subCableContent in subCablesContent)
        {
            // Matches by the sub-wire's WireData.Id against the loose wire's key.
            List<HarnessBundleSubWireContent> subWireContentInCableContent = subCableContent.SubWiresContent
                                                                                            .Select(x => subWireContent.FirstOrDefault(y => y.Key == x.WireData.Id).Value)
                                                                                            .ToList();
            if (subWireContentInCableContent.Count != 0)
            {
                cablesWithRemovedWires.Add((subWireContentInCableContent, subCableContent));
            }
        }

        foreach ((IReadOnlyList<HarnessBundleSubWireContent> subWireContentToMerge, HarnessBundleSubCableContent cable) in cablesWithRemovedWires)
        {
            foreach (KeyValuePair<Layer2Id, HarnessBundleContent> bundle in bundlesContent)
            {
                // Applied to every bundle, not just those on the wires' routes, since a wire may
                // sit in a bundle's assignable list without being routed through it.
                bundle.Value.ReplaceSubLineContent(subWireContentToMerge, cable);
                bundle.Value.ReplaceAssignableSubLineContent(subWireContentToMerge, cable);
            }

            // Must come after routing, since it reads each wire's BundlesRoute.
            UpdateCableBundlesIds(cable, subWireContentToMerge);
        }
    }

    /// <summary>
    /// The cable's bundles become the distinct union of its wires' route bundles, in first-seen
    /// order. Wires without a route add nothing.
    /// </summary>
    private void UpdateCableBundlesIds(HarnessBundleSubCableContent subCableContent, IEnumerable<HarnessBundleSubWireContent> subWiresContent)
    {
        subCableContent.BundlesIds =
            subWiresContent.Where(wireContent => wireContent.BundlesRoute != null)
                           .SelectMany(wireContent => wireContent.BundlesRoute.Ids)
                           .Distinct()
                           .ToList();
    }

    /// <summary>
    /// Tests a candidate route against the sub-line's primary neighbors only. A neighbor with
    /// possible routes requires the candidate to contain the source or target point of at least one
    /// of them. A neighbor without possible routes imposes nothing. The candidate is prioritized
    /// when an already routed neighbor's route starts or ends where this candidate does. Example:
    /// neighbor routed B→C and candidate A→B, so the route is prioritized.
    /// </summary>
    private static bool CheckBundlesRouteAgainstSubLineContentNeighborhood(HarnessBundlesRoute possibleBundlesRoute,
                                                                           HarnessBundleSubLineContentNeighborhood subLineContentNeighborhood,
                                                                           IReadOnlyDictionary<Layer2Id, HarnessBundlesRoute> subLinesContentBundlesRoutes,
                                                                           MultiMapFast<Layer2Id, HarnessBundlesRoute> subLinesContentPossibleBundlesRoutes,
                                                                           ref bool isPossibleBundlesRoutePrioritized)
    {
        bool passedTest = true;
        foreach (HarnessBundleSubLineContentNeighbor endJunctionNeighbor in subLineContentNeighborhood.EndJunctionsNeighbors.Where(neighbor => neighbor.IsPrimary))
        {
            Layer2Id endJunctionNeighborId = endJunctionNeighbor.Content.Id;
            // The priority flag is only ever set, never cleared, so it stays set even if a later
            // neighbor fails.
            if (subLinesContentBundlesRoutes.TryGetValue(endJunctionNeighborId, out HarnessBundlesRoute neighborBundlesRoute)
                && (possibleBundlesRoute.StartsOrEndsInConnectionPoint(neighborBundlesRoute.SrcConnectionPointId)
                    || possibleBundlesRoute.StartsOrEndsInConnectionPoint(neighborBundlesRoute.DstConnectionPointId)))
            {
                isPossibleBundlesRoutePrioritized = true;
            }

            if (subLinesContentPossibleBundlesRoutes.TryGetValue(endJunctionNeighborId, out IEnumerable<HarnessBundlesRoute> neighborPossibleBundlesRoutes))
            {
                // Fails by default, until one of the neighbor's possible routes shares an endpoint
                // with the candidate.
                passedTest = false;
                foreach (HarnessBundlesRoute neighborPossibleBundlesRoute in neighborPossibleBundlesRoutes)
                {
                    if (possibleBundlesRoute.ContainsAnyConnectionPoint(new[]
                                                                        {
                                                                            neighborPossibleBundlesRoute.SrcConnectionPointId,
                                                                            neighborPossibleBundlesRoute.DstConnectionPointId
                                                                        }))
                    {
                        passedTest = true;
                        break;
                    }
                }

                // The first failing neighbor ends the test. Later neighbors are not checked.
                if (!passedTest)
                {
                    break;
                }
            }
        }

        return passedTest;
    }

    /// <summary>
    /// Same scheme as the neighborhood check, but it covers every associate and compares shared
    /// bundles instead of endpoints. The candidate passes if each associate with possible routes
    /// has one that shares at least one bundle with it. It is prioritized if it shares a bundle
    /// with an associate's chosen route.
    /// </summary>
    private bool CheckBundlesRouteAgainstSubLineContentAssociation(HarnessBundlesRoute possibleBundlesRoute,
                                                                   HarnessBundleSubLineContentAssociation subLineContentToProcessAssociation,
                                                                   IReadOnlyDictionary<Layer2Id, HarnessBundlesRoute> subLinesContentBundlesRoutes,
                                                                   MultiMapFast<Layer2Id, HarnessBundlesRoute> subLinesContentPossibleBundlesRoutes,
                                                                   ref bool isPossibleBundlesRoutePrioritized)
    {
        bool passedTest = true;
        foreach (HarnessBundleSubLineContent associate in subLineContentToProcessAssociation.Associates)
        {
            Layer2Id associateId = associate.Id;
            if (subLinesContentBundlesRoutes.TryGetValue(associateId, out HarnessBundlesRoute associateBundlesRoute)
                && possibleBundlesRoute.ContainsAny(associateBundlesRoute.Ids))
            {
                // Priority from associates adds to any priority already set by the neighborhood
                // check.
                isPossibleBundlesRoutePrioritized = true;
            }

            if (subLinesContentPossibleBundlesRoutes.TryGetValue(associateId, out IEnumerable<HarnessBundlesRoute> neighborPossibleBundlesRoutes))
            {
                passedTest = false;
                foreach (HarnessBundlesRoute neighborPossibleBundlesRoute in neighborPossibleBundlesRoutes)
                {
                    if (possibleBundlesRoute.ContainsAny(neighborPossibleBundlesRoute.Ids))
                    {
                        passedTest = true;
                        break;
                    }
                }

                if (!passedTest)
                {
                    break;
                }
            }
        }

        return passedTest;
    }

    /// <summary>
    /// Does nothing for a null route. Otherwise it records the route on the sub-line and in the
    /// routed map, which later checks and the seed loop read. It then adds the sub-line to each
    /// route bundle's chosen list, unless it is a wire already carried there by a cable.
    /// </summary>
    private void FillBundlesContentWithSubLineContent(IReadOnlyDictionary<Layer2Id, HarnessBundleContent> bundlesContent,
                                                      HarnessBundleSubLineContent subLineContent,
                                                      HarnessBundlesRoute bundlesRoute,
                                                      Dictionary<Layer2Id, HarnessBundlesRoute> subLinesContentBundlesRoutes)
    {
        if (bundlesRoute == null)
        {
            return;
        }

        subLineContent.BundlesRoute = bundlesRoute;
        // Dictionary.Add throws if the sub-line was routed before. The seed check and the per-walk
        // processed set keep this from happening.
        subLinesContentBundlesRoutes.Add(subLineContent.Id, bundlesRoute);

        foreach (Layer2Id bundleId in bundlesRoute.Ids)
        {
            if (bundlesContent.TryGetValue(bundleId, out HarnessBundleContent bundleContent)
                && !IsWireSubLineContentAlreadyInBundlesContent(subLineContent, bundleContent, false))
            {
                bundleContent.AddSubLineContent(subLineContent);
            }
        }
    }

    /// <summary>
    /// Sorts both lists of every bundle with the bundle content's own ordering.
    /// </summary>
    private void SortBundlesContentSubLinesContent(IReadOnlyDictionary<Layer2Id, HarnessBundleContent> bundlesContent)
    {
        foreach (HarnessBundleContent bundleContent in bundlesContent.Values)
        {
            bundleContent.SortSubLinesContent();
            bundleContent.SortAssignableSubLinesContent();
        }
    }
}
