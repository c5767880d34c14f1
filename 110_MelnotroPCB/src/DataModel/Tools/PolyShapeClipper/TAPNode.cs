/*
 * A double-precision point for the polygon clipper, converting implicitly to and from TVector2D
 * and to integer TPoint, with tolerance-based equality.
 */
using System;
using Melnotro.Pcb.Common;
using static Melnotro.Pcb.Common.RT_Geometry;
using Basic;

namespace Melnotro.Pcb.DataModel.Tools.PolyShapeClipper
{
    public struct TAPNode
    {
        public double x;
        public double y;

        public TAPNode(double aX, double aY)
        {
            x = aX;
            y = aY;
        }

        /// <summary>
        /// Integer coordinates are widened to double, so integer points need no cast.
        /// </summary>
        public TAPNode(int aX, int aY)
        {
            x = aX;
            y = aY;
        }

        public static implicit operator TVector2D(TAPNode aAPNode)
        {
            return new TVector2D() { x = aAPNode.x, y = aAPNode.y };
        }

        public static implicit operator TAPNode(TVector2D aVec)
        {
            return new TAPNode() { x = aVec.x, y = aVec.y };
        }

        public static implicit operator TPoint(TAPNode aAPNode)
        {
            // Math.Round defaults to round-half-to-even, so 2.5 becomes 2 and 3.5 becomes 4.
            return new TPoint() { X = (int)Math.Round(aAPNode.x), Y = (int)Math.Round(aAPNode.y) };
        }

        public static bool operator ==(TAPNode aAPNode1, TAPNode aAPNode2)
        {
            // Both coordinates must agree within 0.0000001 via SameValue, so points differing only
            // by rounding noise compare equal.
            return Utility.SameValue(aAPNode1.x, aAPNode2.x, 0.0000001) && Utility.SameValue(aAPNode1.y, aAPNode2.y, 0.0000001);
        }

        public static bool operator !=(TAPNode aAPNode1, TAPNode aAPNode2)
        {
            return !(aAPNode1 == aAPNode2);
        }
    }
}
