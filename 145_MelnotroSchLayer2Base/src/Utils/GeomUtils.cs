/*
 * Adds a Point extension that snaps X and Y independently to a grid through the base
 * GeomUtils.SnapToGrid.
 */
using Melnotro.Sch.Base;
using Melnotro.Sch.Base.Geometry;


namespace Melnotro.Sch.Layer2Base.Utils
{
    public static class GeomUtils
    {
        public static Point SnapToGrid( this Point point, int grid )
        {
            return new Point( Melnotro.Sch.Base.GeomUtils.SnapToGrid( point.X, grid ), Melnotro.Sch.Base.GeomUtils.SnapToGrid( point.Y, grid ) );
        }
    }
}
