using System;
using System.Windows;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation
{
    // Direction helpers that the items and the collision rules call and no file of the tree held: written from their
    // callers (a line's direction compared with a connection point's Direction, one of the four unit vectors).
    public static class GeometryExtensions
    {
        /// <summary>
        /// The unit vector along the axis the vector runs on: (±1, 0) when its Y is within the tolerance, (0, ±1) when
        /// its X is; the zero vector when it is shorter than the tolerance or runs on neither axis.
        /// </summary>
        public static Vector ToOrthoNormalized(this Vector vector, double tolerance)
        {
            bool onX = Math.Abs(vector.Y) <= tolerance;
            bool onY = Math.Abs(vector.X) <= tolerance;
            if (onX && !onY)
                return new Vector(Math.Sign(vector.X), 0);
            if (onY && !onX)
                return new Vector(0, Math.Sign(vector.Y));
            return new Vector(0, 0);
        }
    }
}
