/*
 * Two small contracts that expose a connection point's location; the second also gives the item's
 * name.
 */
using Melnotro.Sch.Base.Geometry;

namespace Melnotro.Sch.Layer2Base.Design.Interfaces
{
    public interface IConnectionEmpty
    {
        Point GetLocation();
    }

    public interface IConnectionItem
    {
        string GetName();
        Point Location { get; }
    }
}
