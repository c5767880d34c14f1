/*
 * Shifts points by a fixed offset, leaving lengths, rotations and arc angles unchanged.
 */
using System.Windows;

namespace Melnotro.GeometryMaker
{
    public class TranslateTransform : IDrawTransform
    {
        public TranslateTransform(double x, double y)
        {
            OffsetX = x;
            OffsetY = y;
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
            return new Point(x + OffsetX, y + OffsetY);
        }

        public void ApplyCoordXY(ref double x, ref double y)
        {
            x += OffsetX;
            y += OffsetY;
        }

        public Point ApplyCoord(Point point)
        {
            return new Point(point.X + OffsetX, point.Y + OffsetY);
        }

        public void ApplyRotation(ref double angle)
        {
        }

        public void ApplyArcRotation(ref double startAngle, ref double endAngle)
        {
        }

        /// <summary>
        /// Settable, so changing an offset affects every later call through this instance,
        /// including calls through a StackTransform that holds it.
        /// </summary>
        public double OffsetX { get; set; }

        public double OffsetY { get; set; }
    }
}
