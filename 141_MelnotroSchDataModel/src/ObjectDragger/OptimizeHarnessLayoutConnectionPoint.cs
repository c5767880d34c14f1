using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.ObjectDragger
{
    /// <summary>
    /// Merges newly moved overlapped connection points to the connection points on the schematic document.
    /// </summary>
    public class OptimizeHarnessLayoutConnectionPoint
    {
        /// <summary>
        /// Collects the harness layout connection points of the document.
        /// </summary>
        private static void CollectConnectionPoints(ISchDocument document, List<ISchHarnessLayoutConnectionPoint> connectionPoints)
        {
            // Deep lookup with any owner also finds connection points that are nested inside other
            // objects.
            var iterator = new SchIterator(document, TLookupDepth.eLookupSheet, TObjectId.eHarnessLayoutConnectionPoint);
            connectionPoints.AddRange(iterator.GetObjects<ISchHarnessLayoutConnectionPoint>());
        }

        /// <summary>
        /// Optimizes the moved connection points for overlapping.
        /// </summary>
        /// <param name="document"><see cref="ISchDocument"/></param>
        /// <param name="moveObjects">Objects moved by dragger</param>
        public static void OptimizeOverlappedConnectionPoints(ISchDocument document, List<IGraphicalObject> moveObjects)
        {
            // Only a schematic document is processed; any other owner or a null document leaves
            // the moved objects untouched.
            if (document == null || document.GetState_ObjectId() != TObjectId.eSchDocument)
            {
                return;
            }

            var connectionPoints = new List<ISchHarnessLayoutConnectionPoint>();
            CollectConnectionPoints(document, connectionPoints);

            // With no connection points on the document there is nothing to merge into.
            if (connectionPoints.Count == 0)
            {
                return;
            }

            var mergedConnectionPoints = new HashSet<ISchHarnessLayoutConnectionPoint>();

            foreach (var connectionPoint in moveObjects.OfType<ISchHarnessLayoutConnectionPoint>())
            {
                if (mergedConnectionPoints.Contains(connectionPoint))
                {
                    continue;
                }

                for (var j = 0; j < connectionPoints.Count; j++)
                {
                    var connectionPointToMerge = connectionPoints[j];

                    // The arguments are passed crosswise: the collected point is the "source" and
                    // the moved point is the "destination". The moved point also appears in the
                    // collected list, and the same-instance check skips it.
                    if (ConnectionPointsCanBeMerged(document, connectionPointToMerge, connectionPoint))
                    {
                        // The document's point is folded into the moved one, so the moved point
                        // keeps its identity and gains the other point's connectors, pins and
                        // associated parts; it is only then unregistered.
                        MergeConnectionPoints(connectionPointToMerge, connectionPoint);
                        document.I_UnRegisterFromDocument(connectionPointToMerge);
                        mergedConnectionPoints.Add(connectionPointToMerge);

                        // Discard connection point instance when possible to save cpu cycles and memory
                        connectionPoints[j] = null;
                    }
                }
            }
        }

        private static void MergeConnectionPoints(ISchHarnessLayoutConnectionPoint source, ISchHarnessLayoutConnectionPoint destination)
        {
            for (var i = 0; i < source.GetState_ConnectorsCount(); i++)
            {
                var connector = source.GetState_Connector(i);
                // Connectors are recreated on the destination under the source connector's unique
                // id rather than moved as objects, and every pin id is copied across in order.
                var otherConnector = destination.AddConnector(connector.GetState_UniqueId());

                for (var j = 0; j < connector.GetState_PinsCount(); j++)
                {
                    otherConnector.AddPin(connector.GetState_PinId(j));
                }
            }

            // Associated parts are copied only when both points implement the owner interface;
            // otherwise the parts are not carried over.
            var sourceHarnessAssociatedPartsOwner = source as ISch_HarnessAssociatedPartsOwner;

            if (sourceHarnessAssociatedPartsOwner != null)
            {
                var destinationHarnessAssociatedPartsOwner = destination as ISch_HarnessAssociatedPartsOwner;

                if (destinationHarnessAssociatedPartsOwner != null)
                {
                    for (var i = 0; i < sourceHarnessAssociatedPartsOwner.GetAssociatedPartsCount(); i++)
                    {
                        destinationHarnessAssociatedPartsOwner.AddAssociatedPart(
                                sourceHarnessAssociatedPartsOwner.GetAssociatedPart(i));
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether the source and destination connection points can be merged.
        /// </summary>
        /// <param name="document">Source document that contains connection points at the moment.</param>
        /// <param name="source">Source connection point that is being moved by the dragger.</param>
        /// <param name="destination">Destination connection point that is being compared for overlapping.</param>
        /// <remarks>Source connection point is always an another instance that is currently moved by the dragger and is belong to the same document or not.</remarks>
        /// <returns></returns>
        private static bool ConnectionPointsCanBeMerged(ISchDocument document, ISchHarnessLayoutConnectionPoint source, ISchHarnessLayoutConnectionPoint destination)
        {
            // Early exit: Connection points must exist and be different instances
            if (source == null || destination == null || source == destination || !GeometryUtils.LocationsEqual(source.GetState_Location(), destination.GetState_Location()))
            {
                return false;
            }

            // Quick check: Don't bother with recursion if one of the connection points is not connected to any bundle
            if (!source.GetState_IsConnectedToAnyBundle() || !destination.GetState_IsConnectedToAnyBundle())
            {
                // A point with no bundles cannot close a loop, so the merge is allowed without
                // walking the graph.
                return true;
            }

            // Quick check: If connection points have a common connected harness bundle, avoid full graph traversal
            // Because having a common bundle already inherits { S => V => D } path thus they share the same explicit part of the circuit and is always mergeable.
            if (HasCommonBundle(source, destination))
            {
                // A shared bundle is a direct edge between the two points, and it is accepted as
                // mergeable without a loop search.
                return true;
            }

            var visitedConnectionPoints = new HashSet<string>();

            // A new visited set is used for each pair, so no state carries over between candidate
            // merges.
            return !HasCircularDependency(document, source, destination, visitedConnectionPoints);
        }

        /// <summary>
        /// Determines whether a circular dependency has directly or indirectly been made between the source and the destination connection points.
        /// </summary>
        /// <param name="document">Source document that is searched for a possible bundle.</param>
        /// <param name="source">Source connection point that represents the entry point of the search for a potential circular dependency.</param>
        /// <param name="destination">Destination connection point that represents a connection point to be checked if becomes infinite loop if the source and destination gets merged.</param>
        /// <param name="visitedConnectionPoints">Prevents infinite loops and minimizes wasted cpu cycles by not re-walking previously visited locations.</param>
        private static bool HasCircularDependency(ISchDocument document, ISchHarnessLayoutConnectionPoint source, ISchHarnessLayoutConnectionPoint destination, HashSet<string> visitedConnectionPoints)
        {
            // If source is an currently visited point or not exists, just return out w/o cycle.
            // Because a null connection point could mean a harness attachment that is in fact not a connection point at all, but a different object.
            if (source == null || destination == null || visitedConnectionPoints.Contains(source.GetState_UniqueId()))
            {
                // A visited id ends this branch without reporting a cycle. This keeps rings of
                // bundles from recursing forever, and each point is expanded at most once per
                // check.
                return false;
            }

            // The point is marked before the equality test, so reaching the destination still
            // records it, although the walk stops there anyway.
            visitedConnectionPoints.Add(source.GetState_UniqueId());

            // Early exit: If source and destination are the same, found the cycle
            if (source == destination)
            {
                // Reaching the destination through bundles means the two points are already
                // linked, so merging them would close a loop.
                return true;
            }

            for (var i = 0; i < source.GetState_ConnectedBundlesUniqueIdsCount(); i++)
            {
                // Retrieve bundle to gather connection points
                var harnessBundle = GetHarnessBundle(document, source.GetState_ConnectedBundleUniqueId(i));

                if (harnessBundle != null)
                {
                    // Step 1: Check whether the first end vertex is linked to destination directly or indirectly.
                    var connectionPoint = GetConnectionPointFromBundle(document, harnessBundle, 1);

                    // Both end vertices are walked, including the one that leads back to the
                    // current point; the visited set stops that step right away.
                    if (HasCircularDependency(document, connectionPoint, destination, visitedConnectionPoints))
                    {
                        return true;
                    }

                    // Step 2: Check whether the second end vertex is linked to destination directly or indirectly.
                    connectionPoint = GetConnectionPointFromBundle(document, harnessBundle, 2);

                    if (HasCircularDependency(document, connectionPoint, destination, visitedConnectionPoints))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Gets the connection point from the bundle indexed by vertex order.
        /// </summary>
        /// <param name="document">Document that contains the bundle resolving the connection point.</param>
        /// <param name="harnessBundle">Bundle to cast the connection point off.</param>
        /// <param name="index">Index (order) of vertex representing a connection point.</param>
        private static ISchHarnessLayoutConnectionPoint GetConnectionPointFromBundle(ISchDocument document, ISchHarnessBundle harnessBundle, int index)
        {
            bool isEndVertexConnectedToAnyConnectionPoint;
            string endVertexConnectedConnectionPointUniqueId;

            if (index == 1)
            {
                isEndVertexConnectedToAnyConnectionPoint = harnessBundle.GetState_IsEndVertex1ConnectedToAnyConnectionPoint();
                endVertexConnectedConnectionPointUniqueId = harnessBundle.GetState_EndVertex1ConnectedConnectionPointUniqueId();
            }
            else
            {
                isEndVertexConnectedToAnyConnectionPoint = harnessBundle.GetState_IsEndVertex2ConnectedToAnyConnectionPoint();
                endVertexConnectedConnectionPointUniqueId = harnessBundle.GetState_EndVertex2ConnectedConnectionPointUniqueId();
            }

            SCHInterfaces.IBasicContainer sch_BasicContainer;

            // SupportsObject finds the object by unique id and type GUID, and the pattern match
            // confirms the concrete interface before the object is used.
            if (isEndVertexConnectedToAnyConnectionPoint
                    && document.SupportsObject(endVertexConnectedConnectionPointUniqueId,
                            typeof (ISchHarnessLayoutConnectionPoint).GUID, out sch_BasicContainer)
                    && sch_BasicContainer is ISchHarnessLayoutConnectionPoint schHarnessLayoutConnectionPoint)
            {
                // Null is returned when the vertex has no connection point or its id resolves to
                // another kind of object; the caller treats null as a dead end.
                return schHarnessLayoutConnectionPoint;
            }

            return null;
        }

        private static ISchHarnessBundle GetHarnessBundle(ISchDocument document, string harnessBundleUniqueId)
        {
            if (!document.SupportsObject(harnessBundleUniqueId, typeof(ISchHarnessBundle).GUID, out var sch_BasicContainer))
            {
                return null;
            }

            // A bundle id that does not resolve gives null, and the bundle loop skips it.
            return sch_BasicContainer as ISchHarnessBundle;
        }

        /// <summary>
        /// Determines whether the source and destination connection points have at least one common bundle.
        /// </summary>
        /// <remarks>
        /// Sorts both bundle lists and walks them side by side.
        /// </remarks>
        private static bool HasCommonBundle(ISchHarnessLayoutConnectionPoint source, ISchHarnessLayoutConnectionPoint destination)
        {
            List<string> bundleIds1 = new List<string>();
            List<string> bundleIds2 = new List<string>();

            for (var i = 0; i < source.GetState_ConnectedBundlesUniqueIdsCount(); i++)
            {
                bundleIds1.Add(source.GetState_ConnectedBundleUniqueId(i));
            }

            for (var i = 0; i < destination.GetState_ConnectedBundlesUniqueIdsCount(); i++)
            {
                bundleIds2.Add(destination.GetState_ConnectedBundleUniqueId(i));
            }

            // Sort both lists for efficient comparison.
            bundleIds1.Sort(StringComparer.OrdinalIgnoreCase);
            bundleIds2.Sort(StringComparer.OrdinalIgnoreCase);

            // Walk bundles to find a matching bundle for both the connection points
            int i1 = 0, i2 = 0;

            while (i1 < bundleIds1.Count && i2 < bundleIds2.Count)
            {
                // Both the sort and this comparison must use the same ordinal, case-insensitive
                // rule, or the walk could skip a match. For example, ["b","A"] and ["a"] sort to
                // ["A","b"] and ["a"], and the first comparison is equal.
                int comparison = string.Compare(bundleIds1[i1], bundleIds2[i2], StringComparison.OrdinalIgnoreCase);

                if (comparison == 0)
                {
                    return true;
                }

                // The smaller id cannot appear later in the other sorted list, so only that side
                // advances. If either list is empty, the loop never runs and the result is false.
                if (comparison < 0)
                {
                    i1++;
                }
                else
                {
                    i2++;
                }
            }

            return false;
        }
    }
}
