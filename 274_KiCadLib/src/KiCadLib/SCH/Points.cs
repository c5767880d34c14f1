/*
 * Pt wraps a private CoordPoint and exposes its X and Y, so reads and writes reach the wrapped
 * point. Its Rect is a zero-size box at the point. This lets PtList build its bounding box by
 * extending an undefined CoordRect one point at a time, and an empty list returns that undefined
 * box.
 */
using System.Collections.Generic;
using System;

namespace KiCadLib.SCH
{
    class Pt
    {
        #region Properties......................................................
        private CoordPoint Point { get; set; }

        public Double X
        {
            get { return Point.X; }
            set { Point.X = value; }
        }

        public Double Y
        {
            get { return Point.Y; }
            set { Point.Y = value; }
        }
        #endregion


        #region Constructors....................................................
        public Pt(Double x, Double y)
        {
            Point = new CoordPoint(x, y);
        }
        #endregion

        #region Public methods..................................................
        public void MoveBy(Double x, Double y)
        {
            X += x;
            Y += y;
        }

        public override String ToString()
        {
            return $"Pt in [{X}, {Y}]";
        }

        public CoordRect Rect()
        {
            // Left equals Right and Top equals Bottom, so Width and Height are 0.
            return new CoordRect(X, X, Y, Y);
        }

        public Pt DeepCopy()
        {
            // A fresh Pt over a fresh CoordPoint, so moving the copy leaves the original alone.
            return new Pt(X, Y);
        }

        public override Boolean Equals(Object obj)
        {
            Pt pt = obj as Pt;
            if (pt == null)
            {
                return false;
            }
            // Coordinates are compared exactly, so 0.1 + 0.2 and 0.3 are not equal.
            return X == pt.X && Y == pt.Y;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        #endregion
    }

    class PtList : List<Pt>
    {
        public CoordRect Rect()
        {
            CoordRect rect = new CoordRect();
            foreach (Pt pt in this)
            {
                rect.Extend(pt.Rect());
            }
            return rect;
        }
    }
}
