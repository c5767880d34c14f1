/*
 * A straight piece between two points that reports whether it is vertical or horizontal.
 */
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces;

public interface ILayer2Segment
{
    (Point p1, Point p2) GetPoints();
    bool IsVertical();
    bool IsHorizontal();
}
