/*
 * Builds one node of a covering path tree from a harness bundle or a layout connection point,
 * turning a bundle's vertices into an ordered array of thick segments plus a mirrored copy. The
 * constructor picks the direction from the parent and the given first point id, and swaps the two
 * end connection point ids to match. Reverse creates a node that shares the same arrays but trades
 * them, so measurements along the lines can run from either end without recomputing. Hit testing,
 * nearest-segment distance and distance along the path all walk Lines in order. Nodes compare
 * equal by their graphical object, and the comparison operators order them by Location.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using static Melnotro.Sch.DataModel.EngineObjects.Utils.GeometryUtils;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects;
using rt_basic;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.CoveringPathCalculator
{
    /// <summary>
    /// A single connective node of a branch
    /// </summary>
    public sealed class Node
    {
        /// <summary>
        /// Holds the connection point id at the start of Lines; it is kept only so that Reverse can
        /// hand it over as EndId.
        /// </summary>
        private readonly string startId;
        /// <summary>
        /// Holds Lines in the opposite order with each segment's ends swapped. Reverse trades it
        /// with Lines, and the inverse distance walk reads it.
        /// </summary>
        private readonly ThickLine[] linesReversed;
        /// <summary>
        /// Holds the midpoint of the break segment, exposed as BreakSymbolPoint. Reverse keeps it
        /// unchanged, since reversing a segment does not move its midpoint.
        /// </summary>
        private readonly PointD abu;

        /// <summary>
        /// Set only by Reverse, which flips it on each call. A node from the public constructor
        /// reports false even when CalculateLines built its lines from the last vertex.
        /// </summary>
        public bool Reversed { get; }

        /// <summary>
        /// For a bundle, this is the vertex with the smallest X, with ties going to the largest Y,
        /// which matches the order the comparison operators use.
        /// </summary>
        public TLocation Location { get; }

        public Node Parent { get; }

        /// <summary>
        /// Represents GraphicalObject.State_UniqueId
        /// </summary>
        public string UniqueId { get; }

        /// <summary>
        /// Holds the connection point id at the end of Lines; it is empty for a connection point
        /// node.
        /// </summary>
        public string EndId { get; }

        public IGraphicalObject GraphicalObject { get; }

        public int Depth { get; }

        public ThickLine[] Lines { get; }

        /// <summary>
        /// Gets the sum of Lines[n].Length including reversion. Can be set <c>0</c>.
        /// </summary>
        public int LinesLength { get; }


        /// <summary>
        /// Gets a value indicating whether the node (e.g. wire) has a break symbol. You have to get its position by <see cref="BreakSymbolPoint"/>.
        /// </summary>
        public bool HasBreakSymbol { get; }

        /// <summary>
        /// Index into Lines of the segment that holds the break symbol; it is 0 unless a break is
        /// shown.
        /// </summary>
        public int BreakSymbolSegment { get; }

        /// <summary>
        /// Represents the point where a break should be inserted along Lines in case <see cref="HasBreakSymbol"/> is true.
        /// The value is the middle of the break segment.
        /// </summary>
        public PointD BreakSymbolPoint => abu;

        /// <summary>
        /// Sets geometry only for a harness bundle or a layout connection point; for any other
        /// object, those members keep their defaults.
        /// </summary>
        public Node(IGraphicalObject graphicalObject, Node parent, int depth, string firstPointId = null)
        {
            GraphicalObject = graphicalObject;
            UniqueId = GraphicalObject?.GetState_UniqueId();
            // Parent is assigned before the switch because CalculateLines reads it to choose the
            // direction.
            Parent = parent;
            Depth = depth;
            switch (graphicalObject)
            {
                case ISchHarnessBundle schHarnessBundle:
                    // Vertex indices run from 1 to the count inclusive. For example, vertices
                    // (5,0), (2,1) and (2,4) give (2,4), because X 2 is the lowest and Y 4 beats 1
                    // on the tie.
                    Location = Enumerable.Range(1, schHarnessBundle.GetState_VerticesCount())
                        .Select(i => schHarnessBundle.GetState_Vertex(i))
                        .OrderBy(v => v.X).ThenByDescending(v => v.Y)
                        .First();
                    // Lines must exist before the reversed copy, the length sum and the break
                    // search below.
                    Lines = CalculateLines(schHarnessBundle, firstPointId, out bool reversed);
                    linesReversed = ReverseLines(Lines);
                    LinesLength = Lines.Sum(l => l.Length);
                    startId = schHarnessBundle.GetState_EndVertex1ConnectedConnectionPointUniqueId();
                    EndId = schHarnessBundle.GetState_EndVertex2ConnectedConnectionPointUniqueId();
                    HasBreakSymbol = schHarnessBundle.GetState_ShowBreakSymbol();
                    if (HasBreakSymbol)
                        (BreakSymbolSegment, abu) = FindBreakPoint(Lines);

                    // Vertex 1's id belongs at the path start only when the lines run forward, so
                    // a backwards build swaps the ids to keep startId and EndId at the ends of
                    // Lines.
                    if (reversed)
                        (EndId, startId) = (startId, EndId);
                    break;
                case ISchHarnessLayoutConnectionPoint schHarnessLayoutConnectionPoint:
                    Location = schHarnessLayoutConnectionPoint.GetState_Location();
                    Lines = CalculateLines(schHarnessLayoutConnectionPoint);
                    linesReversed = ReverseLines(Lines);
                    LinesLength = 0;
                    EndId = startId = string.Empty;
                    HasBreakSymbol = false;
                    BreakSymbolSegment = 0;
                    break;
            }
        }

        /// <summary>
        /// Picks the longest segment, taking the earlier one on equal lengths because the test is
        /// strict, and returns its index with its midpoint. For example, lengths 5, 9 and 9 give
        /// index 1.
        /// </summary>
        private (int, PointD) FindBreakPoint(ThickLine[] lines)
        {
            int maxLenIndex = 0;
            int len = int.MinValue;
            ThickLine breakLine = new();
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (len < line.Length)
                {
                    maxLenIndex = i;
                    len = line.Length;
                    breakLine = line;
                }
            }

            var point = new PointD((breakLine.P1.X + breakLine.P2.X) / 2.0, (breakLine.P1.Y + breakLine.P2.Y) / 2.0);
            return (maxLenIndex, point);
        }

        /// <summary>
        /// Copies share the same line arrays rather than duplicating them. With reverse, the two
        /// arrays, the end ids and the break index trade places.
        /// </summary>
        private Node(Node other, bool reverse)
        {
            GraphicalObject = other.GraphicalObject;
            UniqueId = other.UniqueId;
            Parent = other.Parent;
            Depth = other.Depth;
            Location = other.Location;
            LinesLength = other.LinesLength;
            HasBreakSymbol = other.HasBreakSymbol;
            abu = other.BreakSymbolPoint;

            if (!reverse)
            {
                Reversed = other.Reversed;
                Lines = other.Lines;
                linesReversed = other.linesReversed;
                EndId = other.EndId;
                startId = other.startId;
                BreakSymbolSegment = other.BreakSymbolSegment;
            }
            else
            {
                Reversed = !other.Reversed;
                Lines = other.linesReversed;
                linesReversed = other.Lines;
                EndId = other.startId;
                startId = other.EndId;
                // Mirrors the index into the reversed array. For example, four lines with the
                // break on segment 1 give 4 - 1 - 1 = 2.
                BreakSymbolSegment = other.Lines.Length - 1 - other.BreakSymbolSegment;
            }
        }

        /// <summary>
        /// Calling Reverse twice returns to the original orientation, and the result equals the
        /// source node, because equality uses only GraphicalObject.
        /// </summary>
        public Node Reverse()
            => new Node(this, reverse: true);

        /// <summary>
        /// Check if a point is on one of the segments of the object
        /// </summary>
        /// <param name="point"></param>
        /// <returns></returns>
        public bool IsPointOnLine(PointD point)
            => IsPointOnLine(point, out _, out _);

        /// <summary>
        /// Check if a point is on one of the segments of the object
        /// </summary>
        /// <param name="point">Click point on screen</param>
        /// <param name="foundLine">Output the hit segment</param>
        /// <param name="segmentIndex">Output the hit segment index</param>
        /// <returns><c>true</c> if the point is on a segment, also outputs the found segment and its index; otherwise <c>false</c>.</returns>
        public bool IsPointOnLine(PointD point, out ThickLine foundLine, out int segmentIndex)
        {
            foundLine = default;
            segmentIndex = -1;
            // Segments are tested in Lines order with a tolerance of 10 units, so where segments
            // meet, the first match wins.
            for (int i = 0; i < Lines.Length; i++)
            {
                ThickLine line = Lines[i];
                if (GeometryUtils.IsPointOnLine(line, point, 10d))
                {
                    foundLine = line;
                    segmentIndex = i;
                    return true;
                }
            }

            return false;
        }

        private ThickLine[] CalculateLines(ISchHarnessLayoutConnectionPoint connectionPoint)
        {
            return Array.Empty<ThickLine>();
        }

        private ThickLine[] CalculateLines(ISchHarnessBundle bundle, string firstPointId, out bool wasReversed)
        {
            int locationsLength = bundle.GetState_VerticesCount();

            var lines = new ThickLine[locationsLength - 1];
            // Without a parent, or when the parent is the given first point, the lines are built
            // from the last vertex back to the first, and wasReversed reports that.
            if (Parent == null || Parent.UniqueId.EqualsIgnoreCase(firstPointId))
            {
                wasReversed = true;
                for (int i = locationsLength - 1; i > 0; i--)
                {
                    var location = bundle.GetState_Vertex(i);
                    var nextLocation = bundle.GetState_Vertex(i + 1);
                    // For example, with 4 vertices, i = 3, 2, 1 fill slots 0, 1, 2 with v4 to v3,
                    // v3 to v2 and v2 to v1.
                    lines[locationsLength - 1 - i] = new ThickLine(nextLocation.X, nextLocation.Y, location.X, location.Y, bundle.GetState_LineWidth());
                }
            }
            else
            {
                wasReversed = false;
                for (int i = 1; i < locationsLength; i++)
                {
                    var location = bundle.GetState_Vertex(i);
                    var nextLocation = bundle.GetState_Vertex(i + 1);
                    // Vertices are 1-based, so slot i - 1 holds the line from vertex i to vertex i
                    // + 1.
                    lines[i - 1] = new ThickLine(location.X, location.Y, nextLocation.X, nextLocation.Y, bundle.GetState_LineWidth());
                }
            }

            // Zero-length segments, which come from repeated vertices, are dropped.
            var indexesToEliminate = new List<int>();
            for (var i = 0; i < lines.Length; i++)
            {
                var line = lines[i];
                if (line.P1 == line.P2) indexesToEliminate.Add(i);
            }

            // If every segment has zero length, the last one is kept so that the node still has at
            // least one line to measure against.
            if (indexesToEliminate.Count == lines.Length)
                indexesToEliminate.RemoveAt(indexesToEliminate.Count - 1);

            if (indexesToEliminate.Count > 0)
            {
                // The indexes were gathered in ascending order, so one forward pass with the
                // enumerator skips each in turn. For example, four lines with index 1 empty leave
                // three, copied from slots 0, 2 and 3.
                var newLines = new ThickLine[lines.Length - indexesToEliminate.Count];
                var enumerator = indexesToEliminate.GetEnumerator();
                enumerator.MoveNext();
                var eliminateAt = enumerator.Current;
                for (int i = 0, j = 0; i < lines.Length; i++)
                {

                    if (i != eliminateAt)
                    {
                        newLines[j++] = lines[i];
                    }
                    else
                    {
                        enumerator.MoveNext();
                        eliminateAt = enumerator.Current;
                    }
                }

                lines = newLines;
            }

            return lines;
        }

        /// <summary>
        /// Walks from the last segment and swaps each segment's ends while keeping its thickness;
        /// applying it twice yields the original geometry.
        /// </summary>
        private ThickLine[] ReverseLines(ThickLine[] lines)
        {
            var reverseLines = new ThickLine[lines.Length];
            for (int i = 0; i < lines.Length; i++)
            {
                var line = lines[lines.Length - 1 - i];
                reverseLines[i] = new ThickLine(line.P2.X, line.P2.Y, line.P1.X, line.P1.Y, line.Thickness);
            }

            return reverseLines;
        }

        /// <summary>
        /// Returns the smallest distance over all segments, keeping the earliest segment on ties.
        /// With no lines it returns int.MaxValue, a default point and index -1.
        /// </summary>
        public int MinDistanceToPoint(TLocation point, out Point nearestPoint, out int segmentIndex)
        {
            int hitDistance = int.MaxValue;
            nearestPoint = default;
            segmentIndex = -1;

            for (int i = 0; i < Lines.Length; i++)
            {
                var line = Lines[i];
                int dist = GeometryUtils.DistancePointToLine(new PointD(point), line, out Point nearestPoint_);
                if (dist < hitDistance)
                {
                    hitDistance = dist;
                    nearestPoint = nearestPoint_;
                    segmentIndex = i;
                }
            }

            return hitDistance;
        }

        /// <summary>
        /// Distance along the path from the start, or from the end when isInverse is true, up to the
        /// point's projection on a segment. A negative segmentIndex means the nearest segment is
        /// found first. An index out of range yields 0.
        /// </summary>
        public int DistanceToPointAlongLines(PointD point, int segmentIndex, bool isInverse = false)
        {
            var signedDistance = 0;
            if (segmentIndex < 0)
                MinDistanceToPoint(point.ToLocation, out _, out segmentIndex);

            if (segmentIndex < 0 || segmentIndex >= Lines.Length)
                return default;

            if (!isInverse)
            {
                for (int i = 0; i < segmentIndex; i++)
                {
                    signedDistance += Lines[i].Length;
                }

                // Adds the signed distance from the hit segment's start to the point. For example,
                // with lengths 10, 20 and 30 and a point on segment 1 for which GeometryUtils
                // gives 5, the result is 10 + 5 = 15.
                signedDistance += GeometryUtils.SignedDistancePointToPoint(Lines[segmentIndex], Lines[segmentIndex].P1, point);
            }
            else
            {
                // Maps the index into linesReversed, where segment k of Lines sits at Lines.Length
                // - 1 - k. With the lines above, segment 1 stays at 1, so the sum starts with the
                // reversed segment of length 30 and then measures from the original segment's far
                // end.
                segmentIndex = Lines.Length - 1 - segmentIndex;
                for (int i = 0; i < segmentIndex; i++)
                {
                    signedDistance += linesReversed[i].Length;
                }

                signedDistance += GeometryUtils.SignedDistancePointToPoint(linesReversed[segmentIndex], linesReversed[segmentIndex].P1, point);
            }

            return signedDistance;
        }

        /// <inheritdoc />
        private bool Equals(Node other) => Equals(GraphicalObject, other.GraphicalObject);

        /// <inheritdoc />
        [ExcludeFromCodeCoverage]
        public override bool Equals(object obj)
        {
            // Two nodes are equal when they wrap the same graphical object, whatever their
            // direction, parent or depth. GetHashCode hashes the same object, so hashing agrees
            // with equality.
            if (ReferenceEquals(this, obj)) return true;
            return obj is Node other && Equals(other);
        }

        /// <inheritdoc />
        [ExcludeFromCodeCoverage]
        public override int GetHashCode() => GraphicalObject?.GetHashCode() ?? 0;

        /// <summary>
        /// Greater means a larger X, or an equal X with a smaller Y; under this order, the vertex
        /// chosen as Location is the least one.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static bool operator >(Node left, Node right)
        {
            //compares X, then max Y
            return left.Location.X > right.Location.X || (left.Location.X == right.Location.X && left.Location.Y < right.Location.Y);
        }

        /// <summary>
        /// Less means a smaller X, or an equal X with a larger Y. When X and Y are both equal, each
        /// operator returns false.
        /// </summary>
        [ExcludeFromCodeCoverage]
        public static bool operator <(Node left, Node right)
        {
            //compares X, then max Y
            return left.Location.X < right.Location.X || (left.Location.X == right.Location.X && left.Location.Y > right.Location.Y);
        }
    }
}
