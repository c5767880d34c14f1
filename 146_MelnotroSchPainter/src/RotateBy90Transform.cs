/*
 * Implements IDrawTransform as a quarter-turn rotation about a fixed origin, leaving zoom
 * untouched. Points are shifted to the origin, rotated by swapping and negating components, and
 * shifted back. Angles are rotated by adding the rotation's degree value.
 */
using Melnotro.GeometryMaker;
using Melnotro.Sch.Painter.Extensions;
using Rt_Schematic;
using System.Windows;

namespace Melnotro.Sch.Painter
{
    // Used for rotating sectors. Trianges, arcs, polylines can not be rotated using this,
    // because their returned values for startangle and endangle already have the correct rotation applied
    public class RotateBy90Transform : IDrawTransform
    {
        private readonly double originX;
        private readonly double originY;
        private readonly TRotationBy90 rotation;

        public RotateBy90Transform(Point origin, TRotationBy90 rotation)
        {
            this.originX = origin.X;
            this.originY = origin.Y;
            this.rotation = rotation;
        }

        /// <summary>
        /// No scaling: both zoom methods return their input unchanged.
        /// </summary>
        public double ReverseZoom(double value)
            => value;

        public double ApplyZoom(double value)
            => value;

        public Point ApplyCoord(double x, double y)
        {
            var nx = x;
            var ny = y;
            ApplyCoordXY(ref nx, ref ny);
            return new Point(nx, ny);
        }

        public void ApplyCoordXY(ref double x, ref double y)
        {
            // For eRotate90 the offset (a, b) becomes (-b, a). Around origin (0, 0), the point (1,
            // 0) goes to (0, 1) for eRotate90, to (-1, 0) for eRotate180 and to (0, -1) for
            // eRotate270; any other value leaves the point unchanged.
            var a = x - originX;
            var b = y - originY;
            double x1;
            double y1;
            switch (rotation)
            {
                case TRotationBy90.eRotate90:
                    x1 = -b;
                    y1 = a;
                    break;
                case TRotationBy90.eRotate180:
                    x1 = -a;
                    y1 = -b;
                    break;
                case TRotationBy90.eRotate270:
                    x1 = b;
                    y1 = -a;
                    break;
                default:
                    x1 = a;
                    y1 = b;
                    break;
            }
            x = originX + x1;
            y = originY + y1;
        }

        public Point ApplyCoord(Point point)
        {
            double x = point.X;
            double y = point.Y;
            ApplyCoordXY(ref x, ref y);
            return new Point(x, y);
        }

        public void ApplyRotation(ref double angle)
            => angle = angle + rotation.ToDegrees();

        /// <summary>
        /// Both ends shift by the same amount, so the arc's sweep is kept; the results are not
        /// wrapped into any angle range.
        /// </summary>
        public void ApplyArcRotation(ref double startAngle, ref double endAngle)
        {
            startAngle = startAngle + rotation.ToDegrees();
            endAngle = endAngle + rotation.ToDegrees();
        }
    }
}
