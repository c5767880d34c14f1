/*
 * Applies a WPF affine Matrix to points and directions while leaving lengths and arc angles
 * unchanged.
 */
using EDP;
using System;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.GeometryMaker
{
    /// <summary>
    /// Complete transform based in System.Windows.Media.Matrix
    /// </summary>
    public class MatrixTransform : IDrawTransform
    {
        public Matrix Matrix { get; }

        public MatrixTransform(Matrix matrix)
        {
            Matrix = matrix;
        }

        public double ReverseZoom(double value)
        {
            return value;
        }

        /// <summary>
        /// Returns the value unchanged, whatever scale the matrix carries.
        /// </summary>
        public double ApplyZoom(double value)
        {
            return value;
        }

        public Point ApplyCoord(Point point)
        {
            return point * Matrix;
        }

        public Point ApplyCoord(double x, double y)
        {
            var point = new Point(x, y);
            return ApplyCoord(point);
        }

        public void ApplyCoordXY(ref double x, ref double y)
        {
            var result = ApplyCoord(x, y);
            x = result.X;
            y = result.Y;
        }

        /// <summary>
        /// Multiplies the unit vector for the angle by the matrix, which ignores its translation,
        /// then reads the angle back. E.g. 90° under a matrix with M22 = −1 becomes −90°.
        /// </summary>
        public void ApplyRotation(ref double angle)
        {
            var radians = Utils.DegreesToRadians(angle);
            var vect = new Vector(Math.Cos(radians), Math.Sin(radians)) * Matrix;
            angle = Utils.RadiansToDegrees(Math.Atan2(vect.Y, vect.X));
        }

        /// <summary>
        /// Leaves both arc angles unchanged.
        /// </summary>
        public void ApplyArcRotation(ref double angle1, ref double angle2)
        {
        }
    }
}
