/*
 * Builds a connectivity graph for one net's PCB primitives and extracts groups of routing that
 * join pads or regions. The vertex list holds a block of terminators at indices 0 to
 * lastTerminatorIndex, followed by a block of routing items from firstItemIndex to lastItemIndex.
 * Edges are added item-to-terminator first, then item-to-item, and each test runs a
 * bounding-rectangle overlap check before the exact touch test. BuildWideConnections then
 * repeatedly starts at a trace that touches a terminator and floods through non-terminator
 * vertices. It keeps a result only if it has at least two terminators and some pins, and it merges
 * results that overlap.
 */
using System.Collections.Generic;
using System.Linq;
using TeldeZa.Contracts.Connections;
using TeldeZa.Helpers;
using Melnotro.Dxp.Interfaces;

using RtPcb = RT_PCB;
using RtProject = RT_Project;

namespace TeldeZa.Pcb.Connections
{
    /// <summary>
    /// Wraps one primitive; its object kind and bounding rectangle are read once in the
    /// constructor. The graph writes the Processed and ConnectedToTerminator flags while it builds
    /// and walks.
    /// </summary>
    public class CGVertex
    {
        /// <summary>
        /// The cached kind drives every Is* property and the first step of Equals and GetHashCode.
        /// </summary>
        private RtPcb.TObjectId objectId;

        public RtPcb.IPCB_Primitive Primitive { get; set; }

        /// <summary>
        /// Marks item vertices already visited by ProcessVertex; BuildWideConnections clears it on
        /// all vertices before each run.
        /// </summary>
        public bool Processed { get; set; }

        /// <summary>
        /// AddEdge fills both ends, so adjacency is symmetric.
        /// </summary>
        public List<CGVertex> AdjacentVertices { get; } = new();

        public Basic.TCoordRect BoundRect { get; private set; }

        public CGVertex(RtPcb.IPCB_Primitive primitive)
        {
            Primitive = primitive;
            Processed = false;
            objectId = Primitive.GetState_ObjectID();
            // The rectangle is cached so the overlap pre-check in CheckVerticesConnectivity needs
            // no further calls on the primitive.
            BoundRect = Primitive.BoundingRectangle();
        }

        public override bool Equals(object other)
        {
            var otherPrimitive = other as CGVertex;

            if (otherPrimitive == null)
                return false;

            // Vertices of different object kinds are never equal.
            if (objectId != otherPrimitive.objectId)
                return false;

            // Regions that belong to a polygon compare by the polygon's handle, so all regions of
            // one polygon count as one vertex. A region without a polygon falls through to the
            // primitive handle comparison.
            if (objectId == RtPcb.TObjectId.eRegionObject)
            {
                var polygon = Primitive.GetState_Polygon();
                if (polygon != null)
                {
                    var otherPolygon = otherPrimitive.Primitive.GetState_Polygon();
                    return PcbHandles.GetHandle(polygon) == PcbHandles.GetHandle(otherPolygon);
                }
            }

            return PcbHandles.GetHandle(Primitive) == PcbHandles.GetHandle(otherPrimitive.Primitive);
        }

        /// <summary>
        /// Hashes the polygon handle for regions that belong to a polygon, as Equals matches them,
        /// so equal regions have the same hash code in hash-based collections.
        /// </summary>
        public override int GetHashCode()
        {
            if (objectId == RtPcb.TObjectId.eRegionObject)
            {
                var polygon = Primitive.GetState_Polygon();
                if (polygon != null)
                    return PcbHandles.GetHandle(polygon).GetHashCode();
            }

            // Should be the same as CommonPrimObjectID.GetHashCode
            return PcbHandles.GetHandle(Primitive).GetHashCode();
        }

        public bool IsPad => objectId == RtPcb.TObjectId.ePadObject;

        public bool IsRegion => objectId == RtPcb.TObjectId.eRegionObject;

        public bool IsFill => objectId == RtPcb.TObjectId.eFillObject;

        /// <summary>
        /// Terminators, meaning pads and regions, are added to a connection, but ProcessVertex
        /// never spreads past them.
        /// </summary>
        public bool IsTerminator => IsPad || IsRegion;

        /// <summary>
        /// Set by CheckItemsWithTerminatorConnectivity; TryGetUnprocessedSource only starts from
        /// traces that have this flag.
        /// </summary>
        public bool ConnectedToTerminator { get; set; }

        public bool IsVia => objectId == RtPcb.TObjectId.eViaObject;

        public bool IsTrack => objectId == RtPcb.TObjectId.eTrackObject;

        public bool IsArc => objectId == RtPcb.TObjectId.eArcObject;

        /// <summary>
        /// GetItemStartAndEndPos and IsItemConnectedToPad read any non-track trace as an arc.
        /// </summary>
        public bool IsTrace => IsTrack || IsArc;
    }

    public partial class ConnectivityGraph
    {
        private RtPcb.IPCB_Board board;
        private RtPcb.IPCB_Net net;
        /// <summary>
        /// Inclusive index bounds into vertices. Example: 3 terminators and 4 items give
        /// lastTerminatorIndex 2, firstItemIndex 3 and lastItemIndex 6.
        /// </summary>
        private int lastTerminatorIndex;
        private int firstItemIndex;
        private int lastItemIndex;
        private List<RtPcb.IPCB_Polygon> polyList;

        /// <summary>
        /// Item is the trace where the flood starts; Terminator is its first adjacent terminator,
        /// and BuildWideConnection reads only Item.
        /// </summary>
        private struct Source
        {
            public CGVertex Item;
            public CGVertex Terminator;
        }

        private List<CGVertex> vertices = new();

        public ConnectivityGraph(
            RtPcb.IPCB_Board board,
            RtPcb.IPCB_Net net,
            List<RtPcb.IPCB_Polygon> polyList)
        {
            this.board = board;
            this.net = net;
            this.polyList = polyList;

            // The graph is complete as soon as it is constructed, reflecting the board state at
            // that moment.
            Build();
        }

        private void Build()
        {
            // Due to performance reasons, in the graph: at first we create terminators,
            // then trace items in the second order. So, we must have only consecutive ranges of terminators and items!
            CollectTerminators();
            CollectRoutingItems();

            // Must run before CheckItemsConnectivity, because CheckItemsForConnectionToSamePad
            // looks for pads among the item adjacencies that this step creates.
            CheckItemsWithTerminatorConnectivity();
            CheckItemsConnectivity();
        }

        private void CheckItemsWithTerminatorConnectivity()
        {
            // Tests every item against every terminator; the cost grows with items times
            // terminators.
            for (int i = firstItemIndex; i <= lastItemIndex; i++)
            {
                CGVertex itemVertex = vertices[i];
                for (int k = 0; k <= lastTerminatorIndex; k++)
                {
                    CGVertex terminatorVertex = vertices[k];
                    if (CheckVerticesConnectivity(terminatorVertex, itemVertex))
                    {
                        AddEdge(terminatorVertex, itemVertex);
                        itemVertex.ConnectedToTerminator = true;
                    }
                }
            }
        }

        private void CheckItemsConnectivity()
        {
            // Visits each unordered pair once (i < j), so no self-edges and no duplicate pair
            // edges. With fewer than two items the loop body never runs.
            for (int i = firstItemIndex; i <= lastItemIndex - 1; i++)
            {
                CGVertex itemVertex1 = vertices[i];
                for (int j = i + 1; j <= lastItemIndex; j++)
                {
                    CGVertex itemVertex2 = vertices[j];
                    // The same-pad check runs only after the items are found to touch, and it
                    // stops an edge between two items joined only through a shared pad.
                    if (
                        CheckVerticesConnectivity(itemVertex1, itemVertex2) &&
                        !CheckItemsForConnectionToSamePad(itemVertex1, itemVertex2)
                    )
                    {
                        AddEdge(itemVertex1, itemVertex2);
                    }
                }
            }
        }

        private bool CheckVerticesConnectivity(CGVertex v1, CGVertex v2)
        {
            // The cheap rectangle test filters out most pairs before the touch query.
            if (!v1.BoundRect.OverlappedWith(v2.BoundRect))
                return false;
            return PrimitivesTouch(v1.Primitive, v2.Primitive);
        }

        /// <summary>
        /// Returns true when both items end on one common pad and do not also meet each other away
        /// from the pad centre. Pairs that include a via always return false, so their edge is
        /// kept.
        /// </summary>
        private bool CheckItemsForConnectionToSamePad(CGVertex item1, CGVertex item2)
        {
            if (item1.IsVia || item2.IsVia)
                return false;

            foreach (var adjVertex1 in item1.AdjacentVertices)
            {
                if (adjVertex1.IsPad)
                {
                    foreach (var adjVertex2 in item2.AdjacentVertices)
                    {
                        if (adjVertex2.IsPad && PcbHandles.GetHandle(adjVertex1.Primitive) == PcbHandles.GetHandle(adjVertex2.Primitive))
                        {
                            var pad = adjVertex1.Primitive as RtPcb.IPCB_Pad;
                            // A shared endpoint away from the pad means the items really meet, so
                            // the edge is kept.
                            if (ItemsAreAdjacent(item1, item2, pad))
                                return false;
                            if (IsItemConnectedToPad(item1, pad) && IsItemConnectedToPad(item2, pad))
                                return true;
                        }
                    }
                }
            }
            return false;
        }

        private bool ItemsAreAdjacent(CGVertex item1, CGVertex item2, RtPcb.IPCB_Pad pad)
        {
            var padLoc = new RtPcb.TCoordPoint { x = pad.GetState_XLocation(), y = pad.GetState_YLocation() };
            GetItemStartAndEndPos(item1, out RtPcb.TCoordPoint startPos1, out RtPcb.TCoordPoint endPos1);
            GetItemStartAndEndPos(item2, out RtPcb.TCoordPoint startPos2, out RtPcb.TCoordPoint endPos2);
            const int tolerance = 0;    // Check nearby locations only, difference by 1 is interesting
            // Checks all four endpoint pairings, ignoring points that sit exactly on the pad
            // centre. Example: pad at (0,0), item 1 ends at (10,0), item 2 starts at (10,0), so
            // the items are adjacent.
            if (startPos1.OverlappedWith(startPos2, tolerance) && !startPos1.OverlappedWith(padLoc, tolerance))
                return true;
            if (startPos1.OverlappedWith(endPos2, tolerance) && !startPos1.OverlappedWith(padLoc, tolerance))
                return true;
            if (endPos1.OverlappedWith(startPos2, tolerance) && !endPos1.OverlappedWith(padLoc, tolerance))
                return true;
            if (endPos1.OverlappedWith(endPos2, tolerance) && !endPos1.OverlappedWith(padLoc, tolerance))
                return true;
            return false;
        }

        private bool IsItemConnectedToPad(CGVertex item, RtPcb.IPCB_Pad pad)
        {
            var padLoc = new RtPcb.TCoordPoint { x = pad.GetState_XLocation(), y = pad.GetState_YLocation() };
            GetItemStartAndEndPos(item, out RtPcb.TCoordPoint startPos, out RtPcb.TCoordPoint endPos);
            // Half the line width is the tolerance around each endpoint; integer division makes
            // width 11 give 5.
            int w2 = item.IsTrack ? (item.Primitive as RtPcb.IPCB_Track).GetState_Width() / 2 : (item.Primitive as RtPcb.IPCB_Arc).GetState_LineWidth() / 2;
            // True when the pad centre lies within that half-width of either end of the item.
            return padLoc.OverlappedWith(startPos, w2) || padLoc.OverlappedWith(endPos, w2);
        }

        private void GetItemStartAndEndPos(CGVertex item, out RtPcb.TCoordPoint startPos, out RtPcb.TCoordPoint endPos)
        {
            if (item.IsTrack)
            {
                var track = item.Primitive as RtPcb.IPCB_Track;
                startPos = new RtPcb.TCoordPoint { x = track.GetState_X1(), y = track.GetState_Y1() };
                endPos = new RtPcb.TCoordPoint { x = track.GetState_X2(), y = track.GetState_Y2() };
                return;
            }

            // Callers screen out vias first; any remaining non-track is read as an arc.
            var arc = item.Primitive as RtPcb.IPCB_Arc;
            startPos = new RtPcb.TCoordPoint { x = arc.GetState_StartX(), y = arc.GetState_StartY() };
            endPos = new RtPcb.TCoordPoint { x = arc.GetState_EndX(), y = arc.GetState_EndY() };
        }

        private void AddVertex(RtPcb.IPCB_Primitive prim)
        {
            vertices.Add(new CGVertex(prim));
        }

        public void AddEdge(CGVertex v1, CGVertex v2)
        {
            // Both directions are stored so a walk can leave a vertex from either end.
            v1.AdjacentVertices.Add(v2);
            v2.AdjacentVertices.Add(v1);
        }

        private bool PrimitivesTouch(RtPcb.IPCB_Primitive prim1, RtPcb.IPCB_Primitive prim2)
        {
            // The touch test is left to the primitive's own IPCB_PrimitiveTouching implementation.
            RtPcb.IPCB_PrimitiveTouching tc1 = prim1 as RtPcb.IPCB_PrimitiveTouching;
            return tc1.PrimitiveTouch(prim2, false);
        }

        /// <summary>
        /// This is an iterator, so nothing runs until the result is enumerated, and each
        /// enumeration resets the flags and rebuilds every connection.
        /// </summary>
        public IEnumerable<WideConnection> BuildWideConnections()
        {
            foreach (var item in vertices)
                item.Processed = false;

            var wideConns = new List<WideConnection>();

            // Every pass marks its starting trace as processed, so the loop ends once no
            // unprocessed trace touching a terminator is left.
            while (TryGetUnprocessedSource(out var source))
            {
                var newConnection = BuildWideConnection(source);
                TryAddToConnectionList(wideConns, newConnection);
            }

            foreach (var connection in wideConns)
            {
                // Name, handle and net fields are reset to their defaults just before each
                // connection is yielded.
                connection.Name = connection.DefaultName;
                connection.Handle = connection.DefaultHandle;
                connection.NetName = connection.DefaultNetName;
                connection.NetHandle = connection.DefaultNetHandle;
                yield return connection;
            }
        }

        private WideConnection BuildWideConnection(Source source)
        {
            var result = new WideConnection();
            ProcessVertex(source.Item, result);
            return result;
        }

        private void ProcessVertex(CGVertex v, WideConnection connection)
        {
            // Terminators are neither marked nor expanded, so the flood stops at them, and one pad
            // can join several connections. Recursion depth grows with the length of the item
            // chain.
            if (!v.IsTerminator)
            {
                v.Processed = true;
                foreach (var adjVertex in v.AdjacentVertices)
                {
                    if (!adjVertex.Processed)
                        ProcessVertex(adjVertex, connection);
                }
            }
            // A vertex is added after all of its unvisited neighbours have been walked. A
            // terminator reached from several items is passed in once per item.
            connection.AddPrimitiveOfVertex(v);
        }

        private bool TryGetUnprocessedSource(out Source source)
        {
            // Takes the first qualifying trace in vertex order, which makes the results follow
            // that order.
            source = new Source
            {
                Item = vertices
                    .FirstOrDefault(v => v.IsTrace && !v.Processed && v.ConnectedToTerminator)
            };

            if (source.Item == null)
            {
                return false;
            }

            source.Terminator = source.Item.AdjacentVertices
                .FirstOrDefault(v => v.IsTerminator);

            return true;
        }

        private void TryAddToConnectionList(List<WideConnection> connections, WideConnection newConnection)
        {
            // Drops connections that reach fewer than two terminators or have no pins.
            if (newConnection.Terminators.Count < 2 || !newConnection.Pins.Any())
            {
                return;
            }

            var removeList = new List<WideConnection>();    // We may have several existing connections that are topological part of a new connection

            foreach (var connection in connections)
            {
                if (ConnectionIncludeConnection(connection, newConnection))
                {
                    // An overlapping existing connection is replaced only if the new one has more
                    // terminators; otherwise the new one is dropped and the list is left
                    // unchanged. Example: an existing connection with 2 terminators is replaced by
                    // an overlapping new one with 3.
                    if (newConnection.Terminators.Count > connection.Terminators.Count)
                        removeList.Add(connection);
                    else
                        return;
                }
            }

            foreach (var conn in removeList)
            {
                connections.Remove(conn);
            }
            connections.Add(newConnection);
        }

        private bool ConnectionIncludeConnection(WideConnection c1, WideConnection c2)
        {
            // Overlap means at least one common pin and at least two common terminators; the test
            // gives the same answer either way round.
            return
                c1.Pins.Intersect(c2.Pins).Any() &&
                c1.Terminators.Intersect(c2.Terminators).Count() > 1;
        }
    }
}
