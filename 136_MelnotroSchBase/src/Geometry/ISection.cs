/*
 * Segment given by two points, with a point containment test whose tolerance defaults to 0.
 */
namespace Melnotro.Sch.Base.Geometry
{
    #region ISection interface

    public interface ISection
    {
        Point GetPoint1();
        Point GetPoint2();
        bool Contains(Point pointToCheck, int proximityDelta = 0);
    }

    #endregion
}
