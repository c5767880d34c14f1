/*
 * Scales coordinates about a fixed origin point. A negative scale factor acts as a mirror, which
 * also flips angles and reverses arc direction.
 */
using System;
using System.Windows;

namespace Melnotro.GeometryMaker
{
    /// <summary>
    /// Scale transform with ability to scale relative to origin point
    /// </summary>
    public class ScaleTransform : IDrawTransform
    {
        private const double RotateEpsilon = 1e-2f;
        private readonly double scaleX;
        private readonly double scaleY;
        private readonly double originX;
        private readonly double originY;

        public ScaleTransform(double originX, double originY, double scaleX, double scaleY)
        {
            this.scaleX = scaleX;
            this.scaleY = scaleY;
            this.originX = originX;
            this.originY = originY;
        }

        public double ReverseZoom(double value)
        {
            // Lengths use only the absolute X scale, so a non-uniform scale changes lengths by
            // scaleX alone.
            return Math.Abs(value / scaleX);
        }

        public double ApplyZoom(double value)
        {
            return Math.Abs(value * scaleX);
        }

        public Point ApplyCoord(double x, double y)
        {
            var ax = x;
            var ay = y;
            ApplyCoordXY(ref ax, ref ay);
            return new Point(ax, ay);
        }

        public void ApplyCoordXY(ref double x, ref double y)
        {
            // e.g. originX 10 with scaleX 2 maps x 15 to 20 and leaves x 10 in place.
            x = (x - originX) * scaleX + originX;
            y = (y - originY) * scaleY + originY;
        }

        public Point ApplyCoord(Point point)
        {
            var x = point.X;
            var y = point.Y;
            ApplyCoordXY(ref x, ref y);
            return new Point(x, y);
        }

        public void ApplyRotation(ref double angle)
        {
            if (scaleX < 0)
            {
                // Mirroring in X reflects the angle about the vertical, so 30° becomes 150°.
                angle = GeometryUtils.NormalizeAngle(180 - angle);
            }
            if (scaleY < 0)
            {
                // Mirroring in Y negates the angle; with both axes mirrored, 30° becomes 150° and
                // then −150°, before normalization.
                angle = GeometryUtils.NormalizeAngle(-angle);
            }
        }

        public void ApplyArcRotation(ref double startAngle, ref double endAngle)
        {
            // A full circle, whose end minus start is within RotateEpsilon of 360, is left as is.
            if (Math.Abs(endAngle - startAngle - 360) > RotateEpsilon)
            {
                var sa = startAngle;
                var ea = endAngle;
                ApplyRotation(ref sa);
                ApplyRotation(ref ea);
                // Exactly one mirrored axis reverses the sweep direction, so the mapped ends are
                // swapped. E.g. with scaleY −1, an arc from 0° to 90° becomes start −90° and end
                // 0°, as normalized by GeometryUtils.
                if (scaleX * scaleY > 0)
                {
                    startAngle = sa;
                    endAngle = ea;
                }
                else
                {
                    startAngle = ea;
                    endAngle = sa;
                }
            }
        }
    }
}
