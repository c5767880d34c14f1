using System.Linq;
using System.Windows;

namespace Melnotro.GeometryMaker
{
    /// <summary>
    /// DWG's Y axis is inverted from PCB's one
    /// This class inverts Y axis in a canonical way. Then converts it to screen units with origin and zoom
    /// </summary>
    public class InvertYTransform : IDrawTransform
    {
        private readonly double originX;
        private readonly double originY;
        private readonly double zoom;

        /// <summary>
        /// Maps Y to originY - y and scales both axes by zoom. Example: origin (10,10), zoom 2,
        /// point (12,4) gives (4,12).
        /// </summary>
        public InvertYTransform(Point origin, double zoom)
        {
            originX = origin.X;
            originY = origin.Y;
            this.zoom = zoom;
        }

        public double ReverseZoom(double value)
        {
            // Zoom values of zero or below leave the value unchanged rather than divide by them.
            return (zoom > 0) ? value / zoom : value;
        }

        public double ApplyZoom(double value)
        {
            return value * zoom;
        }

        public Point ApplyCoord(double x, double y)
        {
            return new Point(zoom * (x - originX), zoom * (originY - y));
        }

        public void ApplyCoordXY(ref double x, ref double y)
        {
            x = zoom * (x - originX);
            y = zoom * (originY - y);
        }

        public Point ApplyCoord(Point point)
        {
            return new Point(zoom * (point.X - originX), zoom * (originY - point.Y));
        }

        /// <summary>
        /// Flipping Y reverses the direction of angles, so the angles are negated.
        /// </summary>
        public void ApplyRotation(ref double angle)
        {
            angle *= -1;
        }

        public void ApplyArcRotation(ref double angle1, ref double angle2)
        {
            angle1 *= -1;
            angle2 *= -1;
        }
    }
}
