/*
 * Every shape shares one contract: Rect returns an axis-aligned bounding box. Lists and
 * point-based shapes build their box by extending an initially undefined CoordRect, so an empty
 * collection yields the undefined sentinel rather than a zero box. Arc boxes its three points, and
 * Circle computes its edges from its two points.
 */
using System.Collections.Generic;
using System.Linq;
using System;

namespace KiCadLib.SCH
{
    abstract class Geometry
    {
        public abstract CoordRect Rect();
    }

    class GeometryList : List<Geometry>
    {
        public CoordRect Rect()
        {
            CoordRect rect = new CoordRect();
            foreach (Geometry geom in this)
            {
                rect.Extend(geom.Rect());
            }
            return rect;
        }
    }

    //################## PointListGeometry ##################
    abstract class PointListGeometry : Geometry
    {
        #region Properties......................................................
        public PtList PointList { get; private set; }
        #endregion

        protected PointListGeometry()
        {
            PointList = new PtList();
        }

        public override CoordRect Rect()
        {
            return PointList.Rect();
        }
    }

    //------------------ Polygon ------------------
    class Polygon : PointListGeometry
    {
    }

    //------------------ PathGeometry ------------------
    class PathGeometry : PointListGeometry
    {
        public Pt StartPoint()
        {
            // Returns null for an empty path, as FirstOrDefault and LastOrDefault do for a
            // reference type.
            return PointList.FirstOrDefault();
        }

        public Pt FinishPoint()
        {
            return PointList.LastOrDefault();
        }
    }

    //------------------ Arc ------------------
    class Arc : Geometry
    {
        #region Properties......................................................
        public Pt Pt1 { get; set; }
        public Pt Pt2 { get; set; }
        public Pt Pt3 { get; set; }
        #endregion

        public override CoordRect Rect()
        {
            CoordRect rect = new CoordRect();
            // Only Pt1, Pt2 and Pt3 are boxed; the curve between them is not sampled.
            rect.Extend(Pt1.Rect());
            rect.Extend(Pt2.Rect());
            rect.Extend(Pt3.Rect());
            return rect;
        }
    }

    //------------------ Circle ------------------
    class Circle : Geometry
    {
        #region Properties......................................................
        public Pt Pt1 { get; set; }
        public Pt Pt2 { get; set; }
        #endregion

        public override CoordRect Rect()
        {
            // The radius comes from the X distance alone. With Pt1 (0,0) and Pt2 (4,0) the radius
            // is 2, giving Left 0, Right 4, Top 2 and Bottom -2. Swapping the points makes the
            // radius -2, and Max and Min still give the same Top and Bottom.
            Double radius = (Pt2.X - Pt1.X) / 2;
            return new CoordRect(
                Math.Min(Pt1.X, Pt2.X),
                Math.Max(Pt1.X, Pt2.X),
                Math.Max(Pt1.Y - radius, Pt2.Y + radius),
                Math.Min(Pt1.Y - radius, Pt2.Y + radius));
        }
    }
}
