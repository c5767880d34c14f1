/*
 * Models geometry as anchored shapes (Circle, Donut, Line) and the path vertices that make up
 * lines (Pt and Arc). Each of these can report a bounding rectangle, compare shape, deep-copy,
 * rotate about a point and translate. A Line keeps a VertexList, and its rectangle is the union of
 * its vertices' rectangles. An Arc's rectangle uses ArcCalculator to resolve the arc's center,
 * then adds the axis-extreme circle points the arc passes. ArcUtils builds new Arc objects from a
 * start point with center and sweep, from three points on the arc, or as a circle through three
 * points.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using SDKImporter.Common.Geometry;
using SDKImporter.KiCad;
using Vector = System.Windows.Vector;

namespace KiCadLib.PCB
{
    /// <summary>
    /// Resolves an arc's center and endpoint angles once, in the constructor; the properties only
    /// read the cached results, so later changes to the Arc are not reflected.
    /// </summary>
    internal class ArcCalculator
    {
        /// <summary>
        /// Created empty and filled in place by CalcCenter; the Center property hands out this same
        /// instance.
        /// </summary>
        private CoordPoint center = new CoordPoint();

        public CoordPoint Center
        {
            get { return center; }
        }

        private double angleBegin;

        public double AngleBegin
        {
            get { return angleBegin; }
        }

        private double angleEnd;

        public double AngleEnd
        {
            get { return angleEnd; }
        }

        /// <summary>
        /// Angle1 and Angle2 hold the endpoint angles ordered by direction: for a CW arc Angle1 is
        /// the end angle and Angle2 the begin angle, and for CCW the reverse, because a CW sweep
        /// from begin to end covers the same points as a CCW sweep from end to begin.
        /// </summary>
        private double angle1;

        public double Angle1
        {
            get { return angle1; }
        }

        private double angle2;

        public double Angle2
        {
            get { return angle2; }
        }

        public ArcCalculator(Arc arc)
        {
            Calc(arc);
        }

        /// <summary>
        /// Order matters: CalcAngles measures the endpoint angles relative to Center, so the center
        /// must be resolved first.
        /// </summary>
        private void Calc(Arc arc)
        {
            CalcCenter(arc);
            CalcAngles(arc);
        }

        /// <summary>
        /// Requires R; an explicit PhysicalCenter is copied as is and takes priority over the
        /// computed center.
        /// </summary>
        private void CalcCenter(Arc arc)
        {
            Condition.Check(arc.R.HasValue, "Arc radius is undefined.");

            if (arc.PhysicalCenter != null)
            {
                Center.X = arc.PhysicalCenter.X;
                Center.Y = arc.PhysicalCenter.Y;
                return;
            }

            // Without PhysicalCenter, arc.Center serves only as a direction, scaled to unit length
            // and stepped R along from Begin. Example: Center (0, 2) gives d = 2 and unit (0, 1),
            // so with Begin (1, 1) and R = 3 the center is (1, 4).
            var d = Math.Sqrt( Math.Pow(arc.Center.X, 2) + Math.Pow(arc.Center.Y, 2) );
            Center.X = arc.Begin.X + ( arc.Center.X / d ) * arc.R.Value;
            Center.Y = arc.Begin.Y + ( arc.Center.Y / d ) * arc.R.Value;
        }

        /// <summary>
        /// Requires a known direction; both angles come from GeometryUtils.CartesianAngle applied
        /// to each endpoint's offset from the resolved center.
        /// </summary>
        private void CalcAngles(Arc arc)
        {
            Condition.Check(arc.Direction != ArcDirection.UNKNOWN, "Arc direction is unknown.");

            this.angleBegin = GeometryUtils.CartesianAngle(arc.Begin.X - Center.X, arc.Begin.Y - Center.Y);
            this.angleEnd = GeometryUtils.CartesianAngle(arc.End.X - Center.X, arc.End.Y - Center.Y);

            if (arc.Direction == ArcDirection.CW)
            {
                this.angle1 = this.angleEnd;
                this.angle2 = this.angleBegin;
            }
            else
            {
                this.angle1 = this.angleBegin;
                this.angle2 = this.angleEnd;
            }
        }
    }

    internal class Circle : Geometry
    {
        public double? R { get; set; }

        /// <summary>
        /// Box of half-extent R around Pt, passed as X − R, X + R, Y + R, Y − R; for example, Pt
        /// (10, 5) with R = 2 gives 8, 12, 7, 3.
        /// </summary>
        public override CoordRect Rect()
        {
            Condition.Check(R.HasValue, "Radius is undefined.");
            return new CoordRect(Pt.X - R.Value, Pt.X + R.Value, Pt.Y + R.Value, Pt.Y - R.Value);
        }

        /// <summary>
        /// Compares radius only, so equal circles at different positions match; two circles with
        /// unset R also match, because lifted == treats two nulls as equal.
        /// </summary>
        public override bool ShapeEquals(Geometry geometry)
        {
            var circle = geometry as Circle;
            if (circle == null)
            {
                return false;
            }

            return R == circle.R;
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            Pt.RotateAboutPoint(center, angleInDegrees);
        }

        public override Geometry CreateInstance()
        {
            return new Circle();
        }

        /// <summary>
        /// A source that is not a Circle is ignored and this instance stays unchanged; otherwise
        /// base.CopyFrom deep-copies Pt before R is taken.
        /// </summary>
        public override void CopyFrom(Geometry geometry)
        {
            var circle = geometry as Circle;
            if (circle == null)
            {
                return;
            }

            base.CopyFrom(circle);

            R = circle.R;
        }

        public override void MoveBy(double x, double y)
        {
            Pt.MoveBy(x, y);
        }
    }

    /// <summary>
    /// Ring anchored at Pt. Out is the half-extent used for its box, while In only takes part in
    /// comparison and copying.
    /// </summary>
    internal class Donut : Geometry
    {
        public double? Out { get; set; }

        public double? In { get; set; }

        /// <summary>
        /// Same argument layout as Circle.Rect, with Out as the half-extent; Out must be set, since
        /// reading Value of an empty nullable throws InvalidOperationException.
        /// </summary>
        public override CoordRect Rect()
        {
            return new CoordRect(Pt.X - Out.Value, Pt.X + Out.Value, Pt.Y + Out.Value, Pt.Y - Out.Value);
        }

        /// <summary>
        /// Compares Out and In only, not position.
        /// </summary>
        public override bool ShapeEquals(Geometry geometry)
        {
            var donut = geometry as Donut;
            if (donut == null)
            {
                return false;
            }

            return Out == donut.Out && In == donut.In;
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            Pt.RotateAboutPoint(center, angleInDegrees);
        }

        public override Geometry CreateInstance()
        {
            return new Donut();
        }

        public override void CopyFrom(Geometry geometry)
        {
            var donut = geometry as Donut;
            if (donut == null)
            {
                return;
            }

            base.CopyFrom(donut);

            Out = donut.Out;
            In = donut.In;
        }

        public override void MoveBy(double x, double y)
        {
            Pt.MoveBy(x, y);
        }
    }

    /// <summary>
    /// Path element implemented by Pt and Arc below. DeepCopy returns an independent object, so a
    /// list can be copied without sharing points.
    /// </summary>
    internal abstract class Vertex
    {
        public abstract CoordRect Rect();

        public abstract bool ShapeEquals(Vertex vertex);

        public abstract void RotateAboutPoint(Pt center, double angleInDegrees);

        public abstract Vertex DeepCopy();

        public abstract void MoveBy(double x, double y);
    }

    internal class Tarc
    {
        public bool? Value { get; set; }
        public double? R { get; set; }
    }

    /// <summary>
    /// Point vertex that wraps a CoordPoint: X and Y read and write through Point, so any holder of
    /// Point sees every change. Width is optional and kept apart from position.
    /// </summary>
    internal class Pt : Vertex
    {
        public CoordPoint Point { get; private set; }
        public double X { get { return Point.X; } set { Point.X = value; } }
        public double Y { get { return Point.Y; } set { Point.Y = value; } }

        public double? Width { get; set; }

        public Pt(double x, double y)
        {
            Point = new CoordPoint(x, y);
        }

        public Pt(double x, double y, double w)
        {
            Point = new CoordPoint(x, y);
            Width = w;
        }

        public override CoordRect Rect()
        {
            return new CoordRect(X, X, Y, Y);
        }

        /// <summary>
        /// Exact coordinate comparison; Width is ignored, and a vertex that is not a Pt never
        /// matches.
        /// </summary>
        public override bool ShapeEquals(Vertex vertex)
        {
            var pt = vertex as Pt;
            if (pt != null)
            {
                return X == pt.X && Y == pt.Y;
            }

            return false;
        }

        /// <summary>
        /// Properties cannot be passed by ref, so the coordinates go through locals and are then
        /// written back.
        /// </summary>
        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            double x = X;
            double y = Y;
            GeometryUtils.RotatePoint(center.X, center.Y, angleInDegrees, ref x, ref y);
            X = x;
            Y = y;
        }

        /// <summary>
        /// Keeps Width unset when the source has none, rather than turning it into a value.
        /// </summary>
        public override Vertex DeepCopy()
        {
            if (Width.HasValue)
            {
                return new Pt(X, Y, Width.Value);
            }

            return new Pt(X, Y);
        }

        public override void MoveBy(double x, double y)
        {
            X += x;
            Y += y;
        }

        public override string ToString()
        {
            return string.Format("Pt in [{0}, {1}]", X, Y);
        }
    }

    /// <summary>
    /// Factory helpers that return new Arc objects; in every method, the start Pt passed in becomes
    /// Begin itself rather than a copy.
    /// </summary>
    internal class ArcUtils
    {
        /// <summary>
        /// A positive angle means CW. End is the start rotated by −angle about the center, and
        /// Center is the start rotated by −angle/2, the point halfway along the arc; both take the
        /// start's Width. R is the start-to-center distance, for example 5 for start (3, 4) and
        /// center (0, 0).
        /// </summary>
        public static Arc CreateArcFromStartPtCenterPtAndAngle(Pt startPt, Pt centerPt, double angle)
        {
            Arc arc = new Arc();
            arc.Direction = ( angle > 0 ) ? ArcDirection.CW : ArcDirection.CCW;
            arc.Begin = startPt;
            arc.PhysicalCenter = new CoordPoint(centerPt.X, centerPt.Y);
            arc.R = GeometryUtils.GetDistanceBetweenPoints(centerPt, startPt);

            double x = startPt.X;
            double y = startPt.Y;
            GeometryUtils.RotatePoint(centerPt.X, centerPt.Y, -angle, ref x, ref y);
            arc.End = new Pt(x, y);
            arc.End.Width = startPt.Width;

            x = startPt.X;
            y = startPt.Y;
            GeometryUtils.RotatePoint(centerPt.X, centerPt.Y, -angle / 2, ref x, ref y);
            arc.Center = new Pt(x, y);
            arc.Center.Width = startPt.Width;

            return arc;
        }

        /// <summary>
        /// Computes the circumcenter of the three points. A, D and E are the terms of the solved
        /// perpendicular-bisector equations, and A is zero for collinear points, so the points must
        /// not be collinear. Example: start (1, 0), mid (0, 1) and end (−1, 0) give A = −4, D = 0,
        /// E = 0, center (0, 0) and R = 1.
        /// </summary>
        public static Arc CreateArcFromStartMidEndPoints(Pt startPt, Pt midPt, Pt endPt)
        {
            double A = 2*(startPt.X - endPt.X)*(endPt.Y - midPt.Y) + 2*(midPt.X - endPt.X)*(startPt.Y - endPt.Y);
            double D = (Math.Pow(startPt.X, 2) - Math.Pow(endPt.X, 2)) + (Math.Pow(startPt.Y, 2) - Math.Pow(endPt.Y, 2));
            double E = (Math.Pow(endPt.X, 2) - Math.Pow(midPt.X, 2)) + (Math.Pow(endPt.Y, 2) - Math.Pow(midPt.Y, 2));

            double x0 = (D*(endPt.Y - midPt.Y) + E*(endPt.Y - startPt.Y))/A;
            double y0 = (D*(midPt.X - endPt.X) + E*(startPt.X - endPt.X))/A;
            double x = x0 - startPt.X;
            double y = y0 - startPt.Y;
            double r = Math.Sqrt((x*x + y*y));

            return new Arc
            {
                Direction = GetShorterDirection(startPt, midPt, endPt),
                Begin = startPt,
                End = endPt,
                PhysicalCenter = new CoordPoint(x0, y0),
                R = r
            };
        }

        /// <summary>
        /// Only the first and third points become Begin and End, and the direction is always CW;
        /// null is returned when the start–mid and mid–end slopes are equal.
        /// </summary>
        public static Arc CreateCircleFrom3Points(Pt startPt, Pt midPt, Pt endPt)
        {
            Pt c = new Pt(0, 0);
            double r = 0;
            // When start and mid share X (or, in the next branch, Y), the center is their midpoint
            // and R half their distance, treating the two as a diameter; for example, (0, 0) and
            // (0, 2) give center (0, 1) and R = 1.
            if (startPt.X == midPt.X)
            {
                c.X = startPt.X;
                c.Y = (startPt.Y + midPt.Y) / 2;
                r = Math.Abs(startPt.Y - midPt.Y) / 2;
            }
            else if (startPt.Y == midPt.Y)
            {
                c.Y = startPt.Y;
                c.X = (startPt.X + midPt.X) / 2;
                r = Math.Abs(startPt.X - midPt.X) / 2;
            }
            else
            {
                // General case: t1 and t2 are the slopes of start–mid and mid–end, and the center
                // is where the two perpendicular bisectors meet; equal slopes mean collinear
                // points, which have no circle.
                double t1 = (midPt.Y - startPt.Y) / (midPt.X - startPt.X);
                double t2 = (endPt.Y - midPt.Y) / (endPt.X - midPt.X);
                if (t2 - t1 == 0)
                {
                    return null;
                }

                c.X = (t1 * t2 * (startPt.Y - endPt.Y) + t2 * (startPt.X + midPt.X) - t1 * (midPt.X + endPt.X)) / (2 * (t2 - t1));
                c.Y = -1 * (c.X - (startPt.X + midPt.X) / 2) / t1 + (startPt.Y  + midPt.Y) / 2;

                r = GeometryUtils.GetDistanceBetweenPoints(c, startPt);
            }

            return new Arc
            {
                Direction = ArcDirection.CW,
                R = r,
                PhysicalCenter = new CoordPoint(c.X, c.Y),
                Begin = startPt,
                End = endPt
            };
        }

        /// <summary>
        /// The sign of the cross product of (mid − start) and (end − start) tells which side of the
        /// chord the mid point lies on: negative gives CW, while zero or positive gives CCW. For
        /// (1, 0), (0, 1), (−1, 0) the vectors are (−1, 1) and (−2, 0), the cross product is 2, and
        /// the result is CCW.
        /// </summary>
        private static ArcDirection GetShorterDirection(Pt startPt, Pt midPt, Pt endPt)
        {
            var P1 = new Point(startPt.X, startPt.Y);
            var P2 = new Point(midPt.X, midPt.Y);
            var P3 = new Point(endPt.X, endPt.Y);
            Vector d1 = P2 - P1;
            Vector d2 = P3 - P1;
            double crossProduct = Vector.CrossProduct(d1, d2);
            if (crossProduct < 0)
            {
                return ArcDirection.CW;
            }

            return ArcDirection.CCW;
        }
    }

    /// <summary>
    /// Arc vertex between Begin and End. PhysicalCenter is the circle center when known; when
    /// PhysicalCenter is absent, ArcCalculator reads Center as the direction from Begin toward the
    /// center.
    /// </summary>
    internal class Arc : Vertex
    {
        public ArcDirection Direction { get; set; }

        public double? R { get; set; }

        public Pt Begin { get; set; }

        public Pt Center { get; set; }

        public Pt End { get; set; }

        public CoordPoint PhysicalCenter { get; set; }

        /// <summary>
        /// Box of the arc: its two endpoints plus each axis-extreme circle point (center ± R in X
        /// or Y) the arc is judged to pass, merged through VertexList.Rect. CCW arcs swap the
        /// endpoints so both directions are walked CW from ptFrom to ptTo. Returns null when
        /// Direction is neither CW nor CCW.
        /// </summary>
        public override CoordRect Rect()
        {
            Condition.Check(R.HasValue, "Radius is undefined.");

            ArcCalculator ac = new ArcCalculator(this);

            VertexList vertexList = new VertexList();

            Pt ptFrom = null;
            Pt ptTo = null;
            CoordPoint ptC = ac.Center;

            switch (Direction)
            {
                case ArcDirection.CCW:
                    ptFrom = this.End;
                    ptTo = this.Begin;
                    break;

                case ArcDirection.CW:
                    ptFrom = this.Begin;
                    ptTo = this.End;
                    break;

                default:
                    return null;
            }

            // xx and yy are true when the endpoints lie on opposite sides of the center in X or Y,
            // that is, when the arc crosses the vertical or horizontal line through the center.
            bool xx = ((ptFrom.X - ptC.X) * (ptTo.X - ptC.X) < 0);
            bool yy = ((ptFrom.Y - ptC.Y) * (ptTo.Y - ptC.Y) < 0);
            bool b1 = false, b2 = false, b3 = false, b4 = false;
            // For a horizontal-line crossing, b1 adds the +X extreme when ptFrom is the higher
            // endpoint, and b2 adds the −X extreme when it is the lower one.
            if (yy)
            {
                b1 = ptFrom.Y > ptTo.Y;
                b2 = ptFrom.Y < ptTo.Y;
            }
            else
            {
                b1 = (ptFrom.Y < ptC.Y && ptFrom.X < ptTo.X) || (ptFrom.Y > ptC.Y && ptFrom.X > ptTo.X);
                b2 = (ptFrom.Y < ptC.Y && ptFrom.X < ptTo.X) || (ptFrom.Y > ptC.Y && ptFrom.X > ptTo.X);
            }

            // For a vertical-line crossing, b3 adds the +Y extreme when ptFrom is left of ptTo,
            // and b4 adds the −Y extreme when it is right of it.
            if (xx)
            {
                b3 = ptFrom.X < ptTo.X;
                b4 = ptFrom.X > ptTo.X;
            }
            else
            {
                b3 = (ptFrom.X < ptC.X && ptFrom.Y > ptTo.Y) || (ptFrom.X > ptC.X && ptFrom.Y < ptTo.Y);
                b4 = (ptFrom.X < ptC.X && ptFrom.Y > ptTo.Y) || (ptFrom.X > ptC.X && ptFrom.Y < ptTo.Y);
            }

            // The endpoints are added as the same Pt instances, not copies; VertexList.Rect only
            // reads them.
            vertexList.Add( ptFrom );
            if (b1)
            {
                vertexList.Add(new Pt(ptC.X + this.R.Value, ptC.Y));
            }

            if (b2)
            {
                vertexList.Add(new Pt(ptC.X - this.R.Value, ptC.Y));
            }

            if (b3)
            {
                vertexList.Add(new Pt(ptC.X, ptC.Y + this.R.Value));
            }

            if (b4)
            {
                vertexList.Add(new Pt(ptC.X, ptC.Y - this.R.Value));
            }

            vertexList.Add( ptTo );
            return vertexList.Rect();
        }

        /// <summary>
        /// Direction and PhysicalCenter are not compared, and Begin and End must be set on both
        /// arcs.
        /// </summary>
        public override bool ShapeEquals(Vertex vertex)
        {
            var arc = vertex as Arc;
            if (arc != null)
            {
                // Center may be unset; two unset midpoints count as equal.
                return Begin.ShapeEquals(arc.Begin) &&
                    (Center == null ? arc.Center == null : arc.Center != null && Center.ShapeEquals(arc.Center)) &&
                    End.ShapeEquals(arc.End) &&
                    R == arc.R;
            }

            return false;
        }

        /// <summary>
        /// PhysicalCenter is rotated through a temporary Pt so the same rotation routine applies,
        /// then written back into the existing CoordPoint.
        /// </summary>
        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            Begin.RotateAboutPoint(center, angleInDegrees);
            if (Center != null)
            {
                Center.RotateAboutPoint(center, angleInDegrees);
            }

            End.RotateAboutPoint(center, angleInDegrees);

            if (PhysicalCenter != null)
            {
                Pt pt = new Pt(PhysicalCenter.X, PhysicalCenter.Y);
                pt.RotateAboutPoint( center, angleInDegrees );
                PhysicalCenter.X = pt.X;
                PhysicalCenter.Y = pt.Y;
            }
        }

        /// <summary>
        /// Each part is copied only when present, so a null Center or PhysicalCenter stays null in
        /// the copy.
        /// </summary>
        public override Vertex DeepCopy()
        {
            return new Arc
            {
                Direction = Direction,
                R = R,
                Begin = ( Begin != null ) ? (Pt) Begin.DeepCopy() : null,
                Center = ( Center != null ) ? (Pt) Center.DeepCopy() : null,
                End = ( End != null ) ? (Pt) End.DeepCopy() : null,
                PhysicalCenter = ( PhysicalCenter != null ) ? PhysicalCenter.DeepCopy() : null
            };
        }

        /// <summary>
        /// Translates every stored point, including PhysicalCenter, so the arc keeps its shape;
        /// Begin and End must be set.
        /// </summary>
        public override void MoveBy(double x, double y)
        {
            Begin.MoveBy(x, y);
            if (Center != null)
            {
                Center.MoveBy(x, y);
            }

            End.MoveBy(x, y);

            if (PhysicalCenter != null)
            {
                PhysicalCenter.X += x;
                PhysicalCenter.Y += y;
            }
        }
    }

    /// <summary>
    /// Ordered list of Pt and Arc vertices that forms a path.
    /// </summary>
    internal class VertexList : List<Vertex>
    {
        /// <summary>
        /// Union of each vertex's box, starting from a default CoordRect; an empty list returns
        /// that default unchanged.
        /// </summary>
        public CoordRect Rect()
        {
            CoordRect rect = new CoordRect();
            foreach (Vertex vertex in this)
            {
                rect.Extend( vertex.Rect() );
            }

            return rect;
        }

        /// <summary>
        /// Compares element by element in order, so the same vertices in another order, or starting
        /// elsewhere, do not match.
        /// </summary>
        public bool ShapeEquals(VertexList vertexList)
        {
            if (this.Count != vertexList.Count)
            {
                return false;
            }

            for (int i = 0; i < this.Count; ++i)
            {
                Vertex pt1 = this.ElementAt(i);
                Vertex pt2 = vertexList.ElementAt(i);
                if (!pt1.ShapeEquals(pt2))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the stored Pt itself, not a copy. For an Arc, the sign of direction picks the
        /// point: negative gives End, positive gives Begin and zero gives Center. Out-of-range
        /// indexes return null.
        /// </summary>
        public Pt GetPoint(int index, int direction)
        {
            if (index < 0 || index >= Count)
            {
                return null;
            }

            if (this[index] is Pt)
            {
                return (Pt) this[index];
            }

            if (this[index] is Arc)
            {
                if (direction < 0)
                {
                    return ((Arc) this[index]).End;
                }

                if (direction > 0)
                {
                    return ((Arc) this[index]).Begin;
                }

                return ((Arc) this[index]).Center;
            }

            return null;
        }
    }

    /// <summary>
    /// Base for anchored shapes; every instance starts with Pt at (0, 0).
    /// </summary>
    internal abstract class Geometry
    {
        public Pt Pt { get; set; }

        public Geometry()
        {
            this.Pt = new Pt(0, 0);
        }

        /// <summary>
        /// Copies in two steps: CreateInstance makes an empty object of the same concrete type,
        /// then CopyFrom fills it. Each subclass therefore overrides both and calls base.CopyFrom
        /// for Pt.
        /// </summary>
        public Geometry DeepCopy()
        {
            Geometry geometry = CreateInstance();
            geometry.CopyFrom( this );
            return geometry;
        }

        /// <summary>
        /// Replaces Pt with a deep copy so the two objects never share the anchor; a null source Pt
        /// gives null.
        /// </summary>
        public virtual void CopyFrom(Geometry geometry)
        {
            this.Pt = geometry.Pt != null ? (Pt) geometry.Pt.DeepCopy() : null;
        }

        public abstract CoordRect Rect();

        public abstract bool ShapeEquals(Geometry geometry);

        public abstract void RotateAboutPoint(Pt center, double angleInDegrees);

        public abstract Geometry CreateInstance();

        public abstract void MoveBy(double x, double y);
    }

    internal class GeometryList : List<Geometry>
    {
    }

    internal class PrimitiveSize
    {
        private double? Width { get; set; }

        private double? Height { get; set; }

        public PrimitiveSize()
        {
        }
    }

    /// <summary>
    /// Path shape made of Vertices. Its box, rotation and moves all work on the vertex list and
    /// leave the inherited Pt as it is.
    /// </summary>
    internal class Line : Geometry
    {
        public VertexList Vertices { get; private set; }

        public Line()
        {
            Vertices = new VertexList();
        }

        public override CoordRect Rect()
        {
            return Vertices.Rect();
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            Line line = geometry as Line;
            if (line == null)
            {
                return false;
            }

            return Vertices.ShapeEquals(line.Vertices);
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            foreach (Vertex vertex in Vertices)
            {
                vertex.RotateAboutPoint( center, angleInDegrees );
            }
        }

        public override Geometry CreateInstance()
        {
            return new Line();
        }

        /// <summary>
        /// Clears first so repeated calls do not append. Each vertex is deep-copied, so edits to
        /// the copy never reach the source.
        /// </summary>
        public override void CopyFrom(Geometry geometry)
        {
            Line line = geometry as Line;
            if (line == null)
            {
                return;
            }

            base.CopyFrom(line);

            Vertices.Clear();
            foreach (Vertex vertex in line.Vertices)
            {
                Vertices.Add( vertex.DeepCopy() );
            }
        }

        public override void MoveBy(double x, double y)
        {
            foreach (Vertex vertex in Vertices)
            {
                vertex.MoveBy(x, y);
            }
        }
    }
}
