/*
 * Builds TCoordPoint values through FactoryCreate: the origin, a point from given coordinates, or
 * a copy of a point with x and y exchanged.
 */
using RT_PCB;

namespace Melnotro.Importers.Common.Utils.Geometry;

public static class PointUtils
{
    public static TCoordPoint CreateEmpty()
    {
        return FactoryCreate(0, 0);
    }

    public static TCoordPoint FactoryCreate(int x, int y)
    {
        return new TCoordPoint()
        {
            x = x,
            y = y
        };
    }

    public static TCoordPoint XYSwap(this TCoordPoint point)
    {
        return FactoryCreate(point.y, point.x);
    }
}
