/*
 * Section is a line segment that stores its two endpoints directly. Moving, rotating and mirroring
 * transform both points with the MathematicalOperations helpers. Contains tests whether a point
 * lies between the endpoints, within proximityDelta.
 */
using System.Diagnostics;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Layer2Base.Design;
using Rt_Schematic;

namespace Melnotro.Sch.Core.Design;

using static Melnotro.Sch.Base.Utils.MathematicalOperations;
using static Core.Utils.CommandUtils;

[DebuggerDisplay("{point[0],nq}-{point[1],nq}")]
public class Section : CoreObject, ISection
{
    private Point point1;
    private Point point2;

    public Section(Layer2Id id)
        : base(id)
    {
    }

    public Section(Layer2Id id, Point point1, Point point2)
        : base(id)
    {
        this.point1 = point1;
        this.point2 = point2;
    }

    public Section(Section section)
        : base(section)
    {
        point1 = section.point1;
        point2 = section.point2;
    }

    public Point GetPoint1()
    {
        return point1;
    }

    public Point GetPoint2()
    {
        return point2;
    }

    /// <summary>
    /// With the default proximityDelta of 0, there is no tolerance on the test.
    /// </summary>
    public bool Contains(Point pointToCheck, int proximityDelta = 0)
    {
        return IsPointBetweenTwoOthers(pointToCheck, point1, point2, proximityDelta);
    }

    public void MoveBy(int dx, int dy)
    {
        // A zero offset returns early and leaves both points untouched.
        if (dx == 0 && dy == 0)
        {
            return;
        }

        point1 = point1.MoveBy(dx, dy);
        point2 = point2.MoveBy(dx, dy);
    }

    public void Rotate(Point centerPoint, TRotationBy90 rotation)
    {
        point1 = RotatePoint(centerPoint, rotation, point1);
        point2 = RotatePoint(centerPoint, rotation, point2);
    }

    public void Mirror(Point axis)
    {
        point1 = MirrorCoords(axis, point1);
        point2 = MirrorCoords(axis, point2);
    }
}
