/*
 * Indexes the straight pieces of polylines for fast lookup during dragging. LineList holds
 * graphical objects and, once BuildSegmentLists runs, maps each horizontal segment by its Y and
 * each vertical segment by its X. Lookups then find the polylines passing through a point and the
 * crossings between horizontal and vertical segments. LineSegment stores two end locations, the
 * owning polyline and its index, and does the exact geometric tests. LineSegmentInfo is a
 * standalone normalized segment for on-line checks, and NetItemData pairs an index with a
 * location.
 */
using Melnotro.Sch.DataModel.EngineObjects.Utils;
using SCHInterfaces;
using rt_basic;

namespace Melnotro.Sch.DataModel.ObjectDragger;

public class LineList : List<IGraphicalObject>
{
    /// <summary>
    /// Key is the shared Y of horizontal segments; the vertical map is keyed by the shared X.
    /// </summary>
    private Dictionary<int, List<LineSegment>> horizontalSegments;
    private Dictionary<int, List<LineSegment>> verticalSegments;

    public int Tolerance { get; }

    public LineList(int tolerance)
    {
        this.Tolerance = tolerance;
    }

    /// <summary>
    /// Creates the bucket for a new key on first use.
    /// </summary>
    private static void AddToSegments(IDictionary<int, List<LineSegment>> segments, int key, LineSegment segment)
    {
        if (!segments.TryGetValue(key, out List<LineSegment> list))
        {
            list = [];
            segments.Add(key, list);
        }

        list.Add(segment);
    }

    /// <summary>
    /// Removes every segment in the bucket that IsEqual matches, in either direction; an absent key
    /// does nothing.
    /// </summary>
    private static void DeleteFromSegments(IReadOnlyDictionary<int, List<LineSegment>> segments, int key, LineSegment segment)
    {
        if (segments.TryGetValue(key, out List<LineSegment> list))
        {
            list.RemoveAll(item => item.IsEqual(segment));
        }
    }

    private void AddLineSegments(IGraphicalObject graphicalObject, int index)
    {
        if (graphicalObject is not IBasicPolyline polyLine)
        {
            return;
        }

        // Segments that are neither horizontal nor vertical are dropped from the index. A
        // zero-length segment counts as horizontal, so it goes only into the horizontal map.
        List<LineSegment> lines = [];
        OptimizePolyline.ConvertToLineSegments(polyLine, lines);

        foreach (LineSegment linesegment in lines)
        {
            linesegment.OwnerPolyLineIndex = index;
            if (linesegment.IsHorizontal())
            {
                AddToSegments(horizontalSegments, linesegment.Y1, linesegment);
            }
            else if (linesegment.IsVertical())
            {
                AddToSegments(verticalSegments, linesegment.X1, linesegment);
            }
        }
    }

    /// <summary>
    /// Rebuilds both maps from scratch and must run before any lookup, since the maps start out
    /// null. The stored owner index is the object's position in this list, so the maps must be
    /// rebuilt after the list changes.
    /// </summary>
    public void BuildSegmentLists()
    {
        horizontalSegments = [];
        verticalSegments = [];

        for (int i = 0; i < Count; i++)
        {
            AddLineSegments(this[i], i);
        }
    }

    /// <summary>
    /// Only segments in the bucket with exactly the location's Y, or exactly its X, are tested; the
    /// tolerance applies only to the vertex test in HavePoint. Results are added to the caller's
    /// set, so each polyline appears once.
    /// </summary>
    public void GetLinesByLocation(TLocation location, HashSet<IBasicPolyline> lines, bool includeVertices)
    {

        if (horizontalSegments.TryGetValue(location.Y, out List<LineSegment> list))
        {
            foreach (LineSegment segment in list.Where(segment => segment.HavePoint(location, includeVertices, Tolerance)))
            {
                lines.Add(segment.OwnerPolyLine);
            }
        }

        if (verticalSegments.TryGetValue(location.X, out list))
        {
            foreach (LineSegment segment in list.Where(segment => segment.HavePoint(location, includeVertices, Tolerance)))
            {
                lines.Add(segment.OwnerPolyLine);
            }
        }
    }

    public void GetSegmentIntersections(List<(LineSegment, LineSegment)> intersections)
    {
        foreach (List<LineSegment> horizontalLines in horizontalSegments.Values)
        {
            foreach (LineSegment horizontalSegment in horizontalLines)
            {
                // Only vertical buckets whose X lies strictly between the horizontal ends are
                // searched, and IsIntersect then checks Y. Touching at an end never counts as a
                // crossing.
                foreach (LineSegment verticalSegment in verticalSegments
                             .Where(verticalEnum => Math.Min(horizontalSegment.X1, horizontalSegment.X2) < verticalEnum.Key &&
                                                    Math.Max(horizontalSegment.X1, horizontalSegment.X2) > verticalEnum.Key)
                             .SelectMany(verticalEnum => verticalEnum.Value.Where(candidate => horizontalSegment.IsIntersect(candidate))))
                {
                    LineSegment segment1;
                    LineSegment segment2;
                    // The pair is ordered so that its first segment has the higher or equal owner
                    // index.
                    if (horizontalSegment.OwnerPolyLineIndex < verticalSegment.OwnerPolyLineIndex)
                    {
                        segment1 = verticalSegment;
                        segment2 = horizontalSegment;
                    }
                    else
                    {
                        segment1 = horizontalSegment;
                        segment2 = verticalSegment;
                    }

                    intersections.Add((segment1, segment2));
                }
            }
        }
    }
}

public class LineSegment
{
    private TLocation location1;
    private TLocation location2;

    public LineSegment() { }

    public LineSegment(TLocation location1, TLocation location2, IBasicPolyline ownerPolyLine)
    {
        this.location1 = location1;
        this.location2 = location2;
        OwnerPolyLine = ownerPolyLine;
    }

    public IBasicPolyline OwnerPolyLine { get; }

    public TLocation Location1
    {
        get => location1;
        set => location1 = value;
    }

    public TLocation Location2
    {
        get => location2;
        set => location2 = value;
    }

    public int X1
    {
        get => location1.X;
        set => location1.X = value;
    }

    public int X2
    {
        get => location2.X;
        set => location2.X = value;
    }

    public int Y1
    {
        get => location1.Y;
        set => location1.Y = value;
    }

    public int Y2
    {
        get => location2.Y;
        set => location2.Y = value;
    }

    public int OwnerPolyLineIndex { get; set; }

    public int SegmentIndex { get; set; }

    public bool IsHorizontal() => Y1 == Y2;

    public bool IsVertical() => X1 == X2;

    /// <summary>
    /// Segments match only when both owners are set and are the same reference; if either owner is
    /// null the answer is false, even for a segment compared with itself. The ends may be given in
    /// either order.
    /// </summary>
    public bool IsEqual(LineSegment segment)
    {
        if (OwnerPolyLine != null && segment.OwnerPolyLine != null)
        {
            if (OwnerPolyLine != segment.OwnerPolyLine)
            {
                return false;
            }
        }
        else if (OwnerPolyLine == null || segment.OwnerPolyLine == null)
        {
            return false;
        }

        return GeometryUtils.LocationsEqual(this.location1, segment.location1) && GeometryUtils.LocationsEqual(this.location2, segment.location2) ||
               GeometryUtils.LocationsEqual(this.location1, segment.location2) && GeometryUtils.LocationsEqual(this.location2, segment.location1);
    }

    /// <summary>
    /// Both tests are strict: H (0,5)-(10,5) and V (4,0)-(4,8) intersect, but V moved to X=10 or
    /// ending at Y=5 does not.
    /// </summary>
    private bool IsIntersectInternal(LineSegment segmentH, LineSegment segmentV) =>
        segmentV.X1 > Math.Min(segmentH.X1, segmentH.X2) && segmentV.X1 < Math.Max(segmentH.X1, segmentH.X2) &&
        segmentH.Y1 > Math.Min(segmentV.Y1, segmentV.Y2) && segmentH.Y1 < Math.Max(segmentV.Y1, segmentV.Y2);

    public bool IsIntersect(LineSegment segment)
    {
        if (IsHorizontal() && segment.IsVertical())
        {
            return IsIntersectInternal(this, segment);
        }

        return IsVertical() && segment.IsHorizontal() && IsIntersectInternal(segment, this);
    }

    /// <summary>
    /// Assumes the caller has matched the fixed coordinate. Take a horizontal segment from X=0 to
    /// X=10 with tolerance 1. X=5 is inside. X=1 or X=11 count as vertices, giving true only with
    /// includeVertices. Sloped segments always give false.
    /// </summary>
    public bool HavePoint(TLocation location, bool includeVertices, int tolerance)
    {
        if (IsHorizontal())
        {
            bool isVertex = Math.Abs(location.X - X1) <= tolerance || Math.Abs(location.X - X2) <= tolerance;

            if (isVertex && !includeVertices)
            {
                return false;
            }

            if (!isVertex)
            {
                return X1 < location.X && location.X < X2 || X2 < location.X && location.X < X1;
            }

            return true;
        }
        else if (IsVertical())
        {

            bool isVertex = Math.Abs(location.Y - Y1) <= tolerance || Math.Abs(location.Y - Y2) <= tolerance;

            if (isVertex && !includeVertices)
            {
                return false;
            }

            if (!isVertex)
            {
                return Y1 < location.Y && location.Y < Y2 ||
                       Y2 < location.Y && location.Y < Y1;
            }

            return true;
        }

        return false;
    }
}

public class LineSegmentInfo
{
    private readonly TLocation beginLocation;
    private readonly TLocation endLocation;

    public LineSegmentInfo(TLocation beginLocation, TLocation endLocation)
    {
        this.beginLocation = beginLocation;
        this.endLocation = endLocation;

        // Swaps each axis so that begin is not greater than end: (10,5)-(0,5) becomes
        // (0,5)-(10,5).
        if (this.beginLocation.X > this.endLocation.X)
        {
            GeometryUtils.CoordSwap(ref this.beginLocation.X, ref this.endLocation.X);
        }

        if (this.beginLocation.Y > this.endLocation.Y)
        {
            GeometryUtils.CoordSwap(ref this.beginLocation.Y, ref this.endLocation.Y);
        }
    }

    /// <summary>
    /// Only axis-aligned segments match, and only at points strictly between the ends: on
    /// (0,5)-(10,5), point (5,5) matches and (0,5) does not. Sloped segments never match.
    /// </summary>
    public bool IsLocationOnLine(TLocation location) =>
        beginLocation.X == endLocation.X && location.X == beginLocation.X && beginLocation.Y < location.Y && endLocation.Y > location.Y ||
                            beginLocation.X < location.X && endLocation.X > location.X && beginLocation.Y == endLocation.Y && location.Y == beginLocation.Y;
}

internal class NetItemData(int aIndexInNet, int aLocationX, int aLocationY)
{
    public int IndexInNet { get; } = aIndexInNet;

    /// <summary>
    /// Each access returns the same location built once in the constructor.
    /// </summary>
    public TLocation Location { get; } = new TLocation { X = aLocationX, Y = aLocationY };
}
