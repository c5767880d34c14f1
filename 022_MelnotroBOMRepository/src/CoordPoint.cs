/*
 * Pairs an X and a Y coordinate in a point that cannot change. The integer constructor wraps each
 * value in Coord first.
 */
namespace Melnotro.BOM.Repository;

internal sealed class CoordPoint : ICoordPoint
{
    private readonly ICoord x;
    private readonly ICoord y;

    public CoordPoint(ICoord x, ICoord y)
    {
        this.x = x;
        this.y = y;
    }

    public CoordPoint(int x, int y)
        : this(new Coord(x), new Coord(y))
    {
    }

    public ICoord X => x;

    public ICoord Y => y;
}
