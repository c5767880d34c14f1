/*
 * Pick-and-place data for one component: designator, X and Y position, side, three CoordRect
 * boxes, pin count and whether it is through-hole.
 */
using Melnotro.Altimade.Contracts.Enums;
using PCB;

namespace Melnotro.Altimade.Contracts.Model.ProjectDesignData
{
    public interface IPNPComponentData
    {
        string Designator { get; }
        int X { get; }
        int Y { get; }
        PlacementSide Side { get; }
        CoordRect BoundingRect { get; }
        CoordRect BodyRect { get; }
        CoordRect CourtyardRect { get; }
        int PinCount { get; }
        bool IsThroughHole { get; }
    }
}
