/*
 * Models PCB primitive geometry as an abstract Geometry with a reference point Pt, plus concrete
 * shapes (dimensions, donut, line, oblong, oval, rectangle, surface, text). Each shape can report
 * a bounding CoordRect, compare its shape with another, rotate about a point, move by an offset
 * and deep-copy itself. Paths are built from Vertex items, either Pt corners or Arc segments, kept
 * in a VertexList whose Rect unions the per-vertex boxes. Geometry.DeepCopy gets an empty instance
 * of the concrete type from CreateInstance and then runs the CopyFrom chain, where each override
 * checks the source type, calls its base and copies its own fields. Rotation and moves change the
 * existing points in place, and PCBArea holds one Geometry and forwards Rect to it.
 */
using SDKImporter.Common;
using SDKImporter.Common.Geometry;
using SDKImporter.Zuken;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CRLib.PCB
{

    /// <summary>
    /// Base for dimension annotations. The geometry is held in two AssistArrow objects, each
    /// carrying an ArrowPoint and an AssistPoint. The inherited Pt is moved with them by MoveBy.
    /// </summary>
    abstract class Dimension : Geometry
    {
        public DimArrowDir ArrowDir { get; set; }
        public bool? LineOmit { get; set; }

        /// <summary>
        /// Position of Text. Angle is always horizontal, so angle can be ignored.
        /// If two texts are encountered, we can only use the first.
        /// </summary>
        public DimensionText Text { get; set; }

        public AssistArrow BeginPoint { get; set; }

        public AssistArrow EndPoint { get; set; }

        public double? TermOffset { get; set; }
        public DimMeasureType MeasureType { get; set; }
        public bool HideLine { get; set; }

        public override CoordRect Rect()
        {
            // The box covers only the four arrow and assist points. Text and Pt do not widen it.
            // BeginPoint and EndPoint must both be set, or the property access throws.
            VertexList verts = new VertexList { BeginPoint.ArrowPoint, BeginPoint.AssistPoint, EndPoint.ArrowPoint, EndPoint.AssistPoint };
            return verts.Rect();
        }


        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            // Each of the four points is rotated in place about the same center, so the distances
            // between them are kept.
            BeginPoint.ArrowPoint.RotateAboutPoint(center, angleInDegrees);
            BeginPoint.AssistPoint.RotateAboutPoint(center, angleInDegrees);
            EndPoint.ArrowPoint.RotateAboutPoint(center, angleInDegrees);
            EndPoint.AssistPoint.RotateAboutPoint(center, angleInDegrees);
        }

        public override void CopyFrom(Geometry geometry)
        {
            // A source that is not a Dimension leaves this object unchanged, with no exception.
            // Every CopyFrom override in this hierarchy follows the same rule.
            Dimension dim = geometry as Dimension;
            if (dim == null) return;
            base.CopyFrom(geometry);
            this.ArrowDir = dim.ArrowDir;
            this.LineOmit = dim.LineOmit;
            // Text, BeginPoint and EndPoint are replaced only when the source has them. A null in
            // the source leaves this object's current value in place rather than clearing it.
            if (dim.Text != null) this.Text = dim.Text.DeepCopy();
            if (dim.BeginPoint != null) this.BeginPoint = (AssistArrow)dim.BeginPoint.DeepCopy();
            if (dim.EndPoint != null) this.EndPoint = (AssistArrow)dim.EndPoint.DeepCopy();
            this.TermOffset = dim.TermOffset;
            this.MeasureType = dim.MeasureType;
            this.HideLine = dim.HideLine;
        }

        public override void MoveBy(double x, double y)
        {
            // Unlike Rect, a move shifts the reference point Pt as well as the four arrow points,
            // all by the same offset.
            Pt.MoveBy(x, y);
            BeginPoint.AssistPoint.MoveBy(x, y);
            BeginPoint.ArrowPoint.MoveBy(x, y);
            EndPoint.AssistPoint.MoveBy(x, y);
            EndPoint.ArrowPoint.MoveBy(x, y);
        }
    }

    class LinearDimension : Dimension
    {
        public override bool ShapeEquals(Geometry geometry)
        {
            throw new NotImplementedException();
        }

        public override Geometry CreateInstance()
        {
            return new LinearDimension();
        }
    }

    class AngleDimension : Dimension
    {
        public Pt GetBasePoint()
        {
            // Treats each arrow's ArrowPoint to AssistPoint pair as a segment and returns whatever
            // GeometryUtils reports for where the two segments meet.
            return GeometryUtils.GetPossibleIntersectionOfTwoSegments(BeginPoint.ArrowPoint, BeginPoint.AssistPoint, EndPoint.ArrowPoint, EndPoint.AssistPoint);
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            throw new NotImplementedException();
        }

        public override Geometry CreateInstance()
        {
            return new AngleDimension();
        }

        public override string ToString()
        {
            return $"Angular Dimension: Text={Text}, ArrowDir={ArrowDir} BeginPoint.ArrowPoint={BeginPoint.ArrowPoint}, BeginPoint.AssistPoint={BeginPoint.AssistPoint}, EndPoint.ArrowPoint={EndPoint.ArrowPoint}, EndPoint.AssistPoint={EndPoint.AssistPoint}.";
        }
    }

    /// <summary>
    /// A ring-shaped pad centered on Pt. Only Out takes part in the bounding box. Both Out and In
    /// take part in shape equality.
    /// </summary>
    class Donut : Geometry
    {
        public double? Out { get; set; }
        public double? In { get; set; }



        public override CoordRect Rect()
        {
            // Out is used as the half-extent on both axes. For example, with Pt (10, 5) and Out 2,
            // the X range is 8 to 12 and the Y values are 7 and 3. A null Out throws
            // InvalidOperationException from Nullable.Value.
            return new CoordRect(this.Pt.X - Out.Value,
                                 this.Pt.X + Out.Value,
                                 this.Pt.Y + Out.Value,
                                 this.Pt.Y - Out.Value);
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            var that = geometry as Donut;
            if (that == null) return false;

            // Position is not compared, so two donuts of equal size at different places count as
            // the same shape. Two nulls compare equal under lifted nullable ==.
            return this.Out == that.Out
               && this.In == that.In;
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            this.Pt.RotateAboutPoint(center, angleInDegrees);
        }

        public override Geometry CreateInstance()
        {
            return new Donut();
        }

        public override void CopyFrom(Geometry geometry)
        {
            var that = geometry as Donut;
            if (that == null) return;
            base.CopyFrom(that);
            this.Out = that.Out;
            this.In = that.In;
        }

        public override void MoveBy(double x, double y)
        {
            Pt.MoveBy(x, y);
        }
    }

    /// <summary>
    /// Abstract element of a path. A VertexList holds Pt corners and Arc segments through this
    /// type, so it can box, compare, rotate, move and copy them without knowing which kind each one
    /// is.
    /// </summary>
    abstract class Vertex
    {
        /// <summary>
        /// Get bounding rectangle.
        /// </summary>
        public abstract CoordRect Rect();

        /// <summary>
        /// Whether the shape of this vertex and another vertex are the same.
        /// </summary>
        /// <param name="vertex">The other vertex.</param>
        public abstract bool ShapeEquals(Vertex vertex);

        /// <summary>
        /// 旋转
        /// </summary>
        /// <param name="center">旋转中心点</param>
        /// <param name="angleInDegrees">旋转的角度</param>
        public abstract void RotateAboutPoint(Pt center, double angleInDegrees);

        public abstract Vertex DeepCopy();

        public abstract void MoveBy(double x, double y);
    }

    class Tarc
    {
        bool? value;
        double? r;

        public bool? Value
        {
            get { return value; }
            set { this.value = value; }
        }

        public double? R
        {
            get { return r; }
            set { r = value; }
        }

        /// <summary>
        /// Both fields are nullable value types, so this plain assignment gives an independent
        /// copy.
        /// </summary>
        public Tarc DeepCopy()
        {
            return new Tarc { Value = Value, R = R };
        }
    }

    /// <summary>
    /// A vertex that wraps a CoordPoint. X and Y read and write through to Point, and Point can
    /// only be set by the constructors. Width, Tarc and Fillet are extra per-corner data that
    /// travel with the point.
    /// </summary>
    class Pt : Vertex
    {
        public CoordPoint Point { get; private set; }
        public double X
        {
            get { return Point.X; }
            set { Point.X = value; }
        }

        public double Y
        {
            get { return Point.Y; }
            set { Point.Y = value; }
        }

        public double? Width { get; set; }
        public Tarc Tarc { get; set; }
        public Fillet Fillet { get; set; }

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
            // A single point gives a box of zero size at its own location, which VertexList.Rect
            // then unions with its neighbours.
            return new CoordRect(X, X, Y, Y);
        }

        public override bool ShapeEquals(Vertex vertex)
        {
            if (vertex is Pt)
            {
                Pt that = (Pt)vertex;
                // Only exact coordinates are compared, with ==, so values that differ by rounding
                // are unequal. Width, Tarc and Fillet take no part.
                return this.X == that.X && this.Y == that.Y;
            }
            else
            {
                return false;
            }
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            // Properties cannot be passed by ref, so the coordinates are copied into locals,
            // rotated there, and written back.
            double x = this.X, y = this.Y;
            GeometryUtils.RotatePoint(center.X, center.Y, angleInDegrees, ref x, ref y);
            X = x;
            Y = y;
        }

        public override Vertex DeepCopy()
        {
            // Builds a fresh CoordPoint through the constructor, so the copy never shares Point
            // with this instance. Fillet and Tarc are copied only when present.
            var that = new Pt(this.X, this.Y);
            if (this.Fillet != null) that.Fillet = this.Fillet.DeepCopy();
            if (this.Tarc != null) that.Tarc = this.Tarc.DeepCopy();
            that.Width = Width;
            return that;
        }

        public override void MoveBy(double x, double y)
        {
            this.X += x;
            this.Y += y;
        }

        public override string ToString()
        {
            return string.Format("Pt in [{0}, {1}]", X, Y);
        }
    }

    /// <summary>
    /// A path segment running from Begin to End around Center, with radius R. Direction decides
    /// which endpoint starts the sweep when the bounding box is computed.
    /// </summary>
    class Arc : Vertex
    {
        public ArcDirection Direction { get; set; }
        public double? R { get; set; }


        public Pt Begin { get; set; }
        public Pt Center { get; set; }
        public Pt End { get; set; }

        // Filled in by the parser because some code expects center to be the physical center, but it may not be.
        public CoordPoint PhysicalCenter { get; set; }


        public override CoordRect Rect()
        {
            // Rect needs R, because the extreme points it may add lie at distance R from the
            // center.
            Condition.Check(R.HasValue, "Radius is undefined.");
            ArcCalculator calc = new ArcCalculator(this);
            VertexList vertices = new VertexList();

            Pt start, end;
            CoordPoint c;

            // For a CW arc the sweep runs from Begin to End. For a CCW arc the ends are swapped,
            // so the rest of the method only has to handle one sense of travel. Any other
            // Direction value returns null instead of a box.
            switch (Direction)
            {

                case ArcDirection.CCW:
                    start = End;
                    end = Begin;
                    break;
                case ArcDirection.CW:
                    start = Begin;
                    end = End;
                    break;
                default:
                    return null;
            }

            // The center used here comes from ArcCalculator, not from the Center field.
            c = calc.Center;
            //1. judge whether exist horizontal extremum point.
            bool isVerticalOverlay = (start.X - c.X) * (end.X - c.X) < 0;

            //2. judge whether exist vertical extremum point.
            bool isHorizontalOverlay = (start.Y - c.Y) * (end.Y - c.Y) < 0;

            bool upper = false, lower = false, left = false, right = false;
            if (isHorizontalOverlay)
            {
                upper = start.Y > end.Y;
                lower = start.Y < end.Y;
            }
            else
            {
                upper = (start.Y < c.Y && start.X < end.X) || (start.Y > c.Y && start.X > end.X);
                lower = (start.Y < c.Y && start.X < end.X) || (start.Y > c.Y && start.X > end.X);
            }

            if (isVerticalOverlay)
            {
                left = start.X < end.X;
                right = start.X > end.X;
            }
            else
            {
                left = (start.X < c.X && start.Y > end.Y) || (start.X > c.X && start.Y < end.Y);
                right = (start.X < c.X && start.Y > end.Y) || (start.X > c.X && start.Y < end.Y);
            }
            // The box is the union of the start point, any axis points at radius R that were
            // flagged, and the end point, so it can reach beyond the chord between the two ends.
            vertices.Add(start);
            if (upper)
            {
                vertices.Add(new Pt(c.X + R.Value, c.Y));
            }

            if (lower)
            {
                vertices.Add(new Pt(c.X - R.Value, c.Y));
            }

            if (left)
            {
                vertices.Add(new Pt(c.X, c.Y + R.Value));
            }

            if (right)
            {
                vertices.Add(new Pt(c.X, c.Y - R.Value));
            }
            vertices.Add(end);
            return vertices.Rect();
        }

        public override bool ShapeEquals(Vertex vertex)
        {
            if (vertex is Arc)
            {
                Arc that = (Arc)vertex;
                // Points are compared exactly, as in Pt.ShapeEquals, together with the nullable
                // radius.
                return this.Begin.ShapeEquals(that.Begin)
                    && this.Center.ShapeEquals(that.Center)
                    && this.End.ShapeEquals(that.End)
                    && this.R == that.R;
            }
            else
            {
                return false;
            }
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            this.Begin.RotateAboutPoint(center, angleInDegrees);
            this.Center.RotateAboutPoint(center, angleInDegrees);
            this.End.RotateAboutPoint(center, angleInDegrees);
        }


        public override Vertex DeepCopy()
        {
            // Begin, Center and End must be non-null, because they are copied without a null
            // check. PhysicalCenter may be null and stays null in the copy.
            return new Arc
            {
                Direction = this.Direction,
                R = this.R,
                Begin = (Pt)this.Begin.DeepCopy(),
                Center = (Pt)this.Center.DeepCopy(),
                End = (Pt)this.End.DeepCopy(),
                PhysicalCenter = this.PhysicalCenter != null ? this.PhysicalCenter.DeepCopy() : null
            };
        }

        public override void MoveBy(double x, double y)
        {
            Begin.MoveBy(x, y);
            Center.MoveBy(x, y);
            End.MoveBy(x, y);
        }
    }

    /// <summary>
    /// An ordered path of Pt and Arc vertices. The order matters both for shape comparison and for
    /// GetPoint.
    /// </summary>
    class VertexList : List<Vertex>
    {
        public CoordRect Rect()
        {
            // Starts from a default CoordRect and extends it with each vertex's box. An empty list
            // returns that default rectangle unchanged.
            var rect = new CoordRect();
            foreach (var v in this)
            {
                rect.Extend(v.Rect());
            }
            return rect;
        }

        public bool ShapeEquals(VertexList vertexList)
        {
            // Comparison depends on order: the same vertices in a different order, or a path with
            // a different starting point, are unequal.
            if (this.Count != vertexList.Count) return false;
            for (int i = 0; i < this.Count; i++)
            {
                var v1 = this.ElementAt(i);
                var v2 = vertexList.ElementAt(i);
                if (!(v1.ShapeEquals(v2)))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Returns a point for the vertex at index, or null when the index is out of range or the
        /// vertex is neither a Pt nor an Arc. For a Pt, direction is ignored. For an Arc, a
        /// negative direction gives End, a positive one gives Begin and zero gives Center.
        /// </summary>
        public Pt GetPoint(int index, int direction)
        {
            if (index < 0 || index >= Count) return null;
            if (this[index] is Pt)
            {
                return (Pt)this[index];
            }

            if (this[index] is Arc)
            {
                if (direction < 0) return ((Arc)this[index]).End;
                else if (direction > 0) return ((Arc)this[index]).Begin;
                else return ((Arc)this[index]).Center;
            }
            return null;
        }
    }

    class Fillet
    {
        private FilletType type;
        private FilletDir dir;

        public FilletType Type
        {
            get { return type; }
            set { type = value; }
        }

        public FilletDir Dir
        {
            get { return dir; }
            set { dir = value; }
        }

        public Fillet DeepCopy()
        {
            // All five fields are nullable values or enums, so copying them by assignment makes
            // the copy independent.
            return new Fillet { type = this.type, dir = this.dir, FilletWidth = this.FilletWidth, Length = this.Length, Width = this.Width };
        }
        public double? FilletWidth { get; set; }

        public double? Length { get; set; }
        public double? Width { get; set; }
    }

    /// <summary>
    /// Root of every primitive shape. Pt is the reference point that single-point shapes (Donut,
    /// Oval, Rectangle, Text) are positioned around or from.
    /// </summary>
    abstract class Geometry
    {
        public Pt Pt { get; set; }

        public Geometry()
        {
            // Every new geometry starts with a non-null origin point. CopyFrom can later set Pt to
            // null if the source's Pt is null.
            Pt = new Pt(0, 0);
        }

        public Geometry DeepCopy()
        {
            // CreateInstance must come first, so that the object being filled has the same
            // concrete type as this one. The virtual CopyFrom then runs the full override chain
            // for that type.
            var that = CreateInstance();
            that.CopyFrom(this);
            return that;
        }

        public virtual void CopyFrom(Geometry geometry)
        {
            // Each concrete CopyFrom calls this first, so the reference point is deep-copied
            // before any subclass fields.
            this.Pt = geometry.Pt != null ? (Pt)geometry.Pt.DeepCopy() : null;
        }

        public abstract CoordRect Rect();

        public abstract bool ShapeEquals(Geometry geometry);

        /// <summary>
        /// 旋转
        /// </summary>
        /// <param name="center">旋转中心点</param>
        /// <param name="angleInDegrees">旋转的角度</param>
        public abstract void RotateAboutPoint(Pt center, double angleInDegrees);

        public abstract Geometry CreateInstance();

        public abstract void MoveBy(double x, double y);
    }

    class GeometryList : List<Geometry>
    {
        public GeometryList()
        {
        }

        /// <summary>
        /// Shortcut for a list that starts with a single geometry.
        /// </summary>
        public GeometryList(Geometry g)
        {
            // -Same as List<Geometry>() {g};
            Add(g);
        }
    }



    /// <summary>
    /// Pairs a board layer with a geometry. The two values are read back through the Tuple members
    /// Item1 and Item2.
    /// </summary>
    class GeometryPair : Tuple<PCBBoardLayer, Geometry>
    {
        public GeometryPair(PCBBoardLayer layer, Geometry geometry) : base(layer, geometry)
        {
        }
    }

    class PrimitiveSize
    {
        private double? Width { get; set; }
        private double? Height { get; set; }
    }

    /// <summary>
    /// An open polyline or path made of Pt and Arc vertices. Bounds, comparison, rotation and moves
    /// all work on the vertices, not on the inherited Pt.
    /// </summary>
    class Line : Geometry
    {
        public LineType LineType { get; set; }

        /// <summary>
        /// Default value: (20, 39.37). No useful value.
        /// </summary>
        public DashLine DashLine { get; set; }

        /// <summary>
        /// The setter is private and the list is created once in the constructor. CopyFrom refills
        /// this same list object, so references held by other code stay valid.
        /// </summary>
        public VertexList Vertices { get; private set; }

        public Line()
        {
            this.Vertices = new VertexList();
        }

        public override CoordRect Rect()
        {
            return this.Vertices.Rect();
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            Line that = geometry as Line;
            if (that == null) return false;
            // Only the vertex paths are compared. LineType and DashLine take no part.
            return this.Vertices.ShapeEquals(that.Vertices);
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            foreach (var v in Vertices)
            {
                v.RotateAboutPoint(center, angleInDegrees);
            }
        }

        public override Geometry CreateInstance()
        {
            return new Line();
        }

        public override void CopyFrom(Geometry geometry)
        {
            Line that = geometry as Line;
            if (that == null) return;
            base.CopyFrom(that);
            this.LineType = that.LineType;
            if (that.DashLine != null)
            {
                // The dash pattern is rebuilt from Dash and Blank. If the source has no DashLine,
                // this object keeps whatever it had.
                this.DashLine = new DashLine(that.DashLine.Dash, that.DashLine.Blank);
            }
            // Clearing first stops vertices from an earlier copy from mixing with the new ones.
            // Each vertex is deep-copied, so moving the copy does not move the source.
            this.Vertices.Clear();
            foreach (var v in that.Vertices)
            {
                this.Vertices.Add(v.DeepCopy());
            }
        }

        public override void MoveBy(double x, double y)
        {
            foreach (var v in Vertices)
            {
                v.MoveBy(x, y);
            }
        }

        /// <summary>
        /// 返回该Line是否为虚线.
        /// </summary>
        /// <returns>该Line是否为虚线？</returns>
        public bool IsDashed()
        {
            // A line counts as dashed only when both the type is DASH and a pattern object is
            // present.
            return (this.LineType == LineType.DASH && this.DashLine != null);
        }
    }

    /// <summary>
    /// Represents dash-dot-dash(or blank) properties.
    /// </summary>
    class DashLine
    {
        /// <summary>
        /// Length of full line.
        /// </summary>
        public double? Dash { get; set; }

        /// <summary>
        /// Length of blank.
        /// </summary>
        public double? Blank { get; set; }

        /// <summary>
        /// Length of dot.
        /// </summary>
        public double? Dot { get; set; }

        public DashLine()
        {
        }

        public DashLine(double? dash, double? blank)
        {
            this.Dash = dash;
            this.Blank = blank;
        }
    }

    /// <summary>
    /// A stadium-like shape of constant Width swept between Pt1 and Pt2. Both endpoints must be set
    /// before Rect, comparison, rotation, copy or move.
    /// </summary>
    class Oblong : Geometry
    {

        public double? Width { get; set; }
        public Pt Pt1 { get; set; }
        public Pt Pt2 { get; set; }

        public override CoordRect Rect()
        {
            // Each end is boxed as a square of side Width, and the two squares are merged. For
            // example, with Pt1 (0, 0), Pt2 (10, 0) and Width 4, the X range is -2 to 12 and the Y
            // values are 2 and -2.
            double halfWid = this.Width.Value / 2.0;
            var rect1 = new CoordRect(Pt1.X - halfWid,
                                         Pt1.X + halfWid,
                                         Pt1.Y + halfWid,
                                         Pt1.Y - halfWid);

            var rect2 = new CoordRect(Pt2.X - halfWid,
                                         Pt2.X + halfWid,
                                         Pt2.Y + halfWid,
                                         Pt2.Y - halfWid);


            rect1.Extend(rect2);
            return rect1;
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            Oblong that = geometry as Oblong;
            if (that == null) return false;
            // The end points are compared exactly and in order, so swapping Pt1 and Pt2 gives a
            // different shape.
            return this.Width == that.Width
                && this.Pt1.ShapeEquals(that.Pt1)
                && this.Pt2.ShapeEquals(that.Pt2);
        }


        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            Pt1.RotateAboutPoint(center, angleInDegrees);
            Pt2.RotateAboutPoint(center, angleInDegrees);
        }

        public override Geometry CreateInstance()
        {
            return new Oblong();
        }

        public override void CopyFrom(Geometry geometry)
        {
            var that = geometry as Oblong;
            if (that == null) return;
            base.CopyFrom(that);
            this.Width = that.Width;
            // The source's Pt1 and Pt2 must be non-null, because DeepCopy is called on them
            // without a check.
            this.Pt1 = (Pt)that.Pt1.DeepCopy();
            this.Pt2 = (Pt)that.Pt2.DeepCopy();
        }

        public override void MoveBy(double x, double y)
        {
            Pt1.MoveBy(x, y);
            Pt2.MoveBy(x, y);
        }
    }

    class Oval : Geometry
    {
        public double? Width { get; set; }

        public double? Height { get; set; }
        public double? Angle { get; set; }


        public override CoordRect Rect()
        {
            // The box has Width and Height centered on Pt. For example, with Pt (0, 0), Width 6
            // and Height 2, the X range is -3 to 3 and the Y values are 1 and -1. Either value
            // being null throws.
            return new CoordRect(this.Pt.X - Width.Value / 2,
                                         this.Pt.X + Width.Value / 2,
                                         this.Pt.Y + Height.Value / 2,
                                         this.Pt.Y - Height.Value / 2);
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            var that = geometry as Oval;
            if (that == null) return false;
            // Unlike Donut and Rectangle, the position Pt is part of the comparison.
            return this.Width == that.Width
                && this.Height == that.Height
                && this.Angle == that.Angle
                && this.Pt.ShapeEquals(that.Pt);
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            this.Pt.RotateAboutPoint(center, angleInDegrees);
        }

        public override Geometry CreateInstance()
        {
            return new Oval();
        }

        public override void CopyFrom(Geometry geometry)
        {
            var that = geometry as Oval;
            if (that == null) return;
            base.CopyFrom(that);
            this.Width = that.Width;
            this.Height = that.Height;
            this.Angle = that.Angle;
            // Replaces the Pt already copied by base.CopyFrom with another deep copy. It requires
            // the source's Pt to be non-null.
            this.Pt = (Pt)that.Pt.DeepCopy();
        }

        public override void MoveBy(double x, double y)
        {
            Pt.MoveBy(x, y);
        }
    }

    /// <summary>
    /// A rectangle centered on Pt with size Width by Height. RAngle holds its accumulated rotation
    /// in degrees, and OutlineWidth is also used to derive a corner rounding.
    /// </summary>
    class Rectangle : Geometry
    {
        public double? Width { get; set; }

        public double? Height { get; set; }
        public double? RAngle { get; set; }
        public double? OutlineWidth { get; set; }
        public double? FillWidth { get; set; }
        public double? FillAngle { get; set; }

        public override CoordRect Rect()
        {
            // The box comes from the unrotated size around Pt. For example, with Pt (5, 5), Width
            // 4 and Height 2, the X range is 3 to 7 and the Y values are 6 and 4.
            return new CoordRect(this.Pt.X - Width.Value / 2,
                                         this.Pt.X + Width.Value / 2,
                                         this.Pt.Y + Height.Value / 2,
                                         this.Pt.Y - Height.Value / 2);
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            var that = geometry as Rectangle;
            if (that == null) return false;
            // Position is not compared. Size and rotation angle are.
            return this.Width == that.Width
                && this.Height == that.Height
                && this.RAngle == that.RAngle;
        }

        /// <summary>
        /// Convert Outline Width to cornerRadius.
        /// </summary>
        /// <returns>Percent of rounded corners.</returns>
        public byte CornerRadiusPercent()
        {
            // The percentage is OutlineWidth relative to the shorter side, rounded with
            // Math.Round's default banker's rounding. For example, OutlineWidth 2 on a 10 by 8
            // rectangle gives 100 * 2 / 8 = 25. A result outside 0 to 255 makes Convert.ToByte
            // throw OverflowException.
            return Convert.ToByte(Math.Round(100 * this.OutlineWidth.Value / Math.Min(this.Width.Value, this.Height.Value)));
        }

        public double CornerRadius()
        {
            // Half the shorter side, scaled by the rounded percentage, so the radius moves in
            // whole-percent steps. For example, OutlineWidth 0.3 on a shorter side of 8 gives
            // 3.75, which rounds to 4 percent, so the radius is 4 * 0.04 = 0.16 rather than 0.15.
            return Math.Min(this.Width.Value, this.Height.Value) / 2 * (CornerRadiusPercent() / 100.0f);
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            this.Pt.RotateAboutPoint(center, angleInDegrees);
            // The rectangle's shape is not rebuilt. Its center moves and the angle accumulates,
            // with a null RAngle treated as 0. For example, a null RAngle rotated by 90 becomes
            // 90.
            this.RAngle = (this.RAngle ?? 0) + angleInDegrees;
        }

        public override Geometry CreateInstance()
        {
            return new Rectangle();
        }

        public override void CopyFrom(Geometry geometry)
        {
            Rectangle that = geometry as Rectangle;
            if (that == null) return;
            base.CopyFrom(that);
            this.Width = that.Width;
            this.Height = that.Height;
            this.RAngle = that.RAngle;
            this.OutlineWidth = that.OutlineWidth;
            this.FillWidth = that.FillWidth;
            this.FillAngle = that.FillAngle;
        }

        /// <summary>
        /// Get vertices of the contour of the rectangle.
        /// </summary>
        /// <returns>Array of vertices.</returns>
        public VertexList ContourVertices()
        {
            VertexList vertices = new VertexList();
            // Corners are added in the order (-w/2, -h/2), (-w/2, +h/2), (+w/2, +h/2), (+w/2,
            // -h/2) relative to Pt. For Width 4 and Height 2 at the origin, that gives (-2, -1),
            // (-2, 1), (2, 1), (2, -1).
            vertices.Add(new Pt(this.Pt.X - this.Width.Value / 2, this.Pt.Y - this.Height.Value / 2));
            vertices.Add(new Pt(this.Pt.X - this.Width.Value / 2, this.Pt.Y + this.Height.Value / 2));
            vertices.Add(new Pt(this.Pt.X + this.Width.Value / 2, this.Pt.Y + this.Height.Value / 2));
            vertices.Add(new Pt(this.Pt.X + this.Width.Value / 2, this.Pt.Y - this.Height.Value / 2));
            if (this.RAngle != null)
            {
                // The new corner points, not the rectangle itself, are turned about the center by
                // RAngle. Pt is only read here.
                foreach (var v in vertices)
                {
                    v.RotateAboutPoint(this.Pt, RAngle.Value);
                }
            }
            return vertices;
        }

        /// <summary>
        /// These corner coordinates ignore RAngle. They describe the unrotated extent around Pt.
        /// </summary>
        public double X1 { get { return this.Pt.X - this.Width.Value / 2; } }
        public double Y1 { get { return this.Pt.Y - this.Height.Value / 2; } }
        public double X2 { get { return this.Pt.X + this.Width.Value / 2; } }
        public double Y2 { get { return this.Pt.Y + this.Height.Value / 2; } }

        public override void MoveBy(double x, double y)
        {
            Pt.MoveBy(x, y);
        }
    }

    /// <summary>
    /// A filled outline (Shape) plus any number of open paths. Both containers are created with the
    /// object and exposed only through getters, so they are never null and never replaced.
    /// </summary>
    class Surface : Geometry
    {
        private Shape shape = new Shape();
        private OpenShapeList openShapes = new OpenShapeList();

        public Shape Shape
        {
            get { return shape; }
        }

        public OpenShapeList OpenShapes
        {
            get { return openShapes; }
        }


        public override CoordRect Rect()
        {
            CoordRect result = new CoordRect();
            // The filled outline always contributes. Open shapes are merged only when present, so
            // an empty OpenShapeList adds nothing.
            result.Extend(Shape.Rect());
            if (OpenShapes.Count > 0)
            {
                result.Extend(OpenShapes.Rect());
            }
            return result;
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            Surface that = geometry as Surface;
            if (that == null) return false;
            if (!this.Shape.ShapeEquals(that.Shape))
            {
                return false;
            }

            // Open shapes are compared pairwise in list order after a count check, the same way
            // VertexList compares vertices.
            if (this.OpenShapes.Count != that.OpenShapes.Count) return false;
            for (int i = 0; i < this.OpenShapes.Count; i++)
            {
                var os1 = this.OpenShapes.ElementAt(i);
                var os2 = that.OpenShapes.ElementAt(i);
                if (!os1.ShapeEquals(os2))
                {
                    return false;
                }
            }

            return true;
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            // rotate Shape based open shape using angle as degrees around the center point 
            foreach (var v in Shape.Vertices)
            {
                v.RotateAboutPoint(center, angleInDegrees);
            }

            // rotate Open shapes using angle as degrees around the center point 
            foreach (var os in OpenShapes)
            {
                foreach (var v in os.Vertices)
                {
                    v.RotateAboutPoint(center, angleInDegrees);
                }
            }
        }

        public override Geometry CreateInstance()
        {
            return new Surface();
        }

        public override void CopyFrom(Geometry geometry)
        {
            var that = geometry as Surface;
            if (that == null) return;
            base.CopyFrom(that);
            // Copies into the existing Shape through its CopyFrom chain (Shape, then OpenShape,
            // then Line, then Geometry), keeping the same Shape object. The open shapes are
            // rebuilt as deep copies.
            this.Shape.CopyFrom(that.Shape);
            this.OpenShapes.Clear();
            foreach (var e in that.OpenShapes)
            {
                this.OpenShapes.Add((OpenShape)e.DeepCopy());
            }
        }

        public override void MoveBy(double x, double y)
        {
            this.Shape.MoveBy(x, y);
            foreach (var os in OpenShapes)
            {
                os.MoveBy(x, y);
            }
        }
    }

    /// <summary>
    /// A Line that also carries an outline width. Surface uses it for its open paths and, through
    /// Shape, for its filled outline.
    /// </summary>
    class OpenShape : Line
    {
        public double? OutlineWidth { get; set; }

        public override bool ShapeEquals(Geometry geometry)
        {
            // Any Shape also passes this check, because Shape derives from OpenShape. Only vertex
            // paths are compared, not OutlineWidth.
            OpenShape that = geometry as OpenShape;
            if (that == null) return false;
            return this.Vertices.ShapeEquals(that.Vertices);
        }

        public override Geometry CreateInstance()
        {
            return new OpenShape();
        }

        public override void CopyFrom(Geometry geometry)
        {
            var that = geometry as OpenShape;
            if (that == null) return;
            base.CopyFrom(that);
            this.OutlineWidth = that.OutlineWidth;
        }
    }

    /// <summary>
    /// The closed, filled outline of a Surface. It adds fill settings on top of the OpenShape path
    /// and outline width.
    /// </summary>
    class Shape : OpenShape
    {
        public double? FillWidth { get; set; }
        public double? FillAngle { get; set; }
        public bool? AlreadySpread { get; set; }

        public override Geometry CreateInstance()
        {
            return new Shape();
        }

        public override void CopyFrom(Geometry geometry)
        {
            var that = geometry as Shape;
            if (that == null) return;
            base.CopyFrom(that);
            this.FillWidth = that.FillWidth;
            this.FillAngle = that.FillAngle;
            this.AlreadySpread = that.AlreadySpread;
        }
    }

    class OpenShapeList : List<OpenShape>
    {
        public CoordRect Rect()
        {
            CoordRect result = new CoordRect();
            foreach (OpenShape e in this)
            {
                result.Extend(e.Rect());
            }
            return result;
        }

        /// <summary>
        /// Creates an empty open shape, appends it and returns it, so the caller can fill its
        /// vertices in place.
        /// </summary>
        public OpenShape Add()
        {
            OpenShape result = new OpenShape();
            base.Add(result);
            return result;
        }
    }

    /// <summary>
    /// A text label anchored at Pt. Besides the string it holds font, size, spacing, angle,
    /// direction, justification, flip and reverse settings, all copied together by CopyFrom.
    /// </summary>
    class Text : Geometry
    {
        public string String { get; set; }

        public int? Font { get; set; }
        public int? KFont { get; set; }
        public double? Width { get; set; }
        public double? Height { get; set; }
        public double? Space { get; set; }
        public double? VSpace { get; set; }
        public double? StrokeWidth { get; set; }
        public double? TextAngle { get; set; }
        public TextDir Dir { get; set; }
        public TextJustify Justify { get; set; }
        public TextFlip Flip { get; set; }
        public bool? Reverse { get; set; }

        public override CoordRect Rect()
        {
            // Text scaling is unknown, so assume Width and Height are 0 if they are not specified.
            if (!Width.HasValue)
            {
                // With no Width there is nothing to measure, so a default CoordRect is returned.
                // If Width is set but Height is null, reading Height.Value throws.
                return new CoordRect();
            }
            double x = Pt.X + Width.Value;
            double y = Pt.Y + Height.Value;
            // Pt is taken as one corner, and the box extends by Width and Height in the positive
            // directions. For example, with Pt (1, 2), Width 5 and Height 3, the X range is 1 to 6
            // and the Y values are 5 and 2.
            return new CoordRect(Pt.X, x, y, Pt.Y);
        }

        public override bool ShapeEquals(Geometry geometry)
        {
            var that = geometry as Text;
            if (that == null) return false;
            // Only the text content and size are compared, by ordinal string equality and nullable
            // ==. Font, position and angle do not matter.
            return (this.String == that.String
                && this.Width == that.Width
                && this.Height == that.Height);
        }

        public override void RotateAboutPoint(Pt center, double angleInDegrees)
        {
            Pt.RotateAboutPoint(center, angleInDegrees);
        }

        public override Geometry CreateInstance()
        {
            return new Text();
        }

        public override void CopyFrom(Geometry geometry)
        {
            var that = geometry as Text;
            if (that == null) return;
            base.CopyFrom(that);
            this.String = that.String;
            this.Font = that.Font;
            this.KFont = that.KFont;
            this.Width = that.Width;
            this.Height = that.Height;
            this.Space = that.Space;
            this.VSpace = that.VSpace;
            this.StrokeWidth = that.StrokeWidth;
            this.TextAngle = that.TextAngle;
            this.Dir = that.Dir;
            this.Justify = that.Justify;
            this.Flip = that.Flip;
            this.Reverse = that.Reverse;
        }

        public override void MoveBy(double x, double y)
        {
            Pt.MoveBy(x, y);
        }
    }

    /// <summary>
    /// A board area primitive that holds one Geometry for its outline, together with lock flags and
    /// height limits.
    /// </summary>
    class PCBArea : PCBPrimitive
    {
        public bool? DeleteLock { get; set; }
        public bool? MoveLock { get; set; }
        public double? UpperHeight { get; set; }
        public double? LowerHeight { get; set; }
        public Geometry Geometry { get; set; }


        public PCBArea(PCBLayer layer, int tag) : base(layer, tag)
        {
        }

        public override CoordRect Rect()
        {
            // Geometry must be assigned before the bounds are requested.
            return this.Geometry.Rect();
        }

        public override string ToString()
        {
            return "Area";
        }
    }
}
