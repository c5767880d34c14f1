/*
 * Compares two arcs for geometric equality: centre coordinates and radius through
 * BaseGeometry.CoordEqual, both angles through BaseGeometry.AngleEqual.
 */
using Melnotro.Pcb.DataModel.Wrappers;
using Melnotro.Pcb.Common;

namespace Melnotro.Pcb.DataModel
{
    public struct ArcUtils
    {
        private static bool IsPointsSame(int x1, int y1, int x2, int y2) => BaseGeometry.CoordEqual(x1, x2) && BaseGeometry.CoordEqual(y1, y2);

        public static bool IsArcsSame(Arc a1, Arc a2)
        {
            // A null on either side makes the arcs count as different, even when both are null.
            var isSame = a1 is object && a2 is object;
            if (!isSame)
            {
                return isSame;
            }
            isSame = IsPointsSame(a1.x, a1.y, a2.x, a2.y) && BaseGeometry.CoordEqual(a1.Radius, a2.Radius) && BaseGeometry.AngleEqual(a1.Angle1, a2.Angle1) && BaseGeometry.AngleEqual(a1.Angle2, a2.Angle2);
            return isSame;
        }
    }
}
