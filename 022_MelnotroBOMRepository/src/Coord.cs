/*
 * Wraps one integer coordinate and converts it on request to millimetres or mils through the
 * shared utility conversions.
 */
namespace Melnotro.BOM.Repository;

using EDP;

internal sealed class Coord : ICoord
{
    private readonly int coord;

    public Coord(int coord)
    {
        this.coord = coord;
    }

    public int AsCoord() => coord;

    public double AsMetric() => Utils.CoordToMMs(coord);

    public double AsImperial() => Utils.CoordToMils(coord);
}
