/*
 * Contract for objects with Min and Max bounding points, testable for intersection with a point or
 * a box.
 */
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Base.DesignUtils.Interfaces
{
    public interface ISurfaceObject
    {
        Point Min { get; }
        Point Max { get; }

        bool Intersect(Point point);
        bool Intersect(Box2 box);
    }
}
