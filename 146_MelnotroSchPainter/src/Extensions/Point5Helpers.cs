/*
 * Small geometry and conversion helpers for the painter. LineEquation is a line in general form,
 * built from two points or as a parallel or a perpendicular through a point. Extension methods
 * convert points, rectangles, alignments, line styles, rotations and sizes between the schematic
 * model types, System.Drawing, SharpDX and WPF. Each enum mapping returns a fixed default for
 * values it does not list. Point arrays are either shifted in place or copied into new arrays of
 * the target type.
 */
using Basic;
using Rt_Schematic;
using rt_basic;
using SharpDX.Mathematics.Interop;
using System;
using System.Drawing;

namespace Melnotro.Sch.Painter.Extensions
{
    /// <summary>
    /// A line in the form A*x + B*y + C = 0. Non-axis lines from CreateFromPoints and
    /// CreatePerpendicularGoingThroughPoint are stored with B = -1, so A is the slope and C the
    /// y-intercept. Methods in Utils that solve for y rely on this form.
    /// </summary>
    public struct LineEquation
    {
        public double A { get; }
        public double B { get; }
        public double C { get; }

        private LineEquation(double a, double b, double c)
        {
            A = a;
            B = b;
            C = c;
        }

        public static LineEquation CreateFromPoints(Point point1, Point point2)
        {
            var x1 = point1.X;
            var y1 = point1.Y;
            var x2 = point2.X;
            var y2 = point2.Y;
            // Vertical and horizontal lines are handled first, which also keeps the slope
            // calculation below from dividing by zero.
            if (x1 == x2)
            {
                return new LineEquation(1, 0, -x1);
            }
            if (y1 == y2)
            {
                return new LineEquation(0, 1, -y1);
            }
            // The cast to double keeps the slope from integer division. Points (0,0) and (2,4)
            // give A = (0 - 4) / (0 - 2) = 2 and C = 0 - 2*0 = 0, that is 2x - y = 0.
            var a = (double)(y1 - y2) / (x1 - x2);
            var b = -1;
            var c = y1 - a * x1;
            return new LineEquation(a, b, c);
        }

        public static LineEquation CreateParallelGoingThroughPoint(Point point, LineEquation lineEquation)
        {
            var x = point.X;
            var y = point.Y;
            var a = lineEquation.A;
            var b = lineEquation.B;
            // A and B are kept, so the direction is unchanged, and C is solved so that the given
            // point satisfies the equation.
            var c = -(a * x + b * y);
            return new LineEquation(a, b, c);
        }

        public static LineEquation CreatePerpendicularGoingThroughPoint(Point point, LineEquation lineEquation)
        {
            var x = point.X;
            var y = point.Y;
            // A = 0 is a horizontal line, whose perpendicular is the vertical line x = point.X; B
            // = 0 is the reverse case.
            if (lineEquation.A == 0)
            {
                return new LineEquation(1, 0, -x);
            }
            if (lineEquation.B == 0)
            {
                return new LineEquation(0, 1, -y);
            }
            // The perpendicular slope is the negative reciprocal. Slope 2 through (4,1) gives A =
            // -0.5 and C = 1 - (-0.5 * 4) = 3.
            var a = -1 / lineEquation.A;
            var b = -1;
            var c = y - a * x;
            return new LineEquation(a, b, c);
        }
    }

    public static class PointHelper
    {
        /// <summary>
        /// Changes the caller's array in place; each element is replaced because Point is a value
        /// type.
        /// </summary>
        public static void Offset(this Point[] points, int offsetX, int offsetY)
        {
            for (var i = 0; i < points.Length; i++)
            {
                points[i] = new Point(points[i].X + offsetX, points[i].Y + offsetY);
            }
        }

        public static RawVector2[] ToRawVector2(this Point[] points)
        {
            var rawVectors = new RawVector2[points.Length];
            for (var i = 0; i < points.Length; i++)
            {
                rawVectors[i] = new RawVector2(points[i].X, points[i].Y);
            }

            return rawVectors;
        }

        public static System.Windows.Point[] ToWindowsPoint(this Point[] points)
        {
            var rawVectors = new System.Windows.Point[points.Length];
            for (var i = 0; i < points.Length; i++)
            {
                rawVectors[i] = new System.Windows.Point(points[i].X, points[i].Y);
            }

            return rawVectors;
        }
    }

    public static class RectangleFHelper
    {
        /// <summary>
        /// Each field is rounded on its own with Math.Round's default round-half-to-even. Left 0.5
        /// becomes 0 and Width 2.5 becomes 2, so the right edge can differ from a rounded
        /// RectangleF.Right.
        /// </summary>
        public static Rectangle ToRectangle(this RectangleF rectF)
        {
            return new Rectangle(
                (int)Math.Round(rectF.Left),
                (int)Math.Round(rectF.Top),
                (int)Math.Round(rectF.Width),
                (int)Math.Round(rectF.Height));
        }
        public static RawRectangleF ToRawRectangleF(this System.Drawing.RectangleF rectF)
        {
            // RawRectangleF takes the four edges, not a position and a size.
            return new RawRectangleF(rectF.Left, rectF.Top, rectF.Right, rectF.Bottom);
        }
    }

    public static class RectangleHelper
    {
        /// <summary>
        /// Top and Bottom are swapped so that Top holds the larger y. A Rectangle at Y 10 with
        /// Height 20 gives Top 30 and Bottom 10.
        /// </summary>
        public static TCoordRect ToCoordRect(this Rectangle rect)
        {
            return new TCoordRect
            {
                Left = rect.Left,
                Right = rect.Right,
                Top = rect.Bottom,
                Bottom = rect.Top,
            };
        }

        public static System.Windows.Rect ToWindowsRect(this System.Drawing.Rectangle rect)
        {
            return new System.Windows.Rect(rect.Left, rect.Top, rect.Width, rect.Height);
        }
    }

    public static class TextAlignmentHelper
    {
        public static TVerticalAlign GetVerticalAlign(this TextAlignment textAlignment)
        {
            // Only the Bottom flag is checked; any other value, including a vertical centre flag,
            // yields top alignment.
            return textAlignment.HasFlag(TextAlignment.Bottom) ? TVerticalAlign.eVerticalAlign_Bottom : TVerticalAlign.eVerticalAlign_Top;
        }

        public static THorizontalAlign GetHorizontalAlign(this TextAlignment textAlignment)
        {
            // Center is tested before Right, so a value with both flags is centred.
            if (textAlignment.HasFlag(TextAlignment.Center))
                return THorizontalAlign.eHorizontalCentreAlign;
            if (textAlignment.HasFlag(TextAlignment.Right))
                return THorizontalAlign.eRightAlign;
            return THorizontalAlign.eLeftAlign;
        }
    }

    public static class TLineStyleHelper
    {
        public static Melnotro.GeometryMaker.DashStyleInfo ToDashStyle(this TLineStyle style)
        {
            // TLineStyle has no dash-dot-dot mapping here, and unlisted values map to solid.
            return style switch
            {
                TLineStyle.eLineStyleSolid => Melnotro.GeometryMaker.DashStyleInfo.Solid,
                TLineStyle.eLineStyleDashed => Melnotro.GeometryMaker.DashStyleInfo.Dash,
                TLineStyle.eLineStyleDotted => Melnotro.GeometryMaker.DashStyleInfo.Dot,
                TLineStyle.eLineStyleDashDotted => Melnotro.GeometryMaker.DashStyleInfo.DashDot,
                _ => Melnotro.GeometryMaker.DashStyleInfo.Solid
            };
        }
    }

    public static class TLocationHelper
    {
        public static Point ToPoint(this TLocation loc)
        {
            return new Point(loc.X, loc.Y);
        }

        public static TLocation FromPoint(this Point point)
        {
            return new TLocation { X = point.X, Y = point.Y };
        }

        public static bool Equal(this TLocation loc1, TLocation loc2)
        {
            return loc1.X == loc2.X && loc1.Y == loc2.Y;
        }
    }

    public static class TMyRectHelper
    {
        public static Rectangle ToRectangle(this TMyRect rect)
        {
            // Min and MathAbs accept either ordering of Left/Right and Top/Bottom, so width and
            // height come out non-negative.
            return new Rectangle
            {
                // TMyRect class has y-axis vec as (bottom = max, top = min)
                X = Math.Min(rect.Left, rect.Right),
                Y = Math.Min(rect.Top, rect.Bottom),
                Width = Utils.MathAbs(rect.Left - rect.Right),
                Height = Utils.MathAbs(rect.Bottom - rect.Top),
            };
        }
    }

    public static class TPenStyleHelper
    {
        public static Melnotro.GeometryMaker.DashStyleInfo ToDashStyle(this TPenStyle penStyle)
        {
            return penStyle switch
            {
                TPenStyle.psSolid => Melnotro.GeometryMaker.DashStyleInfo.Solid,
                TPenStyle.psDash => Melnotro.GeometryMaker.DashStyleInfo.Dash,
                TPenStyle.psDashDot => Melnotro.GeometryMaker.DashStyleInfo.DashDot,
                TPenStyle.psDashDotDot => Melnotro.GeometryMaker.DashStyleInfo.DashDotDot,
                TPenStyle.psDot => Melnotro.GeometryMaker.DashStyleInfo.Dot,
                _ => Melnotro.GeometryMaker.DashStyleInfo.Solid
            };
        }
    }

    public static class TRotationBy90Helper
    {
        public static int ToDegrees(this TRotationBy90 rotationBy90)
        {
            return rotationBy90 switch
            {
                TRotationBy90.eRotate0 => 0,
                TRotationBy90.eRotate90 => 90,
                TRotationBy90.eRotate180 => 180,
                TRotationBy90.eRotate270 => 270,
                _ => 0,
            };
        }
    }

    public static class TSizeHelper
    {
        /// <summary>
        /// Unlisted sizes fall back to the same value as eSmall.
        /// </summary>
        public static int GetValue(this TSize size)
        {
            return size switch
            {
                TSize.eZeroSize => 0,
                TSize.eSmall => 100000,
                TSize.eMedium => 300000,
                TSize.eLarge => 500000,
                _ => 100000,
            };
        }
    }
}
