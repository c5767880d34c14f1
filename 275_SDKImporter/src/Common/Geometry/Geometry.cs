/*
 * Base shape types that each report a bounding CoordRect. List and point-list shapes fold their
 * members' rects through CoordRect.Extend, so an empty collection yields the undefined sentinel
 * rect.
 */
using System.Collections.Generic;
using System.Linq;

namespace SDKImporter.Common.Geometry
{
    public abstract class Geometry
    {
        public abstract CoordRect Rect();
    }

    internal class GeometryList : List<Geometry>
    {
        public CoordRect Rect()
        {
            CoordRect result = new CoordRect();
            foreach (Geometry geometry in this)
            {
                result.Extend(geometry.Rect());
            }
            return result;
        }
    }

    internal abstract class PointListGeometry : Geometry
    {
        public PtList PointList{ get; private set; }

        protected PointListGeometry()
        {
            PointList = new PtList();
        }

        public override CoordRect Rect()
        {
            return PointList.Rect();
        }
    }

    internal class Polygon : PointListGeometry
    {

    }

    internal class PathGeometry : PointListGeometry
    {
        public Pt StartPoint()
        {
            // Null for an empty point list, as is FinishPoint.
            return PointList.FirstOrDefault();
        }

        public Pt FinishPoint()
        {
            return PointList.LastOrDefault();
        }
    }

    internal class Circle : Geometry
    {
        public Pt Pt1 { get; set; }
        public Pt Pt2 { get; set; }

        public override CoordRect Rect()
        {
            // r is half the X span of Pt1 and Pt2. Its sign does not matter, because Max and Min
            // pick the outer values. Example: Pt1 (0,0) and Pt2 (4,0) give r 2 and bounds 0..4 by
            // -2..2.
            double r = (Pt2.X - Pt1.X) / 2;
            return new CoordRect(System.Math.Min(Pt1.X, Pt2.X),
                                 System.Math.Max(Pt1.X, Pt2.X),
                                 System.Math.Max(Pt1.Y - r, Pt2.Y + r),
                                 System.Math.Min(Pt1.Y - r, Pt2.Y + r));
        }
    }
}
