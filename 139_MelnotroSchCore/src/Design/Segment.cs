/*
 * Segment is a line between two Junctions. It stores no coordinates: its endpoints are read live
 * from the junctions' Location, so moving a junction moves the segment. The owning Connection is
 * taken from the first junction. Geometry tests use the current junction locations, and the lookup
 * helpers return the opposite end, matched by id or by location.
 */
using System.Diagnostics;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design.Interfaces;

namespace Melnotro.Sch.Core.Design;

using static Melnotro.Sch.Base.Utils.MathematicalOperations;

[DebuggerDisplay("{GetPoint1(),nq}-{GetPoint2(),nq}")]
public class Segment : ISection, ILayer2Segment
{
    private readonly Junction junction1;
    private readonly Junction junction2;

    public Segment(Junction junction1, Junction junction2)
    {
        this.junction1 = junction1;
        this.junction2 = junction2;
    }

    public Junction GetJunction1()
    {
        return junction1;
    }

    public Point GetPoint1()
    {
        return junction1.Location;
    }

    public Junction GetJunction2()
    {
        return junction2;
    }

    public Point GetPoint2()
    {
        return junction2.Location;
    }

    public (Point p1, Point p2) GetPoints()
    {
        var point1 = GetPoint1();
        var point2 = GetPoint2();

        // The endpoints are ordered with Point.CompareTo, so both directions give the same tuple.
        // When the points are equal, the result is (point2, point1).
        return point1.CompareTo(point2) < 0
            ? (point1, point2)
            : (point2, point1);
    }

    /// <summary>
    /// Null when the first junction's owner is not a Connection.
    /// </summary>
    public Connection? OwnerObject => junction1.OwnerObject as Connection;

    public AngleType AngleType => GetPoint1().GetAngleType(GetPoint2());

    public double Angle => GetPoint1().GetAngle(GetPoint2());

    /// <summary>
    /// Each call returns a new two-item list.
    /// </summary>
    public IReadOnlyList<Junction> GetJunctions() => new List<Junction> {junction1, junction2};

    public bool IsVertical()
        => junction1.Location.X == junction2.Location.X;

    public bool IsHorizontal()
        => junction1.Location.Y == junction2.Location.Y;

    public bool IsEmpty()
        => junction1.Location == junction2.Location;

    public bool Contains(Point pointToCheck, int proximityDelta = 0)
    {
        return IsPointBetweenTwoOthers(pointToCheck, junction1.Location, junction2.Location, proximityDelta);
    }

    public bool IsSegmentPartOfPolygon(IReadOnlyList<ISection> polygonSections, Box2 polygonBoundingBox)
    {
        return IsTwoPointLineInsidePolygon(junction1.Location, junction2.Location, polygonSections, polygonBoundingBox);
    }

    /// <summary>
    /// Matching is by Id. A junction that is neither end also gets junction1 back.
    /// </summary>
    public Junction GetOtherJunction(Junction junction)
    {
        return junction.Id == junction1.Id
            ? junction2
            : junction1;
    }

    /// <summary>
    /// Matching is by location. When both ends share a location (IsEmpty), this always returns
    /// junction2.
    /// </summary>
    public Junction GetOtherJunctionByLocation(Junction junction)
    {
        return junction.Location == junction1.Location
            ? junction2
            : junction1;
    }

    /// <summary>
    /// A location that matches neither end returns junction2, so check HasJunction first when that
    /// matters.
    /// </summary>
    public Junction GetJunction(Point location)
    {
        return junction1.Location == location
            ? junction1
            : junction2;
    }

    public bool HasJunction(Point location)
    {
        return junction1.Location == location || junction2.Location == location;
    }
}
