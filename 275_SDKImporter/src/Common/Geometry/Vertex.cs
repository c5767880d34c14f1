/*
 * Vertex shapes for outlines: a point Pt and a three-point Arc, each able to report bounds,
 * compare shape, rotate, move and deep-copy. Small holders for page bounds and display placement
 * sit alongside them. Pt wraps a CoordPoint and reads and writes X and Y through it. Arc bounds
 * come from its end points plus any circle extremes the arc passes, merged through VertexList and
 * CoordRect.Extend.
 */
using System.Collections.Generic;
using SDKImporter.LTSpice;

namespace SDKImporter.Common.Geometry
{
    internal abstract class Vertex : Geometry
    {
        public abstract override CoordRect Rect();

        public abstract bool ShapeEquals(Vertex vertex);

        public abstract void RotateAboutPoint(Pt center, double angleInDegrees);

        public abstract Vertex DeepCopy();

        public abstract void MoveBy(double x, double y);
    }

    /// <summary>
    /// Point vertex; ShapeEquals and DeepCopy use only X and Y, so Width and Tarc are ignored.
    /// </summary>
    internal class Pt : Vertex
    {
        public CoordPoint Point { get; private set; }
        public double X { get => Point.X; set => Point.X = value; }
        public double Y { get => Point.Y; set => Point.Y = value; }
        public double? Width { get; set; }
        public Tarc Tarc { get; set; }

        public Pt(double x, double y)
        {
            Point = new CoordPoint(x, y);
        }

        public Pt(double x, double y, double w) : this(x, y)
        {
            Width = w;
        }

        /// <summary>
        /// A zero-size rect, so merging points yields their bounding box.
        /// </summary>
        public override CoordRect Rect()
        {
            return new CoordRect(X, X, Y, Y);
        }

        public override bool ShapeEquals(Vertex vertex)
        {
            if (vertex is Pt pt)
            {
                return X == pt.X && Y == pt.Y;
            }
            return false;
        }

        /// <summary>
        /// Goes through GeometryUtils.RotatePoint, so the new offset from center is rounded to
        /// whole numbers.
        /// </summary>
        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            var x = X;
            var y = Y;
            GeometryUtils.RotatePoint(center.X, center.Y, angleInDegrees, ref x, ref y);
            X = x;
            Y = y;
        }

        public override Vertex DeepCopy()
        {
            return new Pt(X, Y);
        }

        public override void MoveBy(double x, double y)
        {
            X += x;
            Y += y;
        }

        public override string ToString()
        {
            return $"Pt in [{X}, {Y}]";
        }
    }

    /// <summary>
    /// Arc given by Begin, Center and End points, with radius R and turning Direction; Pt1 to Pt3
    /// are read-only aliases of those three points.
    /// </summary>
    internal class Arc : Vertex
    {
        public ArcDirection Direction { get; set; }
        public double? R { get; set; }
        public Pt Begin { get; set; }
        public Pt Center { get; set; }
        public Pt End { get; set; }
        public Pt Pt1 => Begin;
        public Pt Pt2 => Center;
        public Pt Pt3 => End;
        public CoordPoint PhysicalCenter { get; set; }

        /// <summary>
        /// Requires R to be set and returns null when Direction is UNKNOWN. A CCW arc has its ends
        /// swapped, so the walk from startPoint to endPoint is always clockwise. The bounds then
        /// come from both ends plus each circle extreme that walk passes.
        /// </summary>
        public override CoordRect Rect()
        {
            Condition.Check(R != null, "Radius is undefined.");

            ArcCalculator arcCalculator = new ArcCalculator(this);
            VertexList turningPoints = new VertexList();
            Pt startPoint = null;
            Pt endPoint = null;
            CoordPoint center = arcCalculator.Center;

            switch (Direction)
            {
                case ArcDirection.CCW:
                    startPoint = End;
                    endPoint = Begin;
                    break;
                case ArcDirection.CW:
                    startPoint = Begin;
                    endPoint = End;
                    break;
                default:
                    return null;
            }

            // xChanges means the ends lie on opposite sides of the center in X, so the clockwise
            // walk crosses the vertical through the center. It reaches the top when moving left to
            // right and the bottom when moving right to left. yChanges likewise selects the right
            // extreme when moving down and the left extreme when moving up.
            bool xChanges = (startPoint.X - center.X) * (endPoint.X - center.X) < 0;
            bool yChanges = (startPoint.Y - center.Y) * (endPoint.Y - center.Y) < 0;

            bool pt4Need = false;
            bool pt5Need = false;
            bool pt6Need = false;
            bool pt7Need = false;

            if (yChanges)
            {
                pt4Need = startPoint.Y > endPoint.Y;
                pt5Need = startPoint.Y < endPoint.Y;
            }
            else
            {
                pt4Need = (startPoint.Y < center.Y && startPoint.X < endPoint.X) || (startPoint.Y > center.Y && startPoint.X > endPoint.X);
                pt5Need = (startPoint.Y < center.Y && startPoint.X < endPoint.X) || (startPoint.Y > center.Y && startPoint.X > endPoint.X);
            }

            if (xChanges)
            {
                pt6Need = startPoint.X < endPoint.X;
                pt7Need = startPoint.X > endPoint.X;
            }
            else
            {
                pt6Need = (startPoint.X < center.X && startPoint.Y > endPoint.Y) || (startPoint.X > center.X && startPoint.Y < endPoint.Y);
                pt7Need = (startPoint.X < center.X && startPoint.Y > endPoint.Y) || (startPoint.X > center.X && startPoint.Y < endPoint.Y);
            }

            // Example: with the calculated center at (0,0) and R 1, walking clockwise from
            // (-0.6,0.8) to (0.6,0.8) adds the top (0,1) and no Y extreme. The bounds are then
            // -0.6..0.6 by 0.8..1.
            turningPoints.Add(startPoint);

            if (pt4Need)
            {
                turningPoints.Add(new Pt(center.X + (double)R, center.Y));
            }

            if (pt5Need)
            {
                turningPoints.Add(new Pt(center.X - (double)R, center.Y));
            }

            if (pt6Need)
            {
                turningPoints.Add(new Pt(center.X, center.Y + (double)R));
            }

            if (pt7Need)
            {
                turningPoints.Add(new Pt(center.X, center.Y - (double)R));
            }

            turningPoints.Add(endPoint);
            return turningPoints.Rect();
        }

        /// <summary>
        /// Equal when the three points and R match exactly; Direction and PhysicalCenter are not
        /// compared.
        /// </summary>
        public override bool ShapeEquals(Vertex vertex)
        {
            if (vertex is Arc arc)
            {
                if (Begin.ShapeEquals(arc.Begin) &&
                    Center.ShapeEquals(arc.Center) &&
                    End.ShapeEquals(arc.End) &&
                    R == arc.R)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Rotates only the three points; R, Direction and PhysicalCenter stay as they are.
        /// </summary>
        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            Begin.RotateAboutPoint(center, angleInDegrees);
            Center.RotateAboutPoint(center, angleInDegrees);
            End.RotateAboutPoint(center, angleInDegrees);
        }

        /// <summary>
        /// Each point is copied through Pt.DeepCopy, so its Width and Tarc are not carried over; a
        /// null PhysicalCenter stays null.
        /// </summary>
        public override Vertex DeepCopy()
        {
            return new Arc
            {
                Direction = this.Direction,
                R = this.R,
                Begin = (Pt)this.Begin.DeepCopy(),
                Center = (Pt)this.Center.DeepCopy(),
                End = (Pt)this.End.DeepCopy(),
                PhysicalCenter = (PhysicalCenter != null) ? PhysicalCenter.DeepCopy() : null
            };
        }

        /// <summary>
        /// As with rotation, PhysicalCenter is not shifted.
        /// </summary>
        public override void MoveBy(double x, double y)
        {
            Begin.MoveBy(x, y);
            Center.MoveBy(x, y);
            End.MoveBy(x, y);
        }
    }

    /// <summary>
    /// An empty list gives the undefined CoordRect sentinel.
    /// </summary>
    internal class PtList : List<Pt>
    {
        public CoordRect Rect()
        {
            CoordRect result = new CoordRect();
            foreach (Pt pt in this)
            {
                result.Extend(pt.Rect());
            }
            return result;
        }
    }

    /// <summary>
    /// Page extent with Pt1 as the lower-left corner and Pt2 as the upper-right, as IsFullyInclude
    /// compares them; width and height are signed differences.
    /// </summary>
    internal class PageSize
    {
        public Pt Pt1 { get; set; }
        public Pt Pt2 { get; set; }

        public double GetWidth()
        {
            return (Pt2.X - Pt1.X);
        }

        public double GetHeight()
        {
            return (Pt2.Y- Pt1.Y);
        }

        /// <summary>
        /// A rect touching the page border still counts as included.
        /// </summary>
        public bool IsFullyInclude(CoordRect rect)
        {
            return rect.Left >= Pt1.X &&
                   rect.Bottom >= Pt1.Y &&
                   rect.Right <= Pt2.X &&
                   rect.Top <= Pt2.Y;
        }
    }

    internal abstract class Display
    {
        public SchOrientation Orientation { get; set; }
        public Pt Origin { get; set; }
                       
    }

    internal class Transform : Display
    {
        public Pt ScaleX { get; set; }
        public Pt ScaleY { get; set; }
    }
}
