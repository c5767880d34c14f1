/*
 * Implements a draw transform whose only effect is to add a fixed angle in ApplyRotation. Zoom,
 * coordinate and arc methods pass their inputs through, and ApplyCoord returns a new Point built
 * from the given values.
 */
using System.Numerics;
using System.Windows;

namespace Melnotro.GeometryMaker.DrawTransform
{
    public class RotationTransform : IDrawTransform
    {
        private double rotation;

        public RotationTransform(double angle)
        {
            rotation = angle;
        }

        public double ReverseZoom(double value)
        {
            return value;
        }

        public double ApplyZoom(double value)
        {
            return value;
        }

        public Point ApplyCoord(double x, double y)
        {
            return new Point(x, y);
        }

        public Point ApplyCoord(Point point)
        {
            return new Point(point.X, point.Y);
        }

        public void ApplyCoordXY(ref double x, ref double y)
        {
        }

        /// <summary>
        /// Adds the stored angle with no wrapping to a range, so 350 plus 20 gives 370.
        /// </summary>
        public void ApplyRotation(ref double angle)
        {
            angle += rotation;
        }

        public void ApplyArcRotation(ref double angle1, ref double angle2)
        {
        }
    }
}
