/*
 * Reshapes schematic line objects (wires, buses, signal harnesses, harness lines and harness
 * wires) after an edit. It splits polylines into two-vertex segments, merges overlapping collinear
 * segments, joins pieces that meet end to end, and breaks lines where an object's hot spots fall
 * on them, optionally inserting harness splices. It also strips redundant vertices. One driver
 * works on a changing list and hands its results to a drawing list without touching the document.
 * The other scans the sheet, keeps each source polyline in an old list, and then unregisters or
 * registers objects by comparing old and new geometry, using GeneralField as a temporary marker.
 * Two static fields hold state shared by every caller: a vertex cache and the line list built by
 * the last redundant-vertex pass.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Iterator;
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Melnotro.Sch.DataModel.EngineObjects.Utils.HotSpot;
using Melnotro.Sch.DataModel.EngineObjects.Utils.Queries;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_Schematic;
using SCHInterfaces;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Point = System.Drawing.Point;

namespace Melnotro.Sch.DataModel.ObjectDragger
{
    /// <summary>
    /// Holds only static members, so the two static fields below are shared by every caller and
    /// persist between calls.
    /// </summary>
    internal static class OptimizePolyline
    {
        /// <summary>
        /// Cache of every vertex location of the line kinds on a sheet, filled once by
        /// ExtractVerticesFromDocument and cleared only when that method gets a null document;
        /// BreakWireAtHotSpot reads it to decide whether to raise update callbacks.
        /// </summary>
        private static Dictionary<TLocation, bool> vertices;
        /// <summary>
        /// Line list rebuilt on each ClearRedundantPolyVertices pass over a document;
        /// DocumentLineList_GetLinesByLocation queries it and reports false until it has been
        /// built.
        /// </summary>
        private static LineList documentLineList;

        #region New code path

        #region Harness wires optimization

        /// <summary>
        /// Produces one replica per consecutive vertex pair; a polyline with n vertices yields n -
        /// 1 two-vertex segments, and one with fewer than two vertices yields none. Vertex indexes
        /// are 1-based.
        /// </summary>
        public static void ConvertPolyLineIntoSegments(IBasicPolyline polyLine, IList<IBasicPolyline> segmentList, IList<IBasicPolyline> polylineList)
        {
            // Schematic block objects are left alone: they give no segments and are not added to
            // polylineList.
            if (polyLine.GetState_IsSchematicBlockObject())
            {
                return;
            }

            // Resets the source's selected vertex index before any replica is made from it.
            polyLine.SetState_SelectedVertexIndex(0);

            //split polyline into a collection of segments
            for (var index = 1; index < polyLine.GetState_VerticesCount(); index++)
            {
                var newSegment = (IBasicPolyline)polyLine.I_Replicate_SetOriginal();
                // Each segment keeps the source's selection state, so a selected polyline gives
                // selected segments.
                newSegment.SetState_Selection(polyLine.GetState_Selection());
                newSegment.SetState_VerticesCount(2);
                // Vertex index runs from 1 to count - 1, so index + 1 never passes the last
                // vertex; for vertices A, B, C the segments are A-B and B-C.
                newSegment.SetState_Vertex(1, polyLine.GetState_Vertex(index));
                newSegment.SetState_Vertex(2, polyLine.GetState_Vertex(index + 1));
                segmentList.Add(newSegment);
            }

            // The new path passes null here, so its sources are not recorded; the legacy path
            // passes its old list so that UpdateOldPolylinesOrRegisterNewPolyLines can later
            // compare the sources with the results.
            polylineList?.Add(polyLine);
        }

        /// <summary>
        /// This funcion optimize the list given as a parameter using horizontal and vertical comparers.
        /// The list is sorted by ObjectId and geometry to collect data faster, and handle only individual
        /// segments series with similar owner and y, or owner and x distances.
        /// </summary>
        /// <param name="polylines"></param>
        public static bool MergeCollinearPolylinesInList(List<IBasicPolyline> polylines)
        {
            // Becomes true as soon as any overlap is removed in either direction; legacy callers
            // use it to decide whether to run the optimization again.
            var collinearPolyLinesMerged = false;

            // The comparer puts segments of one group next to each other; GetNextGroupHorizontal
            // depends on that, because it stops at the first neighbour that does not match.
            var sortedByObjectGeomHorizontal = polylines
                .OrderBy(polyline => polyline, PolylinesSegmentsHorizontalComparer.Instance)
                .ToList();
            // The caller's list is refilled rather than replaced, so the caller keeps the same
            // list object and sees the new order.
            polylines.Clear();
            polylines.AddRange(sortedByObjectGeomHorizontal);
            //Обработка группы горизаонтальных отрезков
            var index = 0;
            while (index < polylines.Count)
            {
                GetNextGroupHorizontal(polylines, index, out var groupStart, out var groupEnd);
                // Merging can lengthen a segment so that it now overlaps another one in the same
                // group, so the group is rescanned until a pass removes nothing.
                while (RemoveOverlapsHorizontal(polylines, groupStart, groupEnd))
                {
                    collinearPolyLinesMerged = true;
                };

                // groupEnd is never below index, so each step advances by at least one entry even
                // for a single-element group.
                index = groupEnd + 1;
            }

            // Runs after the horizontal pass has set merged-away slots to null and before the
            // vertical sort reads the list.
            polylines.Pack();

            var sortedByObjectGeomVertical = polylines
                .OrderBy(polyline => polyline, PolylinesSegmentsVerticalComparer.Instance)
                .ToList();
            polylines.Clear();
            polylines.AddRange(sortedByObjectGeomVertical);
            //Обработка группы вертикальных отрезков
            index = 0;
            while (index < polylines.Count)
            {
                // Same scheme as the horizontal pass, but grouping by shared X on vertical
                // segments.
                GetNextGroupVertical(polylines, index, out var groupStart, out var groupEnd);
                while (RemoveOverlapsVertical(polylines, groupStart, groupEnd))
                {
                    collinearPolyLinesMerged = true;
                };

                index = groupEnd + 1;
            }

            polylines.Pack();

            return collinearPolyLinesMerged;
        }

        /// <summary>
        /// Joins polylines that meet end to end into longer ones, writing the result into the
        /// surviving polyline and nulling consumed entries, which Pack then handles at the end.
        /// </summary>
        public static void MergeConnectedPolylinesInList(IUniversalDocument universalDocument, List<IBasicPolyline> polylines)
        {
            // Maps each endpoint location to the polylines that start or end there; an entry with
            // more than one polyline marks a joint where a join may be possible.
            var objectsDict = new Dictionary<TLocation, List<IBasicPolyline>>();
            foreach (var polyline in polylines)
            {
                var verticesCount = polyline.GetState_VerticesCount();

                // Polylines with no vertices have no endpoints and are left out of the map.
                if (0 == verticesCount)
                {
                    continue;
                }

                var location1 = polyline.GetState_Vertex(1);
                var location2 = polyline.GetState_Vertex(verticesCount);

                if (!objectsDict.TryGetValue(location1, out var objectsList))
                {
                    objectsList = new List<IBasicPolyline>();
                    objectsDict.Add(location1, objectsList);
                }

                objectsList.Add(polyline);

                // A polyline whose first and last vertex coincide is listed only once under that
                // location, so it does not count as two edges meeting itself.
                if (!location1.IsEqual(location2))
                {
                    if (!objectsDict.TryGetValue(location2, out objectsList))
                    {
                        objectsList = new List<IBasicPolyline>();
                        objectsDict.Add(location2, objectsList);
                    }

                    objectsList.Add(polyline);
                }
            }

            int count = 0;

            // First pass tries to join polylines with the same original, since usually parent object
            // optimization is faster.

            // Second pass tries to join polylines with different originals. That pass is slower(since it
            // deals with container optimization). Not all polylines could be joined on the first pass:
            // for example: polylines A and B have the same original, C has different (or none), A-C connected,
            // B-C connected as well. To resolve such intertwined situation we should have a second pass.

            for (int pass = 0; pass <= 1; pass++)
            {
                // polylines.Count is read on each iteration, but the list only has slots set to
                // null here, never added, so the count does not change during the passes.
                for (int i = 0; i < polylines.Count; i++)
                {
                    var polyline = polylines[i];
                    // Slots of polylines absorbed by an earlier join are null and are skipped.
                    if (null == polyline)
                    {
                        continue;
                    }

                    var verticesCount = polyline.GetState_VerticesCount();
                    if (0 == verticesCount)
                    {
                        continue;
                    }

                    var location1 = polyline.GetState_Vertex(1);
                    if (objectsDict.TryGetValue(location1, out var edges))
                    {
                        // A location with a single entry has nothing to join with, so the search
                        // starts only at shared endpoints.
                        if (edges.Count > 1)
                        {
                            // current grows in place during the search; its end vertex is read
                            // again afterwards because a join may have moved its far endpoint.
                            MergeConnectedPolylinesInList_Dfs(universalDocument, polylines, polyline, location1, edges, objectsDict, pass, ref count);
                        }
                    }

                    var location2 = polyline.GetState_Vertex(verticesCount);
                    if (objectsDict.TryGetValue(location2, out edges))
                    {
                        if (edges.Count > 1)
                        {
                            MergeConnectedPolylinesInList_Dfs(universalDocument, polylines, polyline, location2, edges, objectsDict, pass, ref count);
                        }
                    }
                }
            }

            // Runs after both passes, once every absorbed polyline's slot has been set to null.
            polylines.Pack();
        }

        /// <summary>
        /// Depth-first chaining from currentLocation: each successful join moves current's end to
        /// the far end of the absorbed edge, and the search continues from there. Example: A
        /// (0,0)-(10,0) and B (10,0)-(10,5) share (10,0); A absorbs B to become
        /// (0,0)-(10,0)-(10,5), B is removed from the (10,5) list, A is added there, and the search
        /// resumes at (10,5).
        /// </summary>
        private static void MergeConnectedPolylinesInList_Dfs(IUniversalDocument universalDocument, IList<IBasicPolyline> polylines,
            IBasicPolyline current, TLocation currentLocation, IList<IBasicPolyline> edges,
            IReadOnlyDictionary<TLocation, List<IBasicPolyline>> objectsDict, int pass, ref int count)
        {
            // n is fixed on entry, so entries that deeper calls append to this same list are not
            // visited by this frame.
            for (int i = 0, n = edges.Count; i < n; ++i)
            {
                var edge = edges[i];
                if (null == edge)
                {
                    continue;
                }

                // current appears in its own endpoint list and must not be joined with itself.
                if (edge == current)
                {
                    continue;
                }

                var vertices = edge.GetState_VerticesCount();
                var location1 = edge.GetState_Vertex(1);
                var location2 = edge.GetState_Vertex(vertices);
                // count only tallies the candidates examined across the whole recursion.
                count++;

                // Skip polylines with different originals(first pass) since join operation is very slow.
                if (pass == 0 && !ReferenceEquals(current.GetState_Original(), edge.GetState_Original()))
                {
                    continue;
                }

                if (JoinTwoPolylines(universalDocument, current, edge))
                {
                    // Detach edge from list
                    edges[i] = null;
                    int index = polylines.IndexOf(edge);
                    if (index != -1)
                    {
                        polylines[index] = null;
                    }

                    // Process the vertex join.
                    if (currentLocation.IsEqual(location1))
                    {
                        if (objectsDict.TryGetValue(location2, out var nextEdges))
                        {
                            // Detach edge from list
                            index = nextEdges.IndexOf(edge);
                            if (index != -1)
                            {
                                nextEdges[index] = null;
                            }

                            index = edges.IndexOf(current);
                            if (index != -1)
                            {
                                edges[index] = null;
                            }

                            // Guards against listing current twice when its other end is already
                            // at that location, for example when a loop closes.
                            if (nextEdges.IndexOf(current) == -1)
                            {
                                nextEdges.Add(current);
                            }

                            // Recurses from the new far end so that chains such as A-B-C-D
                            // collapse in one search.
                            MergeConnectedPolylinesInList_Dfs(universalDocument, polylines, current, location2, nextEdges, objectsDict, pass, ref count);
                        }
                    }
                    else
                    {
                        if (objectsDict.TryGetValue(location1, out var nextEdges))
                        {
                            // Detach edge from list
                            index = nextEdges.IndexOf(edge);
                            if (index != -1)
                            {
                                nextEdges[index] = null;
                            }

                            index = edges.IndexOf(current);
                            if (index != -1)
                            {
                                edges[index] = null;
                            }

                            if (nextEdges.IndexOf(current) == -1)
                            {
                                nextEdges.Add(current);
                            }

                            MergeConnectedPolylinesInList_Dfs(universalDocument, polylines, current, location1, nextEdges, objectsDict, pass, ref count);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the connection collection by object kind: wires, buses with signal harnesses, and
        /// harness lines with harness wires each have their own; any other kind gets null, which
        /// IsJoinAvailable treats as having no connection.
        /// </summary>
        private static IConnection GetConnectionForPolyline(IUniversalDocument universalDocument, IBasicPolyline polyline, TLocation location)
        {
            switch (polyline.GetState_ObjectId())
            {
                case TObjectId.eWire:
                    return universalDocument.GetState_WireConnections().GetConnectionAt(location);

                case TObjectId.eBus:
                case TObjectId.eSignalHarness:
                    return universalDocument.GetState_BusConnections().GetConnectionAt(location);

                case TObjectId.eHarnessLine:
                case TObjectId.eHarnessWire:
                    return universalDocument.GetState_HarnessWireConnections().GetConnectionAt(location);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns false for a null collection; otherwise true when any segment info reports the
        /// location as lying on its line.
        /// </summary>
        private static bool IsExistsLineOnConnection(TLocation connectionLocation, IReadOnlyCollection<LineSegmentInfo> lineSegmentInfos)
        {
            return lineSegmentInfos != null &&
                lineSegmentInfos.Any((LineSegmentInfo lineSegmentInfo) => lineSegmentInfo.IsLocationOnLine(connectionLocation));
        }

        /// <summary>
        /// True only for a non-null connection holding three or more objects.
        /// </summary>
        private static bool IsExistsOtherConnections(IConnection connection)
        {
            const int lastSchematicObjectsCount = 2;
            return connection != null && connection.GetState_ObjectsCount() >= lastSchematicObjectsCount + 1;
        }

        private static bool PolyLinesHaveSameOriginal(IBasicPolyline polyline1, IBasicPolyline polyline2)
        {
            return ReferenceEquals(polyline1.GetState_Original(), polyline2.GetState_Original());
        }

        /// <summary>
        /// A join is allowed when both polylines have the same original object, or when a
        /// connection exists at the joint with fewer than three objects. With different originals
        /// and no connection, the join is refused.
        /// </summary>
        private static bool IsJoinAvailable(IBasicPolyline polyline1, IBasicPolyline polyline2, IConnection connection)
        {
            bool available = PolyLinesHaveSameOriginal(polyline1, polyline2);
            available |= connection != null && connection.GetState_ObjectsCount() < 3;

            // Two harness lines or harness wires meeting at a pin connection are never joined,
            // even when the checks above allow it.
            if (polyline1.GetState_ObjectId().OneOf(TObjectId.eHarnessWire, TObjectId.eHarnessLine) &&
                polyline2.GetState_ObjectId().OneOf(TObjectId.eHarnessWire, TObjectId.eHarnessLine) &&
                connection != null && connection.GetState_IsPinConnection())
            {
                available = false;
            }

            return available;
        }

        /// <summary>
        /// Joins two polylines consisted of the different vertices only
        /// </summary>
        /// <param name="universalDocument">universal document</param>
        /// <param name="polyline1">polyline to receive points</param>
        /// <param name="polyline2">polyline to give points</param>
        private static bool JoinTwoPolylines(IUniversalDocument universalDocument, IBasicPolyline polyline1, IBasicPolyline polyline2)
        {
            // polyline2 is only read; all vertices end up in polyline1, and the caller discards
            // polyline2 when this returns true. The four cases are tested in order, so when
            // several endpoint pairs coincide, the first matching case decides the join.
            if (null == polyline1 || null == polyline2)
            {
                return false;
            }

            if (!polyline1.AreCompatibleForOptimization(polyline2))
            {
                return false;
            }

            var verticesCount1 = polyline1.GetState_VerticesCount();
            var verticesCount2 = polyline2.GetState_VerticesCount();
            if (0 == verticesCount1 || 0 == verticesCount2)
            {
                return false;
            }

            // Polylines are joined only at their endpoints; interior vertices never count as a
            // joint.
            var location1_1 = polyline1.GetState_Vertex(1);
            var location2_1 = polyline2.GetState_Vertex(1);

            var collectedPoints = new List<TLocation>();

            // Start meets start: the result is polyline2 reversed followed by polyline1 without
            // its first vertex. Example: p1 (5,0),(10,0) and p2 (5,0),(0,0) give
            // (0,0),(5,0),(10,0).
            if (GeometryUtils.LocationsEqual(location1_1, location2_1))
            {
                var connection = GetConnectionForPolyline(universalDocument, polyline1, location1_1);
                if (!IsJoinAvailable(polyline1, polyline2, connection))
                {
                    return false;
                }

                // polyline1's tail is saved before its vertices are cleared, because it is rebuilt
                // from scratch with polyline2 in front.
                for (int i = 2; i <= verticesCount1; i++)
                {
                    collectedPoints.Add(polyline1.GetState_Vertex(i));
                }

                polyline1.ClearAllVertices();

                var index = 1;
                // Walking polyline2 backwards puts its shared first vertex last, where it joins
                // polyline1's saved tail; the shared point is therefore stored once.
                for (int i = verticesCount2; i >= 1; i--)
                {
                    polyline1.InsertVertex(index);
                    polyline1.SetState_Vertex(index++, polyline2.GetState_Vertex(i));
                }

                foreach (var point in collectedPoints)
                {
                    polyline1.InsertVertex(index);
                    polyline1.SetState_Vertex(index++, point);
                }

                return true;
            }

            var location2_2 = polyline2.GetState_Vertex(verticesCount2);
            // polyline1's start meets polyline2's end: the result is polyline2 in order followed
            // by polyline1's tail, again keeping the shared point once.
            if (GeometryUtils.LocationsEqual(location1_1, location2_2))
            {
                var connection = GetConnectionForPolyline(universalDocument, polyline1, location1_1);
                if (!IsJoinAvailable(polyline1, polyline2, connection))
                {
                    return false;
                }

                for (int i = 2; i <= verticesCount1; i++)
                {
                    collectedPoints.Add(polyline1.GetState_Vertex(i));
                }

                polyline1.ClearAllVertices();

                int index = 1;
                for (int i = 1; i <= verticesCount2; i++)
                {
                    polyline1.InsertVertex(index);
                    polyline1.SetState_Vertex(index++, polyline2.GetState_Vertex(i));
                }

                foreach (var point in collectedPoints)
                {
                    polyline1.InsertVertex(index);
                    polyline1.SetState_Vertex(index++, point);
                }

                return true;
            }

            var location1_2 = polyline1.GetState_Vertex(verticesCount1);
            // polyline1's end meets polyline2's start: polyline2's vertices are appended, with no
            // rebuild needed. The connection lookup uses polyline2's kind and passes the polylines
            // in swapped order to IsJoinAvailable.
            if (GeometryUtils.LocationsEqual(location1_2, location2_1))
            {
                var connection = GetConnectionForPolyline(universalDocument, polyline2, location2_1);
                if (!IsJoinAvailable(polyline2, polyline1, connection))
                {
                    return false;
                }

                var index = verticesCount1 + 1;
                // Skip first vertex.
                for (int i = 2; i <= verticesCount2; i++)
                {
                    polyline1.InsertVertex(index);
                    polyline1.SetState_Vertex(index++, polyline2.GetState_Vertex(i));
                }

                return true;
            }

            // End meets end: polyline2 is appended in reverse, starting from its second-to-last
            // vertex so the shared point is not duplicated.
            if (GeometryUtils.LocationsEqual(location1_2, location2_2))
            {
                var connection = GetConnectionForPolyline(universalDocument, polyline1, location1_2);
                if (!IsJoinAvailable(polyline1, polyline2, connection))
                {
                    return false;
                }

                var index = verticesCount1 + 1;
                // Skip last vertex.
                for (int i = verticesCount2 - 1; i >= 1; i--)
                {
                    polyline1.InsertVertex(index);
                    polyline1.SetState_Vertex(index++, polyline2.GetState_Vertex(i));
                }

                return true;
            }

            // No pair of endpoints coincides, so neither polyline is changed.
            return false;
        }

        /// <summary>
        /// A group is the run of adjacent entries, starting at index, that are non-null horizontal
        /// lines of the same object kind with the same Y at vertex 1. A null or non-horizontal
        /// first entry gives a one-element group, which the overlap removal leaves alone.
        /// </summary>
        private static void GetNextGroupHorizontal(IReadOnlyList<IBasicPolyline> polylines, int index, out int groupStart, out int groupEnd)
        {
            groupStart = index;
            groupEnd = index;

            IBasicPolyline firstPolyline = polylines[index];
            if (firstPolyline is null || !firstPolyline.IsHorizontalLine())
            {
                return;
            }

            // groupEnd is always index + 1 after an extension, so setting index = groupEnd steps
            // forward by one element at a time.
            for (int count = polylines.Count; index + 1 < count; index = groupEnd)
            {
                IBasicPolyline iterPolyline = polylines[index + 1];
                if (iterPolyline is null || firstPolyline.GetState_ObjectId() != iterPolyline.GetState_ObjectId() || !iterPolyline.IsHorizontalLine() ||
                    firstPolyline.GetState_Vertex(1).Y != iterPolyline.GetState_Vertex(1).Y)
                {
                    break;
                }

                groupEnd = index + 1;
            }
        }

        /// <summary>
        /// Vertical counterpart of GetNextGroupHorizontal, matching on X at vertex 1 instead of Y.
        /// </summary>
        private static void GetNextGroupVertical(IList<IBasicPolyline> polylines, int index, out int groupStart, out int groupEnd)
        {
            groupStart = index;
            groupEnd = index;

            IBasicPolyline firstPolyline = polylines[index];
            if (firstPolyline is null || !firstPolyline.IsVerticalLine())
            {
                return;
            }

            for (int count = polylines.Count; index + 1 < count; index = groupEnd)
            {
                IBasicPolyline iterPolyline = polylines[index + 1];
                if (iterPolyline is null || firstPolyline.GetState_ObjectId() != iterPolyline.GetState_ObjectId() || !iterPolyline.IsVerticalLine() ||
                    firstPolyline.GetState_Vertex(1).X != iterPolyline.GetState_Vertex(1).X)
                {
                    break;
                }

                groupEnd = index + 1;
            }
        }

        /// <summary>
        /// True only when the first length is strictly shorter; on a tie the first polyline stays
        /// the one that receives the merged span.
        /// </summary>
        private static bool LengthDependentSwap(int lengthL1, int lengthL2) => lengthL1 < lengthL2;

        /// <summary>
        /// Compares every pair in the group. When two horizontal segments overlap, the longer one
        /// is stretched over both spans and the shorter one's slot is set to null. Only vertices 1
        /// and 2 are read, so the entries are expected to be the two-vertex segments made by
        /// ConvertPolyLineIntoSegments. Example: A spans x 0..10 and B spans x 8..20; B is longer,
        /// so B becomes 0..20 and A's slot (i) is set to null.
        /// </summary>
        private static bool RemoveOverlapsHorizontal(IList<IBasicPolyline> polylines, int groupStart, int groupEnd)
        {
            var removeOverlaps = false;
            var resultsSwapped = false;

            for (int i = groupStart; i <= groupEnd; i++)
            {
                for (int j = i + 1; j <= groupEnd; j++)
                {
                    // Slots are reread on each pair, so once slot i has been set to null the rest
                    // of its inner loop skips every comparison.
                    IBasicPolyline polyline1 = polylines[i];
                    IBasicPolyline polyline2 = polylines[j];

                    if (!(polyline1 is null) && !(polyline2 is null) && polyline1.HorizontalLinesOverlapEx(polyline2, ref resultsSwapped))
                    {
                        int l1 = polyline1.GetState_Vertex(1).X;
                        int l2 = polyline1.GetState_Vertex(2).X;
                        int l3 = polyline2.GetState_Vertex(1).X;
                        int l4 = polyline2.GetState_Vertex(2).X;

                        var resultValueMin = Math.Min(Math.Min(l1, l2), Math.Min(l3, l4));
                        var resultValueMax = Math.Max(Math.Max(l1, l2), Math.Max(l3, l4));

                        // The flag set by HorizontalLinesOverlapEx is overwritten here; only the
                        // length comparison decides which polyline survives.
                        resultsSwapped = LengthDependentSwap(Math.Abs(l1 - l2), Math.Abs(l3 - l4));

                        // Make sure polyline1 is the longest polyline or we could edit wrong polyline.
                        if (resultsSwapped)
                        {
                            IBasicPolyline tmp = polyline2;
                            polyline2 = polyline1;
                            polyline1 = tmp;
                        }

                        polyline1.SetPolylineX1(resultValueMin);
                        polyline1.SetPolylineX2(resultValueMax);

                        // After the swap, the shorter polyline sits at index i when swapped and at
                        // j otherwise, so it is always the shorter polyline that is dropped.
                        polylines[resultsSwapped ? i : j] = null;
                        removeOverlaps = true;
                    }
                }
            }

            return removeOverlaps;
        }

        /// <summary>
        /// Vertical counterpart of RemoveOverlapsHorizontal, working on Y coordinates; the longer
        /// segment absorbs the span of both and the shorter slot is set to null.
        /// </summary>
        private static bool RemoveOverlapsVertical(IList<IBasicPolyline> polylines, int groupStart, int groupEnd)
        {
            var removeOverlaps = false;
            var resultsSwapped = false;

            for (int i = groupStart; i <= groupEnd; i++)
            {
                for (int j = i + 1; j <= groupEnd; j++)
                {
                    IBasicPolyline polyline1 = polylines[i];
                    IBasicPolyline polyline2 = polylines[j];

                    if (!(polyline1 is null) && !(polyline2 is null) && polyline1.VerticalLinesOverlapEx(polyline2, ref resultsSwapped))
                    {
                        int l1 = polyline1.GetState_Vertex(1).Y;
                        int l2 = polyline1.GetState_Vertex(2).Y;
                        int l3 = polyline2.GetState_Vertex(1).Y;
                        int l4 = polyline2.GetState_Vertex(2).Y;

                        // Store Max and Min boundaries
                        var resultValueMin = Math.Min(Math.Min(l1, l2), Math.Min(l3, l4));
                        var resultValueMax = Math.Max(Math.Max(l1, l2), Math.Max(l3, l4));

                        resultsSwapped = LengthDependentSwap(Math.Abs(l1 - l2), Math.Abs(l3 - l4));

                        // Make sure polyline1 is the longest polyline or we could edit wrong polyline.
                        if (resultsSwapped)
                        {
                            IBasicPolyline tmp = polyline2;
                            polyline2 = polyline1;
                            polyline1 = tmp;
                        }

                        polyline1.SetPolylineY1(resultValueMin);
                        polyline1.SetPolylineY2(resultValueMax);

                        polylines[resultsSwapped ? i : j] = null;
                        removeOverlaps = true;
                    }
                }
            }

            return removeOverlaps;
        }

        #endregion


        /// <summary>
        /// Only objects of the requested kind that are also polylines are split; the sources are
        /// not recorded anywhere.
        /// </summary>
        private static void GatherAndConvertObjectsToOptimizeFromChangingList(
            TObjectId objectId,
            IList<IBasicPolyline> newList,
            IEnumerable<IGraphicalObject> changingList)
        {
            foreach (var basicPolyline in changingList
                .Where(obj => obj.GetState_ObjectId() == objectId)
                .OfType<IBasicPolyline>())
            {
                ConvertPolyLineIntoSegments(basicPolyline, newList, null);
            }
        }

        /// <summary>
        /// Multi-vertex polylines are never matched; a segment counts as existing when both of its
        /// vertices lie on one existing segment of the same kind, according to
        /// GeometryUtils.LocationOnLine.
        /// </summary>
        private static bool BelongsToExistingSegment(TObjectId objectId, IBasicPolyline polyLine, IEnumerable<Segment> existingSegments)
        {
            if (polyLine.GetState_VerticesCount() != 2)
            {
                return false;
            }

            foreach (var segment in existingSegments)
            {
                if (segment.ObjectId == objectId && GeometryUtils.LocationOnLine(segment.StartLocation, segment.EndLocation, polyLine.GetState_Vertex(1)) &&
                    GeometryUtils.LocationOnLine(segment.StartLocation, segment.EndLocation, polyLine.GetState_Vertex(2)))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Matching entries are first set to null and then removed in one RemoveAll, so the loop
        /// indexes stay valid while it runs.
        /// </summary>
        private static void RemoveExistingSegments(TObjectId objectId, List<IBasicPolyline> newList, IReadOnlyCollection<Segment> existingSegments)
        {
            for (int i = 0, n = newList.Count; i < n; i++)
            {
                if (null != newList[i] && BelongsToExistingSegment(objectId, newList[i], existingSegments))
                {
                    newList[i] = null;
                }
            }

            newList.RemoveAll(i => null == i);
        }

        /// <summary>
        /// Non-redundant entries are passed to drawingLinesList after their list index i has been
        /// added to their unique id, so entries split from one source, which share an id, get
        /// different ids. Redundant entries are discarded and null entries are skipped.
        /// </summary>
        private static void AddNewPolyLines(List<IBasicPolyline> newList, ICollection<IBasicPolyline> drawingLinesList)
        {
            for (int i = 0, n = newList.Count; i < n; i++)
            {
                if (null != newList[i])
                {
                    if (!newList[i].IsRedundant())
                    {
                        newList[i].SetState_UniqueId(newList[i].GetState_UniqueId() + i);
                        drawingLinesList.Add(newList[i]);
                    }
                    else
                    {
                        newList[i] = null;
                    }
                }
            }

            newList.RemoveAll(i => null == i);
        }

        /// <summary>
        /// New-path pipeline: split the changing objects, drop pieces already covered by existing
        /// segments, merge overlaps, join connected pieces, then hand over the survivors. The
        /// document is only read, for its connection collections, and the method does nothing
        /// unless it is an IUniversalDocument.
        /// </summary>
        public static void OptimizePolyLinesOfType(TObjectId objectId,
            ISchDocument document,
            IEnumerable<IGraphicalObject> changingList,
            IReadOnlyCollection<Segment> existingSegments,
            List<IBasicPolyline> drawingLinesList)
        {
            if (!(document is IUniversalDocument universalDocument))
            {
                return;
            }

            var newList = new List<IBasicPolyline>();
            GatherAndConvertObjectsToOptimizeFromChangingList(objectId, newList, changingList);
            RemoveExistingSegments(objectId, newList, existingSegments);
            MergeCollinearPolylinesInList(newList);
            MergeConnectedPolylinesInList(universalDocument, newList);
            AddNewPolyLines(newList, drawingLinesList);
        }

        #endregion

        #region Legacy path

        /// <summary>
        /// Scans the sheet for the requested kind and for schematic blocks. Loose polylines other
        /// than objectToMove are split into newList, with their sources recorded in oldList; reuse
        /// objects inside blocks go whole, unsplit, into schematicBlocksList.
        /// </summary>
        private static void GatherAndConvertObjectsToOptimize(
            TObjectId objectId,
            ISchDocument document,
            IList<IBasicPolyline> oldList,
            IList<IBasicPolyline> newList,
            IList<IBasicPolyline> schematicBlocksList,
            IGraphicalObject objectToMove)
        {
            var objectsSet = new TObjectSet(objectId, TObjectId.eSchematicBlock);
            var itrMainObjects = new SchIterator(document, TLookupDepth.eLookupSheet, objectsSet);

            foreach (var obj in itrMainObjects.GetObjects<IGraphicalObject>())
            {
                if (obj is IBasicPolyline polyLine)
                {
                    // objectToMove is compared by reference and may be null, in which case nothing
                    // is excluded.
                    if ((objectToMove == null) || (objectToMove != obj))
                    {
                        ConvertPolyLineIntoSegments(polyLine, newList, oldList);
                    }
                }
                else
                {
                    if (obj is SchSchematicBlock schematicBlock)
                    {
                        schematicBlock.ForEachReuseObject<IBasicPolyline>(objectId, reuseObj =>
                        {
                            if (objectToMove == null || objectToMove != reuseObj)
                            {
                                schematicBlocksList.Add(reuseObj);
                            }
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Adds one LineSegmentInfo for every pair of consecutive vertices of every polyline of
        /// that kind on the sheet.
        /// </summary>
        private static void FillLineSegmentInfoList(TObjectId objectId, ISchDocument document, ICollection<LineSegmentInfo> segmentInfos)
        {
            var itrMainObjects = new SchIterator(document, TLookupDepth.eLookupSheet, objectId);

            foreach (var polyline in itrMainObjects.GetObjects<IBasicPolyline>())
            {
                var verticesCount = polyline.GetState_VerticesCount();

                for (int i = 1; i < verticesCount; i++)
                {
                    segmentInfos.Add(new LineSegmentInfo(polyline.GetState_Vertex(i), polyline.GetState_Vertex(i + 1)));
                }
            }
        }

        /// <summary>
        /// Legacy pipeline: gather and split, optionally break at moved components, merge collinear
        /// pieces, join connected pieces, then trim pieces lying on reuse-block wires. The result
        /// is true when the collinear merge or the trimming changed anything; the connected merge
        /// does not affect it.
        /// </summary>
        public static bool PerformWireOptimization(TObjectId objectId, ISchDocument document, IList<IBasicPolyline> oldList, List<IBasicPolyline> newList, IGraphicalObject objectToMove, IReadOnlyList<IGraphicalObject> mainMoveObjects)
        {
            var schematicBlocksList = new List<IBasicPolyline>();
            GatherAndConvertObjectsToOptimize(objectId, document, oldList, newList, schematicBlocksList, objectToMove);

            bool needReoptimize;

            // maybe, there is not always a need to break polylines
            if (IoCProvider.Resolve<IPreferences>().Get_ComponentsCutWires())
            {
                // Only components, harness splices and harness layout connection points break
                // lines, and only when the preference that lets components cut wires is enabled.
                foreach (var mainMoveObject in mainMoveObjects)
                {
                    if (mainMoveObject is ISchComponent || mainMoveObject is ISchHarnessSplice || mainMoveObject is ISchHarnessLayoutConnectionPoint)
                    {
                        BreakPolylinesWithObject(newList, mainMoveObject);
                    }
                }
            }

            // Harness wires skip the collinear merge, so for them the result can only come from
            // the trimming step below.
            needReoptimize = objectId != TObjectId.eHarnessWire ? MergeCollinearPolylinesInList(newList) : false;

            // 3rd step
            if (document is IUniversalDocument universalDocument)
            {
                MergeConnectedPolylinesInList(universalDocument, newList);
            }

            // 4th step
            if (newList.Any() && schematicBlocksList.Any())
            {
                needReoptimize |= RemoveOrTrimLastSegmentsFromRegularWireIfOnReuseBlockWire(newList, schematicBlocksList);
            }

            return needReoptimize;
        }

        /// <param name="regularWires">regular wires incoming to the reuse block</param>
        /// <param name="schematicBlockWires">wires inside the reuse block</param>
        /// <returns>returns true if there were traces of both reuse block wires and regular wires</returns>
        private static bool RemoveOrTrimLastSegmentsFromRegularWireIfOnReuseBlockWire(
            List<IBasicPolyline> regularWires,
            List<IBasicPolyline> schematicBlockWires)
        {
            var needReoptimize = false;
            var vertexIndex = 1;
            foreach (var regularWire in regularWires)
            {
                var stayInLoop = true;
                while (stayInLoop)
                {
                    stayInLoop = false;
                    // Moving vertex 1 to the crossing location shortens the first segment until it
                    // no longer partly overlaps.
                    while (IsSegmentPartiallyOnAnyPolyLineSegment(regularWire.GetState_Vertex(1), regularWire.GetState_Vertex(2), schematicBlockWires, out var crossLocation))
                    {
                        regularWire.SetState_Vertex(1, crossLocation);
                        needReoptimize = true;
                        stayInLoop = true;
                    }
                    // Removing vertex 1 makes the old second segment the new first one; the count
                    // check stops once fewer than two vertices remain.
                    while (regularWire.GetState_VerticesCount() >= 2 && IsWholeSegmentOnAnyPolyLineSegment(regularWire.GetState_Vertex(1), regularWire.GetState_Vertex(2), schematicBlockWires))
                    {
                        vertexIndex = 1;
                        regularWire.RemoveVertex(ref vertexIndex);
                        needReoptimize = true;
                        stayInLoop = true;
                    }
                }

                stayInLoop = true;
                while (stayInLoop)
                {
                    stayInLoop = false;
                    // vertexIndex is taken again each round because the vertex count may have
                    // dropped; the same trimming is then applied to the last segment.
                    vertexIndex = regularWire.GetState_VerticesCount();
                    while (IsSegmentPartiallyOnAnyPolyLineSegment(regularWire.GetState_Vertex(vertexIndex), regularWire.GetState_Vertex(vertexIndex - 1), schematicBlockWires, out var crossLocation))
                    {
                        regularWire.SetState_Vertex(vertexIndex, crossLocation);
                        needReoptimize = true;
                        stayInLoop = true;
                    }
                    while (vertexIndex > 1 && IsWholeSegmentOnAnyPolyLineSegment(regularWire.GetState_Vertex(vertexIndex - 1), regularWire.GetState_Vertex(vertexIndex), schematicBlockWires))
                    {
                        // vertexIndex is passed by reference, so RemoveVertex sets the index used
                        // by the next check.
                        regularWire.RemoveVertex(ref vertexIndex);
                        needReoptimize = true;
                        stayInLoop = true;
                    }
                }
            }

            return needReoptimize;
        }

        /// <summary>
        /// True when both endpoints lie on the same segment of any polyline in the list; a match
        /// split across two different segments does not count.
        /// </summary>
        private static bool IsWholeSegmentOnAnyPolyLineSegment(TLocation loc1, TLocation loc2, List<IBasicPolyline> polylines)
        {
            foreach (var polyline in polylines)
            {
                for (int j = 2, m = polyline.GetState_VerticesCount(); j <= m; j++)
                {
                    var polylineLoc1 = polyline.GetState_Vertex(j - 1);
                    var polylineLoc2 = polyline.GetState_Vertex(j);

                    if (GeometryUtils.IsPointOnLineSegment(loc1, polylineLoc1, polylineLoc2, true) &&
                        GeometryUtils.IsPointOnLineSegment(loc2, polylineLoc1, polylineLoc2, true))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Reports the first partial overlap found, with the crossing point from GeometryUtils;
        /// when there is none, crossLocation is left as a default TLocation and the result is
        /// false.
        /// </summary>
        private static bool IsSegmentPartiallyOnAnyPolyLineSegment(TLocation loc1, TLocation loc2, List<IBasicPolyline> polylines, out TLocation crossLocation)
        {
            crossLocation = new TLocation();
            foreach (var polyline in polylines)
            {
                for (int j = 2, m = polyline.GetState_VerticesCount(); j <= m; j++)
                {
                    var polylineLoc1 = polyline.GetState_Vertex(j - 1);
                    var polylineLoc2 = polyline.GetState_Vertex(j);

                    if (GeometryUtils.IsLine1PartiallyOnLine2(loc1, loc2, polylineLoc1, polylineLoc2, out crossLocation))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The object's bounding rectangle is computed once and shared by every line test. n is
        /// fixed before the loop, so pieces appended by a break are not broken again in this call.
        /// </summary>
        public static void BreakPolylinesWithObject(IList<IBasicPolyline> lineSegments, IGraphicalObject graphicalObject)
        {
            var breakObjectQuery = new BrNoParameterNoHiddenObject(graphicalObject);
            var objectRect = breakObjectQuery.Calculate();

            for (int i = 0, n = lineSegments.Count(); i < n; i++)
            {
                var originalLine = lineSegments[i].GetState_Original() as IGraphicalObject;

                // A long general field of 10 marks a wire that comes from a reuse block definition;
                // such a line cannot be broken
                if (originalLine != null &&
                    originalLine.GetState_LongGeneralField() == 10)
                {
                    continue;
                }

                // The line in the list is shortened in place; a non-null result is the extra piece
                // that goes past the object and is appended to the list.
                var newSegment = BreakLineWithObject(lineSegments[i], graphicalObject, objectRect);

                if (newSegment != null)
                {
                    lineSegments.Add(newSegment);
                }
            }
        }

        /// <summary>
        /// True when any object at the hot spot is a pin whose orientation is one of the given
        /// values.
        /// </summary>
        private static bool HasDesiredPin(ISafeInterfaceList objects, TRotationBy90[] rotateValues)
        {
            for (int i = 0, n = objects.GetCount_ISafeInterfaceList(); i < n; i++)
            {
                if (objects.Get_ISafeInterfaceList(i) is ISchPin pin && 
                    pin.GetState_Orientation().OneOf(rotateValues))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Only horizontal or vertical lines whose bounding box touches the object are considered.
        /// The line is broken when exactly two of the object's hot spots hit it, or, for splices
        /// and harness layout connection points, when exactly one does. Only vertices 1 and 2 are
        /// used, so the input is a two-vertex segment.
        /// </summary>
        private static IBasicPolyline BreakLineWithObject(IBasicPolyline polyline, IGraphicalObject graphicalObject, TCoordRect objectRect)
        {
            if (!polyline.IsHorizontalLine() && !polyline.IsVerticalLine())
            {
                return null;
            }

            if (!GeometryUtils.RectTouchRect(objectRect, polyline.GetState_OwnBoundingRectangle()))
            {
                return null;
            }

            var hotSpotArray = new HotSpotArray();
            hotSpotArray.AddObjectHotSpots(graphicalObject);

            const int intersectPointTolerance = 300000;

            int hotSpotsFoundCount = 0;
            int pinHotSpotIndex1 = 0;
            int pinHotSpotIndex2 = 0;
            TLocation pinHotSpot1 = default(TLocation);
            TLocation pinHotSpot2 = default(TLocation);

            // Hot spot indexes are 1-based. A third hit resets the count to zero and ends the
            // search, so an object with three or more hot spots on the line does not break it.
            for (int i = 1, n = hotSpotArray.GetState_Count(); i <= n; i++)
            {
                var hotSpot = hotSpotArray.GetState_HotSpot(i);
                if (GeometryUtils.HitLineSegment(hotSpot, polyline.GetState_Vertex(1), polyline.GetState_Vertex(2), 0, intersectPointTolerance))
                {
                    if (hotSpotsFoundCount == 0)
                    {
                        hotSpotsFoundCount++;
                        pinHotSpot1 = hotSpot;
                        pinHotSpotIndex1 = i;
                    }
                    else if (hotSpotsFoundCount == 1)
                    {
                        hotSpotsFoundCount++;
                        pinHotSpot2 = hotSpot;
                        pinHotSpotIndex2 = i;
                    }
                    else
                    {
                        hotSpotsFoundCount = 0;
                        break;
                    }
                }
            }

            // When one of the two hits sits on an end of the line, the pin orientations decide
            // whether the break is cancelled.
            if (hotSpotsFoundCount == 2 && 
                (GeometryUtils.LocationsEqual(pinHotSpot1, polyline.GetState_Vertex(1), intersectPointTolerance) ||
                 GeometryUtils.LocationsEqual(pinHotSpot1, polyline.GetState_Vertex(2), intersectPointTolerance) ||
                 GeometryUtils.LocationsEqual(pinHotSpot2, polyline.GetState_Vertex(1), intersectPointTolerance) ||
                 GeometryUtils.LocationsEqual(pinHotSpot2, polyline.GetState_Vertex(2), intersectPointTolerance)))
            {
                if (polyline.IsVerticalLine())
                {
                    // A vertical line is not broken when both pins are oriented at 0 or 180; a
                    // horizontal line is not broken when both are at 90 or 270.
                    if (HasDesiredPin(hotSpotArray.GetState_HotSpotObjects(pinHotSpotIndex1), new[] { TRotationBy90.eRotate0, TRotationBy90.eRotate180 })
                        && HasDesiredPin(hotSpotArray.GetState_HotSpotObjects(pinHotSpotIndex2), new[] { TRotationBy90.eRotate0, TRotationBy90.eRotate180 }))
                    {
                        hotSpotsFoundCount = 0;
                    }
                }
                else if (polyline.IsHorizontalLine() && HasDesiredPin(hotSpotArray.GetState_HotSpotObjects(pinHotSpotIndex1), new[] { TRotationBy90.eRotate90, TRotationBy90.eRotate270 }) &&
                             HasDesiredPin(hotSpotArray.GetState_HotSpotObjects(pinHotSpotIndex2), new[] { TRotationBy90.eRotate90, TRotationBy90.eRotate270 }))
                {
                    hotSpotsFoundCount = 0;
                }
            }

            if (hotSpotsFoundCount == 2)
            {
                return BreakPolylineAtPoints(polyline, pinHotSpot1, pinHotSpot2);
            }
            else if (hotSpotsFoundCount == 1 && (graphicalObject is ISchHarnessSplice || graphicalObject is ISchHarnessLayoutConnectionPoint))
            {
                // For a single hit on a splice or connection point, a pin connection is added at
                // the hot spot, and the line is split at that one point, since min and max are
                // equal.
                if (polyline.GetOwnerDocumentExt() is IUniversalDocument document)
                {
                    document.GetState_HarnessWireConnections().AddConnectionWithPin(pinHotSpot1, true);
                    return BreakPolylineAtPoints(polyline, pinHotSpot1, pinHotSpot1);
                }
            }

            return null;
        }

        /// <summary>
        /// Cuts the span between the two locations out of an axis-aligned line. If the span touches
        /// either end of the line, that end is trimmed and null is returned; otherwise the original
        /// keeps the low part and a new replica takes the high part. Example: a line over x 0..100
        /// with points at 40 and 60 becomes 0..40 plus a new 60..100; with a single point at 50 it
        /// becomes 0..50 plus 50..100.
        /// </summary>
        private static IBasicPolyline BreakPolylineAtPoints(IBasicPolyline polyline, TLocation location1, TLocation location2)
        {
            if (polyline.IsHorizontalLine())
            {
                int x1Coord = Math.Min(polyline.GetState_Vertex(1).X, polyline.GetState_Vertex(2).X);
                int x2Coord = Math.Max(polyline.GetState_Vertex(1).X, polyline.GetState_Vertex(2).X);
                int pinHotPointMinX = Math.Min(location1.X, location2.X);
                int pinHotPointMaxX = Math.Max(location1.X, location2.X);

                // undraw a line of a minimal length
                if (x1Coord == pinHotPointMinX)
                {
                    polyline.SetPolylineX1(pinHotPointMaxX);
                    polyline.SetPolylineX2(x2Coord);
                    return null;
                }

                if (x2Coord == pinHotPointMaxX)
                {
                    polyline.SetPolylineX1(x1Coord);
                    polyline.SetPolylineX2(pinHotPointMinX);
                    return null;
                }

                // The replica is made before the original is shortened, so it starts with the full
                // coordinates and only its X range is then set.
                IBasicPolyline newPolyline = (IBasicPolyline)polyline.I_Replicate_ForgetOriginal();
                polyline.SetPolylineX1(x1Coord);
                polyline.SetPolylineX2(pinHotPointMinX);

                newPolyline.SetPolylineX1(pinHotPointMaxX);
                newPolyline.SetPolylineX2(x2Coord);

                return newPolyline;
            }
            else if (polyline.IsVerticalLine())
            {
                int y1Coord = Math.Min(polyline.GetState_Vertex(1).Y, polyline.GetState_Vertex(2).Y);
                int y2Coord = Math.Max(polyline.GetState_Vertex(1).Y, polyline.GetState_Vertex(2).Y);
                int pinHotPointMinY = Math.Min(location1.Y, location2.Y);
                int pinHotPointMaxY = Math.Max(location1.Y, location2.Y);

                // undraw a line of a minimal length
                if (y1Coord == pinHotPointMinY)
                {
                    polyline.SetPolylineY1(pinHotPointMaxY);
                    polyline.SetPolylineY2(y2Coord);
                    return null;
                }

                if (y2Coord == pinHotPointMaxY)
                {
                    polyline.SetPolylineY1(y1Coord);
                    polyline.SetPolylineY2(pinHotPointMinY);
                    return null;
                }

                // Same split for vertical lines, using Y coordinates.
                IBasicPolyline newPolyline = (IBasicPolyline)polyline.I_Replicate_ForgetOriginal();
                polyline.SetPolylineY1(y1Coord);
                polyline.SetPolylineY2(pinHotPointMinY);

                newPolyline.SetPolylineY1(pinHotPointMaxY);
                newPolyline.SetPolylineY2(y2Coord);

                return newPolyline;
            }

            return null;
        }

        internal static bool OptimizePolyLinesOfType(TObjectId objectId, ISchDocument document, IGraphicalObject objectToMove, IReadOnlyList<IGraphicalObject> mainMoveObjects)
        {
            List<IBasicPolyline> oldList = new List<IBasicPolyline>();
            List<IBasicPolyline> newList = new List<IBasicPolyline>();
            // Fills both lists, then reconciles them with the document; the returned flag reports
            // only whether the optimization itself changed geometry.
            var result = PerformWireOptimization(objectId, document, oldList, newList, objectToMove, mainMoveObjects);

            UpdateOldPolylinesOrRegisterNewPolyLines(oldList, newList, document);
            return result;
        }

        /// <summary>
        /// When the first run changes geometry and a callback is given, the callback runs and then
        /// the optimization runs exactly once more; the second run's result is ignored.
        /// </summary>
        internal static void OptimizePolyLinesOfType(TObjectId objectId, ISchDocument document, IGraphicalObject objectToMove, IReadOnlyList<IGraphicalObject> mainMoveObjects, Action performSpatialAnalysis)
        {
            if (OptimizePolyLinesOfType(objectId, document, objectToMove, mainMoveObjects) && performSpatialAnalysis != null)
            {
                performSpatialAnalysis();
                OptimizePolyLinesOfType(objectId, document, objectToMove, mainMoveObjects);
            }
        }

        /// <summary>
        /// Clears both marker fields, including the LongGeneralField that BreakPolylinesWithObject
        /// checks on originals, for every non-null entry.
        /// </summary>
        private static void ResetMarkersOnOptimize(IList<IBasicPolyline> list)
        {
            list.ForEach(item =>
            {
                item?.SetState_GeneralField(0);
                item?.SetState_LongGeneralField(0);
            });
        }

        /// <summary>
        /// Clears only GeneralField, which UpdateOldPolylinesOrRegisterNewPolyLines and
        /// MergeConnectedPolylinesInTwoLists use as a temporary "matched" or "visited" flag.
        /// </summary>
        private static void ResetMarkers(IList<IBasicPolyline> list)
        {
            list.ForEach(item =>
            {
                item?.SetState_GeneralField(0);
            });
        }

        /// <summary>
        /// Pairs old sources with new results that have identical vertices and marks each pair with
        /// GeneralField 1. Unmarked old polylines are unregistered, while unmarked, non-redundant
        /// new ones are registered, so unchanged geometry keeps its existing objects. Markers are
        /// cleared at both the start and the end.
        /// </summary>
        private static void UpdateOldPolylinesOrRegisterNewPolyLines(IList<IBasicPolyline> oldList, IList<IBasicPolyline> newList, ISchDocument document)
        {
            ResetMarkersOnOptimize(oldList);
            ResetMarkersOnOptimize(newList);

            // Endpoint index of the new polylines, built the same way as in
            // MergeConnectedPolylinesInList, so each old polyline is compared only with new ones
            // that share one of its endpoints.
            var polylinesDict = new Dictionary<TLocation, List<IBasicPolyline>>();
            foreach (var polyline in newList.Where(polyline => null != polyline))
            {
                var verticesCount = polyline.GetState_VerticesCount();

                if (0 == verticesCount)
                {
                    continue;
                }

                var location1 = polyline.GetState_Vertex(1);
                var location2 = polyline.GetState_Vertex(verticesCount);

                if (!polylinesDict.TryGetValue(location1, out var polylinesList))
                {
                    polylinesList = new List<IBasicPolyline>();
                    polylinesDict.Add(location1, polylinesList);
                }

                polylinesList.Add(polyline);

                if (!location1.IsEqual(location2))
                {
                    if (!polylinesDict.TryGetValue(location2, out polylinesList))
                    {
                        polylinesList = new List<IBasicPolyline>();
                        polylinesDict.Add(location2, polylinesList);
                    }

                    polylinesList.Add(polyline);
                }
            }

            foreach (var oldPolyline in oldList.Where(polyline => null != polyline))
            {
                var verticesCount = oldPolyline.GetState_VerticesCount();
                var location1 = oldPolyline.GetState_Vertex(1);

                if (polylinesDict.TryGetValue(location1, out var polylinesList))
                {
                    foreach (var polylineFromList in polylinesList)
                    {
                        // A cheap vertex-count check runs before VerticesMatch; both ends are
                        // searched, so a match stored under either endpoint is found.
                        if (verticesCount != polylineFromList.GetState_VerticesCount())
                        {
                            continue;
                        }

                        if (oldPolyline.VerticesMatch(polylineFromList))
                        {
                            oldPolyline.SetState_GeneralField(1);
                            polylineFromList.SetState_GeneralField(1);
                        }
                    }
                }

                var location2 = oldPolyline.GetState_Vertex(verticesCount);

                if (polylinesDict.TryGetValue(location2, out polylinesList))
                {
                    foreach (var polylineFromList in polylinesList)
                    {
                        if (verticesCount != polylineFromList.GetState_VerticesCount())
                        {
                            continue;
                        }

                        if (oldPolyline.VerticesMatch(polylineFromList))
                        {
                            oldPolyline.SetState_GeneralField(1);
                            polylineFromList.SetState_GeneralField(1);
                        }
                    }
                }
            }

            foreach (var polyline in oldList.Where(polyline => null != polyline && polyline.GetState_GeneralField() != 1))
            {
                document.I_UnRegisterFromDocument(polyline);
            }

            for (int i = 0; i < newList.Count; i++)
            {
                var item = newList[i];
                if (null != item)
                {
                    // A new polyline identical to an old one is not registered, because the old
                    // object stays in the document; that entry is then set to null together with
                    // the redundant ones.
                    if (item.GetState_GeneralField() != 1 && !item.IsRedundant())
                    {
                        // A clashing unique id is replaced by a freshly generated one; only in
                        // that case is the harness designator reset as well.
                        bool isIdUnique = document.IsIDUnique(item.GetState_UniqueId(), item);
                        if (!isIdUnique)
                            item.SetState_UniqueId(document.GenerateUniqueID());

                        document.I_RegisterInDocument(item);
                        ResetHarnessLineParameters(item, !isIdUnique);
                    }
                    else
                    {
                        newList[i] = null;
                    }
                }
            }

            ResetMarkers(oldList);
            ResetMarkers(newList);
        }

        /// <summary>
        /// Returns without any change for kinds other than harness lines and harness wires. For
        /// those, designator, comment and parameter positions are reset, and the designator itself only
        /// when resetDesignator is true.
        /// </summary>
        public static void ResetHarnessLineParameters(IBasicPolyline polyline, bool resetDesignator)
        {
            if (!polyline.GetState_ObjectId().OneOf(TObjectId.eHarnessLine, TObjectId.eHarnessWire))
            {
                return;
            }

            if (polyline is ISchHarnessDesignatedLine schHarnessEntry)
            {
                schHarnessEntry.ResetDesignatorAndCommentPosition();
            }

            if (polyline is IParametrizedGroup parametrizedGroup)
            {
                parametrizedGroup.ResetAllSchParametersPosition();
            }

            // IDesignatorOwner is checked with a cast, so kinds that are not designator owners are
            // skipped without error.
            if (resetDesignator)
            {
                (polyline as IDesignatorOwner)?.ResetDesignator();
            }
        }

        /// <summary>
        /// Adds one LineSegment per pair of consecutive vertices, tagged with the 1-based index of
        /// the pair's first vertex; three vertices give segments with SegmentIndex 1 and 2.
        /// </summary>
        public static void ConvertToLineSegments(IBasicPolyline polyline,
            List<LineSegment> segments)
        {
            for (int i = 1, n = polyline.GetState_VerticesCount(); i < n; i++)
            {
                segments.Add(new LineSegment(
                    polyline.GetState_Vertex(i),
                    polyline.GetState_Vertex(i + 1),
                    polyline) { SegmentIndex = i });
            }
        }

        #endregion

        #region Common methods

        public static bool HarnessSpliceShouldBeInserted(ISchDocument document) => document.IsHarnessDocumentObjectIdEx(out _);

        /// <summary>
        /// Returns the first splice in the hot spot's object list; a null list gives false and a
        /// null splice.
        /// </summary>
        private static bool ContainsSplice(ISafeInterfaceList objects, out ISchHarnessSplice foundSplice)
        {
            foundSplice = null;
            if (objects == null)
            {
                return false;
            }

            bool containsSplice = false;
            for (int i = 0, n = objects.GetCount_ISafeInterfaceList(); i < n; i++)
            {
                if (objects.Get_ISafeInterfaceList(i) is ISchHarnessSplice splice)
                {
                    foundSplice = splice;
                    containsSplice = true;
                    break;
                }
            }

            return containsSplice;
        }

        /// <summary>
        /// A null list gives false, but an empty list gives true, because the loop finds no object
        /// that is not a parameter.
        /// </summary>
        private static bool ContainsOnlyParameters(ISafeInterfaceList objects)
        {
            if (objects == null)
            {
                return false;
            }

            for (int i = 0, n = objects.GetCount_ISafeInterfaceList(); i < n; i++)
            {
                if (!(objects.Get_ISafeInterfaceList(i) is ISchParameter))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// For each hot spot, every wire crossing it is split there, and in harness documents
        /// splices may be placed at the new vertices or at T corners. Cross-overs are recalculated
        /// at the end when the preference for displaying them is enabled.
        /// </summary>
        public static void BreakWiresAtHotSpots(LineList lineList,
            IHotSpotArray hotSpotArray,
            ISchDocument document,
            Action<IGraphicalObject> beforeUpdate,
            Action<IGraphicalObject> afterUpdate,
            bool insertSplice,
            IGraphicalObject graphicalObject,
            List<IGraphicalObject> objectsToCheck)
        {
            // When the object being processed is a harness wire, its first and last vertex are
            // noted so that splices are inserted only at its ends.
            var harnessWire = graphicalObject as ISchHarnessWire;
            var location1 = default(TLocation);
            var location2 = default(TLocation);
            if (harnessWire != null)
            {
                int vertices = harnessWire.GetState_VerticesCount();
                if (vertices > 0)
                {
                    location1 = harnessWire.GetState_Vertex(1);
                    location2 = harnessWire.GetState_Vertex(vertices);
                }
            }

            for (int i = 1, n = hotSpotArray.GetState_Count(); i <= n; i++)
            {
                // In harness documents, hot spots that carry only parameters are ignored when
                // splices are being inserted.
                if (insertSplice && document.IsHarnessDocumentObjectIdEx(out _) && ContainsOnlyParameters(hotSpotArray.GetState_HotSpotObjects(i)))
                {
                    continue;
                }

                var crossedWires = new HashSet<IBasicPolyline>();
                var hotSpot = hotSpotArray.GetState_HotSpot(i);
                lineList.GetLinesByLocation(hotSpot, crossedWires, true);
                var insertSpliceLocal = insertSplice;
                if (harnessWire != null)
                {
                    // Hot spots that are not on the harness wire itself are skipped; a result of 0
                    // from IsPointOnPolyline means not on it.
                    if (harnessWire.IsPointOnPolyline(hotSpot, true) == 0)
                    {
                        continue;
                    }

                    if (!GeometryUtils.LocationsEqual(hotSpot, location1) && !GeometryUtils.LocationsEqual(hotSpot, location2))
                    {
                        insertSpliceLocal = false;
                    }
                }

                // An existing splice at the hot spot prevents a duplicate; the splice is passed on
                // for checking instead.
                if (ContainsSplice(hotSpotArray.GetState_HotSpotObjects(i), out var splice))
                {
                    insertSpliceLocal = false;
                    objectsToCheck.Add(splice);
                }

                foreach (IWire wire in crossedWires.OfType<IWire>())
                {
                    BreakWireAtHotSpot(wire, hotSpot, beforeUpdate, afterUpdate, document,
                        insertSpliceLocal || ((IGraphicalObject)wire).Equals(harnessWire) && insertSplice, objectsToCheck);
                }

                if (insertSpliceLocal)
                {
                    AddSpliceOnCorner(lineList, document, hotSpot, objectsToCheck);
                }
            }

            if (IoCProvider.Resolve<IPreferences>().Get_DisplayCrossOvers())
            {
                CrossOverCalculator.CalculateAllWireCrossOvers(document, lineList);
            }
        }

        /// <summary>
        /// Adds a splice where several harness wires meet and at least one passes through the
        /// location, but only in harness wiring diagrams and only when a non-pin connection already
        /// exists there; the connection is then changed to a pin connection.
        /// </summary>
        private static void AddSpliceOnCorner(LineList lineList, ISchDocument document, TLocation location, List<IGraphicalObject> objectsToCheck)
        {
            if (!(document is ISchHarnessWiringDiagram))
            {
                return;
            }

            HashSet<IBasicPolyline> wires = new HashSet<IBasicPolyline>();
            lineList.GetLinesByLocation(location, wires, true);
            if (wires.Count > 1 && IsOneWireOnCorner(wires, location))
            {
                if (document is IUniversalDocument universalDocument)
                {
                    var connection = universalDocument.GetState_HarnessWireConnections().GetConnectionAt(location);
                    if (connection != null && !connection.GetState_IsPinConnection())
                    {
                        objectsToCheck.Add(CreateSpliceInstance(document, location));
                        universalDocument.GetState_HarnessWireConnections().AddConnectionWithPin(location, true);
                    }
                }
            }
        }

        /// <summary>
        /// True when any wire has the location at neither its first nor its last vertex, that is,
        /// somewhere along its inside.
        /// </summary>
        private static bool IsOneWireOnCorner(HashSet<IBasicPolyline> wires, TLocation location)
        {
            return wires.Any((IBasicPolyline wire) => !wire.GetState_Vertex(1).IsEqual(location) && !wire.GetState_Vertex(wire.GetState_VerticesCount()).IsEqual(location));
        }

        /// <summary>
        /// Splits every segment of the wire that strictly contains the location in its interior; a
        /// location on a segment's end vertex does not split it. The update callbacks run only when
        /// the vertex cache is unset or does not already hold the location.
        /// </summary>
        private static void BreakWireAtHotSpot(IWire wire, TLocation location, Action<IGraphicalObject> beforeUpdate, Action<IGraphicalObject> afterUpdate, ISchDocument document, bool insertSplice, List<IGraphicalObject> objectsToCheck)
        {
            bool needCallUpdate = vertices == null || !vertices.ContainsKey(location);

            void CallUpdate(Action<IGraphicalObject> updateAction)
            {
                if (needCallUpdate && updateAction != null)
                {
                    updateAction((IGraphicalObject)wire);
                }
            }

            // Segments are walked from last to first, so a vertex inserted at i + 1 does not shift
            // the indexes of the segments still to be visited.
            for (int i = wire.GetState_VerticesCount() - 1; i >= 1; i--)
            {
                var wireVertex = wire.GetState_Vertex(i);
                var wireVertexNext = wire.GetState_Vertex(i + 1);

                if (wireVertex.Y == wireVertexNext.Y && wireVertex.Y == location.Y)
                {
                    int minX = Math.Min(wireVertex.X, wireVertexNext.X);
                    int maxX = Math.Max(wireVertex.X, wireVertexNext.X);
                    // Strict inequalities exclude the segment's end points. Example: with a
                    // segment from x 0 to 10 at y 5, a location at (4,5) splits it, but (10,5)
                    // does not.
                    if (minX < location.X && location.X < maxX)
                    {
                        CallUpdate(beforeUpdate);
                        InsertWireVertex(wire, location, i, document, insertSplice, objectsToCheck);
                        CallUpdate(afterUpdate);
                    }
                }
                else if (wireVertex.X == wireVertexNext.X && wireVertex.X == location.X)
                {
                    int minY = Math.Min(wireVertex.Y, wireVertexNext.Y);
                    int maxY = Math.Max(wireVertex.Y, wireVertexNext.Y);
                    if (minY < location.Y && location.Y < maxY)
                    {
                        CallUpdate(beforeUpdate);
                        InsertWireVertex(wire, location, i, document, insertSplice, objectsToCheck);
                        CallUpdate(afterUpdate);
                    }
                }
            }
        }

        private static void InsertWireVertex(IWire wire, TLocation location, int index, ISchDocument document, bool insertSplice, List<IGraphicalObject> objectsToCheck)
        {
            // The location is written at index + 1, one past the segment's first vertex i, and
            // stored cross-overs are reset because the geometry changed.
            wire.InsertVertex(index);
            wire.SetState_Vertex(index + 1, location);
            wire.GetState_CrossOversArray().ResetAll();

            // Only harness wires get a splice at the new vertex.
            if (insertSplice && wire is ISchHarnessWire)
            {
                objectsToCheck.Add(CreateSpliceInstance(document, location));
            }
        }

        private static IGraphicalObject CreateSpliceInstance(ISchDocument document, TLocation location)
        {
            // The splice is copied from the document's global template of its unit system; the
            // template's string is incremented after the copy, so this splice keeps the current
            // value and the next one gets the next value.
            var global = (ISchHarnessSplice)ObjectsFactory.Instance.GetGlobalObject(TObjectId.eHarnessSplice, document.GetState_UnitSystem());
            var ret = (ISchHarnessSplice)global.I_Replicate_ForgetOriginal();
            var preferences = IoCProvider.Resolve<IPreferences>();
            global.IncrementString(preferences.Get_StringIncA(), preferences.Get_StringIncB(), preferences.Get_StringIncRemoveLeadingZero());

            ret.SetState_Location(location);
            document.I_RegisterInDocument(ret);
            return ret;
        }

        /// <summary>
        /// Runs over the whole sheet, because no single polygon is given.
        /// </summary>
        public static void ClearRedundantPolyVertices(ISchDocument document, TObjectSet objectsSet, List<IGraphicalObject> resultObjectList)
        {
            ClearRedundantPolyVertices(document, objectsSet, resultObjectList, null);
        }

        private static void ClearRedundantVertices(ISchDocument document, IPolygon polygon, HashSet<TLocation> connectedVerticesLocations, out bool deleted)
        {
            // Non-harness wires receive the set of locations shared with other lines; every other
            // polygon uses the overload without it.
            if (connectedVerticesLocations != null && polygon is SchWire wire && wire is not ISchHarnessWire)
            {
                wire.ClearRedundantVertices(connectedVerticesLocations);
            }
            else
            {
                polygon.ClearRedundantVertices();
            }

            polygon.CheckSelectedVertex();
            // A polygon left with at most one vertex, or with two equal vertices, is unregistered
            // from the document and reported as deleted.
            deleted = polygon.GetState_VerticesCount() <= 1 ||
                      polygon.GetState_VerticesCount() == 2 && GeometryUtils.LocationsEqual(polygon.GetState_Vertex(1), polygon.GetState_Vertex(2));

            if (deleted)
            {
                document.I_UnRegisterFromDocument(polygon);
            }
        }

        /// <summary>
        /// Built once per non-null document call and then reused; a later call with a different
        /// document keeps the old cache until a call with null clears it. Duplicate locations are
        /// stored once.
        /// </summary>
        public static void ExtractVerticesFromDocument(ISchDocument document)
        {
            if (document is null)
            {
                vertices = null;
                return;
            }

            if (vertices != null)
            {
                return;
            }

            vertices = new Dictionary<TLocation, bool>();

            var itrBoomLines =
                new SchIterator(document, TLookupDepth.eLookupSheet, new TObjectSet(TObjectId.eWire, TObjectId.eBus, TObjectId.eSignalHarness, TObjectId.eHarnessWire, TObjectId.eHarnessLine));

            foreach (var polyline in itrBoomLines.GetObjects<IBasicPolyline>())
            {
                for (int i = 1, n = polyline.GetState_VerticesCount(); i <= n; i++)
                {
                    if (!vertices.ContainsKey(polyline.GetState_Vertex(i))) vertices.Add(polyline.GetState_Vertex(i), false);
                }
            }
        }

        /// <summary>
        /// Lazily yields each polygon vertex with its position in the list; non-polygon entries are
        /// skipped but still advance the index, so positions match lineList indexes.
        /// </summary>
        private static IEnumerable<(TLocation location, int lineIndex)> GetVertices(LineList lineList)
        {
            int index = 0;

            while (index <= lineList.Count - 1)
            {
                var line = lineList[index];
                if (line is IPolygon poly)
                {
                    for (int count = poly.GetState_VerticesCount(), i = 1; i <= count; i++)
                    {
                        var location = poly.GetState_Vertex(i);
                        yield return (location, index);
                    }
                }

                index++;
            }
        }

        /// <summary>
        /// Returns the locations used by more than one line; repeated vertices of a single line,
        /// such as the closing point of a loop, count once because line indexes are kept in a set.
        /// </summary>
        private static HashSet<TLocation> FindConnectedVertices(LineList lineList)
        {
            Dictionary<TLocation, HashSet<int>> locationToLineMap = new Dictionary<TLocation, HashSet<int>>();

            foreach (var (location, lineIndex) in GetVertices(lineList))
            {
                if (!locationToLineMap.TryGetValue(location, out var set))
                {
                    set = new HashSet<int>();
                    locationToLineMap.Add(location, set);
                }

                set.Add(lineIndex);
            }

            return locationToLineMap.Where(x => x.Value.Count > 1).Select(x => x.Key).ToHashSet();
        }

        /// <summary>
        /// Rebuilds the shared line list from the sheet; when a polygon is given, only other
        /// objects whose bounds touch its bounds are kept, and the polygon itself is left out.
        /// </summary>
        private static void ClearRedundantPolyVertices(ISchDocument document, TObjectSet objectsSet, List<IGraphicalObject> resultObjectList, IPolygon polygon)
        {
            ExtractVerticesFromDocument(document);

            var ownPolygonBoundingBox = default(TCoordRect);
            if (polygon != null)
            {
                var mainItemBoundingQuery = new BrNoParameterNoHiddenObject(polygon);
                ownPolygonBoundingBox = mainItemBoundingQuery.Calculate();
            }

            // The list's tolerance is taken from a table indexed by the document's unit system.
            documentLineList = new LineList(Rt_Schematic.Consts.cSchInternalTolerance[document.GetState_UnitSystem()]);
            var objectsIterator = new SchIterator(document, TLookupDepth.eLookupSheet, objectsSet);
            foreach (var obj in objectsIterator.GetObjects<IGraphicalObject>())
            {
                if (polygon != null)
                {
                    if (polygon != obj)
                    {
                        var objectBoundingQuery = new BrNoParameterNoHiddenObject(obj);
                        if (GeometryUtils.RectTouchRect(objectBoundingQuery.Calculate(), ownPolygonBoundingBox))
                        {
                            documentLineList.Add(obj);
                        }
                    }
                }
                else
                {
                    documentLineList.Add(obj);
                }
            }

            documentLineList.BuildSegmentLists();

            ClearRedundantPolyVertices(document, documentLineList, polygon);

            // The lines that survive the clean-up are handed back to the caller; deleted slots are
            // skipped.
            resultObjectList?.AddRange(documentLineList.Where(item => item != null));
        }

        /// <summary>
        /// With a polygon, only that polygon is cleaned and the line list is not used. Otherwise
        /// every polygon in the list is cleaned against the locations it shares with other lines.
        /// </summary>
        public static void ClearRedundantPolyVertices(ISchDocument document, LineList lineList, IPolygon polygon)
        {
            if (polygon != null)
            {
                ClearRedundantVertices(document, polygon, null, out _);
            }
            else
            {
                // The counter is raised for the whole batch and lowered in finally, so it is
                // restored even if a clean-up throws.
                CrossOverCalculator.WireCrossOversCalculate++;
                try
                {
                    // Shared locations are computed once, before any vertex is removed, so the
                    // cleaning order does not change which vertices count as connected.
                    HashSet<TLocation> connectedVerticesLocations = FindConnectedVertices(lineList);
                    // Backward iteration keeps the unvisited indexes valid when RemoveAt drops a
                    // deleted line.
                    for (int index = lineList.Count - 1; index >= 0; --index)
                    {
                        if (lineList[index] is IPolygon line)
                        {
                            ClearRedundantVertices(document, line, connectedVerticesLocations, out var deleted);
                            if (deleted)
                            {
                                lineList.RemoveAt(index);
                            }
                        }
                    }
                }
                finally
                {
                    CrossOverCalculator.WireCrossOversCalculate--;
                }
            }
        }

        /// <summary>
        /// Join poylines from both list into list to modify accordingly
        /// </summary>
        /// <param name="universalDocument"></param>
        /// <param name="fixedList">Collection of polylines that will not be changed</param>
        /// <param name="listToModify">Collection of polylines that will be modified and joined with polylines from fixedList collection</param>
        public static void MergeConnectedPolylinesInTwoLists(IUniversalDocument universalDocument, List<IBasicPolyline> fixedList, List<IBasicPolyline> listToModify)
        {
            // reset markers
            ResetMarkers(fixedList);
            ResetMarkers(listToModify);
            // The GeneralField filter is evaluated lazily, so a fixed item marked during an
            // earlier iteration is skipped if it comes up again.
            foreach (var item in fixedList.Where(p => p != null && p.GetState_GeneralField() == 0))
            {
                // prevent fixed list item to be changed
                item.SetState_GeneralField(1);
                bool changed;
                do
                {
                    changed = false;
                    // In a do-while, continue jumps to the while test; changed is still false
                    // there, so a T junction at either end stops joining for this item.
                    if (IsTJunctionAtExtremity(item, listToModify))
                    {
                        continue;
                    }

                    // Only unmarked entries of the same kind are tried; each successful join sets
                    // the slot to null and asks for another round, since the item's new end may
                    // meet another entry.
                    for (var i = 0; i < listToModify.Count(); i++)
                    {
                        var jtem = listToModify[i];
                        if ((jtem != null) && (jtem.GetState_GeneralField() == 0) && jtem.GetState_ObjectId() == item.GetState_ObjectId())
                        {
                            if (JoinTwoPolylines(universalDocument, item, jtem))
                            {
                                listToModify[i] = null;
                                changed = true;
                            }
                        }
                    }
                }
                while (changed);
            }

            listToModify.Pack();
        }

        /// <summary>
        /// Checks whether two or more polylines of the same kind from the list meet the first or the last vertex of the polyline
        /// </summary>
        /// <param name="polyline"></param>
        /// <param name="list"></param>
        private static bool IsTJunctionAtExtremity(IBasicPolyline polyline, List<IBasicPolyline> list)
        {
            if (polyline.GetState_VerticesCount() == 0)
            {
                return false;
            }

            var jonctionCountVerticeFirst = 0;
            var jonctionCountVerticeLast = 0;

            foreach (var item in list.Where(p => p != null && p.GetState_ObjectId() == polyline.GetState_ObjectId() && p != polyline))
            {
                if (GeometryUtils.LocationsEqual(polyline.GetState_Vertex(1), item.GetState_Vertex(1)) ||
                    GeometryUtils.LocationsEqual(polyline.GetState_Vertex(1), item.GetState_Vertex(item.GetState_VerticesCount())))
                {
                    jonctionCountVerticeFirst++;
                }

                if (GeometryUtils.LocationsEqual(polyline.GetState_Vertex(polyline.GetState_VerticesCount()), item.GetState_Vertex(1)) ||
                    GeometryUtils.LocationsEqual(polyline.GetState_Vertex(polyline.GetState_VerticesCount()), item.GetState_Vertex(item.GetState_VerticesCount())))
                {
                    jonctionCountVerticeLast++;
                }

                if ((jonctionCountVerticeFirst >= 2) || (jonctionCountVerticeLast >= 2))
                {
                    // a T intersection has been detected at extremity
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Resolves overlaps between each fixed segment and the segments to modify, then merges
        /// overlaps among the fixed segments themselves. Fixed harness wires are skipped in the
        /// first stage. Only vertices 1 and 2 are read, so the entries are expected to be
        /// two-vertex segments.
        /// </summary>
        public static void MergeCollinearPolylinesInTwoLists(List<IBasicPolyline> fixedList, List<IBasicPolyline> listToModify)
        {
            var additionList = new List<IBasicPolyline>();

            for (int i = 0, n = fixedList.Count; i < n; i++)
            {
                var item = fixedList[i];
                if ((item != null) && item.GetState_ObjectId() != TObjectId.eHarnessWire)
                {
                    for (int j = 0, t = listToModify.Count; j < t; j++)
                    {
                        var jtem = listToModify[j];
                        if (jtem == null)
                        {
                            continue;
                        }

                        if (item.HorizontalLinesOverlap(jtem))
                        {
                            // jtem spans [l1, l2] and item spans [l3, l4]. Example: item 0..10 and
                            // jtem 5..20 match the fourth case, so item becomes 0..20 and jtem is
                            // dropped.
                            int l1 = Math.Min(jtem.GetState_Vertex(1).X, jtem.GetState_Vertex(2).X);
                            int l2 = Math.Max(jtem.GetState_Vertex(1).X, jtem.GetState_Vertex(2).X);
                            int l3 = Math.Min(item.GetState_Vertex(1).X, item.GetState_Vertex(2).X);
                            int l4 = Math.Max(item.GetState_Vertex(1).X, item.GetState_Vertex(2).X);


                            //Check to see if line is entirely contained wihtin the other line
                            //If so, just delete the item to modify
                            if (l3 <= l1 && l2 <= l4)
                            {
                                listToModify[j] = null;
                            }
                            else if (l1 <= l3 && l4 <= l2)  //Reverse of above check (check to is to contain the other line)
                            {
                                // item lies inside jtem: jtem keeps the part before item, and a
                                // replica takes the part after it. Example: jtem 0..30 around item
                                // 10..20 gives jtem 0..10 and a new piece 20..30.
                                jtem.SetPolylineX1(l1);
                                jtem.SetPolylineX2(l3);

                                //Now create a duplicate of this line that gets the longer line added to i
                                var newPolyline = (IBasicPolyline)jtem.I_Replicate_ForgetOriginal();
                                newPolyline.SetPolylineX1(l4);
                                newPolyline.SetPolylineX2(l2);

                                // The new pieces are collected apart from the list and appended
                                // only after the loops, so this call never compares them with the
                                // fixed items.
                                additionList.Add(newPolyline);

                            }
                            else if (l1 <= l3 && l2 <= l4)   //check if they overlap on the right
                            {
                                // jtem begins before item and ends inside it, so item is extended
                                // to start at l1 and jtem is dropped.
                                item.SetPolylineX1(l1);
                                item.SetPolylineX2(l4);

                                //Now permanently delete jtem
                                listToModify[j] = null;
                            }
                            else if (l3 <= l1 && l4 <= l2)   //if they reverse overlap on the right
                            {
                                item.SetPolylineX1(l3);
                                item.SetPolylineX2(l2);
                                //Now permanently delete jtem
                                listToModify[j] = null;
                            }
                            else
                            {
                                //no overlaps between the chords
                            }
                        }
                        else if (item.VerticalLinesOverlap(jtem))
                        {
                            // Vertical counterpart of the case analysis above, on Y ranges.
                            int l1 = Math.Min(jtem.GetState_Vertex(1).Y, jtem.GetState_Vertex(2).Y);
                            int l2 = Math.Max(jtem.GetState_Vertex(1).Y, jtem.GetState_Vertex(2).Y);
                            int l3 = Math.Min(item.GetState_Vertex(1).Y, item.GetState_Vertex(2).Y);
                            int l4 = Math.Max(item.GetState_Vertex(1).Y, item.GetState_Vertex(2).Y);

                            //Check to see if line is entirely contained wihtin the other line
                            //If so, just delete the item to modify
                            if (l3 <= l1 && l2 <= l4)
                            {
                                listToModify[j] = null;
                            }
                            else if (l1 <= l3 && l4 <= l2)   //Reverse of above check (check to is to contain the other line)
                            {
                                jtem.SetPolylineY1(l1);
                                jtem.SetPolylineY2(l3);

                                //Now create a duplicate of this line that gets the longer line added to i
                                var newPolyline = (IBasicPolyline)jtem.I_Replicate_ForgetOriginal();
                                newPolyline.SetPolylineY1(l4);
                                newPolyline.SetPolylineY2(l2);

                                additionList.Add(newPolyline);
                            }
                            else if (l1 <= l3 && l2 <= l4)  //check if they overlap on the right
                            {
                                item.SetPolylineY1(l1);
                                item.SetPolylineY2(l4);

                                //Now permanently delete jtem
                                listToModify[j] = null;
                            }
                            else if (l3 <= l1 && l4 <= l2)  //if they reverse overlap on the right
                            {
                                item.SetPolylineY1(l3);
                                item.SetPolylineY2(l2);
                                //Now permanently delete jtem
                                listToModify[j] = null;
                            }
                            else
                            {
                                //no overlaps between the chords
                            }
                        }
                    }
                }
            }

            // Pack runs before the new pieces are appended.
            listToModify.Pack();
            listToModify.AddRange(additionList);

            // merge lines in fixedList
            for (int i = 0, n = fixedList.Count; i < n - 1; i++)
            {
                var item = fixedList[i];
                if (item != null)
                {
                    for (int j = i + 1; j < n; j++)
                    {
                        var jtem = fixedList[j];
                        if (jtem != null)
                        {
                            if (item.HorizontalLinesOverlap(jtem))
                            {
                                int l1 = Math.Min(item.GetState_Vertex(1).X, item.GetState_Vertex(2).X);
                                l1 = Math.Min(jtem.GetState_Vertex(1).X, l1);
                                l1 = Math.Min(jtem.GetState_Vertex(2).X, l1);
                                int l2 = Math.Max(item.GetState_Vertex(1).X, item.GetState_Vertex(2).X);
                                l2 = Math.Max(jtem.GetState_Vertex(1).X, l2);
                                l2 = Math.Max(jtem.GetState_Vertex(2).X, l2);

                                item.SetPolylineX1(l1);
                                item.SetPolylineX2(l2);

                                fixedList[j] = null;
                            }
                            else if (item.VerticalLinesOverlap(jtem))
                            {
                                int l1 = Math.Min(item.GetState_Vertex(1).Y, item.GetState_Vertex(2).Y);
                                l1 = Math.Min(jtem.GetState_Vertex(1).Y, l1);
                                l1 = Math.Min(jtem.GetState_Vertex(2).Y, l1);
                                int l2 = Math.Max(item.GetState_Vertex(1).Y, item.GetState_Vertex(2).Y);
                                l2 = Math.Max(jtem.GetState_Vertex(1).Y, l2);
                                l2 = Math.Max(jtem.GetState_Vertex(2).Y, l2);

                                item.SetPolylineY1(l1);
                                item.SetPolylineY2(l2);

                                fixedList[j] = null;
                            }
                        }
                    }
                }
            }

            fixedList.Pack();

        }

        #endregion

        #region Clear wire redundant vertices

        /// <summary>
        /// Cleans one polygon, limiting the surrounding lines to objects of its own kind whose
        /// bounds touch it. A polygon with no owner document is left untouched.
        /// </summary>
        public static void ClearRedundantPolyVertices(IPolygon poly)
        {
            var document = poly.GetOwnerDocumentExt();
            if (document == null)
            {
                return;
            }

            var objectsSet = new TObjectSet(poly.GetState_ObjectId());
            ClearRedundantPolyVertices(document, objectsSet, null, poly);
        }

        /// <summary>
        /// Returns false while no redundant-vertex pass has built the shared line list yet;
        /// otherwise adds the lines found at the location to lines and returns true.
        /// </summary>
        public static bool DocumentLineList_GetLinesByLocation(TLocation location, HashSet<IBasicPolyline> lines, bool includeVertices)
        {
            if (documentLineList is null)
                return false;
            documentLineList.GetLinesByLocation(location, lines, includeVertices);
            return true;
        }
        #endregion
    }
}
