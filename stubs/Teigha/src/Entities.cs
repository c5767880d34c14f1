// Stand-in for the entities of Teigha.DatabaseServices (ODA's Teigha .NET) that the DXF importer
// and exporter (part 050) make and read: curves (lines, arcs, circles, ellipses, splines, light
// and 2D polylines), texts, points, solids, traces, hatches, regions made from closed curves,
// leaders, multilines, wipeouts, dimensions and block references. Each names the native class
// it stands for, as the real wrappers do.
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.Runtime;

namespace Teigha.DatabaseServices
{
    public enum AttachmentPoint
    {
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 3,
        MiddleLeft = 4,
        MiddleCenter = 5,
        MiddleRight = 6,
        BottomLeft = 7,
        BottomCenter = 8,
        BottomRight = 9
    }

    public enum HatchPatternType
    {
        UserDefined = 0,
        PreDefined = 1,
        CustomDefined = 2
    }

    public enum HatchObjectType
    {
        HatchObject = 0,
        GradientObject = 1
    }

    [Flags]
    public enum HatchLoopTypes
    {
        Default = 0,
        External = 1,
        Polyline = 2,
        Derived = 4,
        Textbox = 8,
        Outermost = 16
    }

    public abstract partial class Entity
    {
        public string Layer { get; set; } = "0";

        public Color Color { get; set; } = Color.FromColorIndex(ColorMethod.ByLayer, 256);

        public bool Visible { get; set; } = true;
    }

    public abstract class Curve : Entity
    {
        public abstract Point3d StartPoint { get; set; }

        public abstract Point3d EndPoint { get; set; }
    }

    [Wrapper("AcDbLine")]
    public class Line : Curve
    {
        public Line()
        {
        }

        public Line(Point3d startPoint, Point3d endPoint)
        {
            StartPoint = startPoint;
            EndPoint = endPoint;
        }

        public override Point3d StartPoint { get; set; }

        public override Point3d EndPoint { get; set; }

        public double Thickness { get; set; }
    }

    /// <summary>
    /// An arc about its normal: angles in radians, counter-clockwise seen from the normal's side;
    /// with the normal along -Z the arc's X axis is the world's -X.
    /// </summary>
    [Wrapper("AcDbArc")]
    public class Arc : Curve
    {
        public Arc()
        {
        }

        public Arc(Point3d center, double radius, double startAngle, double endAngle)
        {
            Center = center;
            Radius = radius;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3d Center { get; set; }

        public double Radius { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public double Thickness { get; set; }

        public Vector3d Normal { get; set; } = new Vector3d(0, 0, 1);

        private double Sign => Normal.Z < 0 ? -1 : 1;

        private Point3d PointAt(double angle) =>
            new Point3d(Center.X + Sign * Radius * Math.Cos(angle), Center.Y + Radius * Math.Sin(angle), Center.Z);

        private double AngleOf(Point3d point) => Math.Atan2(point.Y - Center.Y, Sign * (point.X - Center.X));

        public override Point3d StartPoint
        {
            get => PointAt(StartAngle);
            set => StartAngle = AngleOf(value);
        }

        public override Point3d EndPoint
        {
            get => PointAt(EndAngle);
            set => EndAngle = AngleOf(value);
        }

        /// <summary>
        /// The same arc run the other way: the normal turns over and the start and end swap.
        /// </summary>
        public void ReverseCurve()
        {
            double start = StartAngle;
            StartAngle = Math.PI - EndAngle;
            EndAngle = Math.PI - start;
            Normal = -Normal;
        }
    }

    [Wrapper("AcDbCircle")]
    public class Circle : Curve
    {
        public Point3d Center { get; set; }

        public double Radius { get; set; }

        public double Thickness { get; set; }

        public override Point3d StartPoint
        {
            get => new Point3d(Center.X + Radius, Center.Y, Center.Z);
            set { }
        }

        public override Point3d EndPoint
        {
            get => StartPoint;
            set { }
        }
    }

    /// <summary>
    /// An ellipse or elliptical arc: angles from the major axis, parameters of the curve
    /// centre + major·cos t + minor·sin t.
    /// </summary>
    [Wrapper("AcDbEllipse")]
    public class Ellipse : Curve
    {
        public Ellipse()
        {
        }

        public Ellipse(Point3d center, Vector3d unitNormal, Vector3d majorAxis, double radiusRatio, double startAngle, double endAngle)
        {
            Center = center;
            Normal = unitNormal;
            MajorAxis = majorAxis;
            RadiusRatio = radiusRatio;
            StartAngle = startAngle;
            EndAngle = endAngle;
        }

        public Point3d Center { get; set; }

        public Vector3d Normal { get; set; }

        public Vector3d MajorAxis { get; set; }

        public double RadiusRatio { get; set; }

        public double StartAngle { get; set; }

        public double EndAngle { get; set; }

        public Vector3d MinorAxis => Normal.CrossProduct(MajorAxis) * RadiusRatio;

        public double MajorRadius => MajorAxis.Length;

        public double MinorRadius => MajorAxis.Length * RadiusRatio;

        public double StartParam => ParamOf(StartAngle);

        public double EndParam => ParamOf(EndAngle);

        private double ParamOf(double angle)
        {
            double t = Math.Atan2(Math.Sin(angle), RadiusRatio * Math.Cos(angle));
            return t < 0 ? t + 2 * Math.PI : t;
        }

        private Point3d PointAt(double t) => new Point3d(
            Center.X + MajorAxis.X * Math.Cos(t) + MinorAxis.X * Math.Sin(t),
            Center.Y + MajorAxis.Y * Math.Cos(t) + MinorAxis.Y * Math.Sin(t),
            Center.Z);

        public override Point3d StartPoint
        {
            get => PointAt(StartParam);
            set { }
        }

        public override Point3d EndPoint
        {
            get => PointAt(EndParam);
            set { }
        }
    }

    /// <summary>
    /// A spline's NURBS definition: degree, control points, weights (none when all are 1) and knots.
    /// </summary>
    public class NurbsData
    {
        private readonly Spline spline;
        internal readonly DoubleCollection Knots = new DoubleCollection();

        internal NurbsData(Spline spline)
        {
            this.spline = spline;
        }

        public int Degree { get; set; } = 3;

        public bool Rational => spline.IsRational;

        public DoubleCollection GetKnots() => Knots;

        public Point3dCollection GetControlPoints()
        {
            var points = new Point3dCollection();
            points.AddRange(spline.ControlPoints);
            return points;
        }

        public DoubleCollection GetWeights()
        {
            var weights = new DoubleCollection();
            if (spline.IsRational)
                weights.AddRange(spline.Weights);
            return weights;
        }
    }

    [Wrapper("AcDbSpline")]
    public class Spline : Curve
    {
        internal readonly List<Point3d> ControlPoints = new List<Point3d>();
        internal readonly List<double> Weights = new List<double>();

        public Spline()
        {
            NurbsData = new NurbsData(this);
        }

        public NurbsData NurbsData { get; }

        public bool IsRational => Weights.Any(w => w != 1);

        public int NumControlPoints => ControlPoints.Count;

        public Point3d GetControlPointAt(int index) => ControlPoints[index];

        public double WeightAt(int index) => index < Weights.Count ? Weights[index] : 1;

        public override Point3d StartPoint
        {
            get => ControlPoints.First();
            set => ControlPoints[0] = value;
        }

        public override Point3d EndPoint
        {
            get => ControlPoints.Last();
            set => ControlPoints[ControlPoints.Count - 1] = value;
        }
    }

    /// <summary>
    /// A light polyline: 2D vertices with the bulge (tangent of a quarter of the arc's angle) and
    /// widths of the segment each starts.
    /// </summary>
    [Wrapper("AcDbPolyline")]
    public class Polyline : Curve
    {
        private readonly List<(Point2d Point, double Bulge, double StartWidth, double EndWidth)> vertices =
            new List<(Point2d, double, double, double)>();

        public Polyline()
        {
        }

        public Polyline(int vertices)
        {
            this.vertices.Capacity = vertices;
        }

        public bool Closed { get; set; }

        public double ConstantWidth { get; set; }

        public int NumberOfVertices => vertices.Count;

        public void AddVertexAt(int index, Point2d point, double bulge, double startWidth, double endWidth) =>
            vertices.Insert(index, (point, bulge, startWidth, endWidth));

        public Point2d GetPoint2dAt(int index) => vertices[index].Point;

        public double GetBulgeAt(int index) => vertices[index].Bulge;

        public double GetStartWidthAt(int index) => vertices[index].StartWidth;

        public double GetEndWidthAt(int index) => vertices[index].EndWidth;

        public Point3d GetPoint3dAt(int index) => new Point3d(vertices[index].Point.X, vertices[index].Point.Y, 0);

        /// <summary>
        /// The kind of the segment a vertex starts: an arc where it has a bulge, nothing past the
        /// last vertex of an open polyline, a point where both ends meet.
        /// </summary>
        public SegmentType GetSegmentType(int index)
        {
            if (!Closed && index >= vertices.Count - 1)
                return SegmentType.Empty;
            var start = vertices[index].Point;
            var end = vertices[(index + 1) % vertices.Count].Point;
            if (start.X == end.X && start.Y == end.Y)
                return SegmentType.Coincident;
            return vertices[index].Bulge != 0 ? SegmentType.Arc : SegmentType.Line;
        }

        /// <summary>
        /// The arc of a bulged segment: its angle is four times the bulge's arc tangent,
        /// counter-clockwise for a positive bulge; the angles run counter-clockwise from start to end.
        /// </summary>
        public CircularArc3d GetArcSegmentAt(int index)
        {
            var start = vertices[index].Point;
            var end = vertices[(index + 1) % vertices.Count].Point;
            double bulge = vertices[index].Bulge;
            double angle = 4 * Math.Atan(bulge);
            double chord = Math.Sqrt((end.X - start.X) * (end.X - start.X) + (end.Y - start.Y) * (end.Y - start.Y));
            double radius = chord / (2 * Math.Sin(Math.Abs(angle) / 2));
            double toCenter = radius * Math.Cos(Math.Abs(angle) / 2) * Math.Sign(bulge);
            double mx = (start.X + end.X) / 2, my = (start.Y + end.Y) / 2;
            var center = new Point3d(mx - toCenter * (end.Y - start.Y) / chord, my + toCenter * (end.X - start.X) / chord, 0);
            double a1 = Math.Atan2(start.Y - center.Y, start.X - center.X);
            double a2 = Math.Atan2(end.Y - center.Y, end.X - center.X);
            return bulge > 0 ? new CircularArc3d(center, radius, a1, a2) : new CircularArc3d(center, radius, a2, a1);
        }

        public override Point3d StartPoint
        {
            get => new Point3d(vertices[0].Point.X, vertices[0].Point.Y, 0);
            set { }
        }

        public override Point3d EndPoint
        {
            get
            {
                var last = Closed ? vertices[0] : vertices[vertices.Count - 1];
                return new Point3d(last.Point.X, last.Point.Y, 0);
            }
            set { }
        }
    }

    public enum SegmentType
    {
        Line = 0,
        Arc = 1,
        Coincident = 2,
        Point = 3,
        Empty = 4
    }

    [Wrapper("AcDb2dVertex")]
    public class Vertex2d : Entity
    {
        public Point3d Position { get; set; }

        public double StartWidth { get; set; }

        public double Bulge { get; set; }
    }

    /// <summary>
    /// A 2D polyline: its vertices are objects of the database, enumerated by id.
    /// </summary>
    [Wrapper("AcDb2dPolyline")]
    public class Polyline2d : Curve, IEnumerable<ObjectId>
    {
        internal readonly List<ObjectId> Vertices = new List<ObjectId>();

        public bool Closed { get; set; }

        public double ConstantWidth { get; set; }

        private Vertex2d Vertex(int index) => (Vertex2d)Vertices[index].GetObject(OpenMode.ForRead);

        public override Point3d StartPoint
        {
            get => Vertex(0).Position;
            set { }
        }

        public override Point3d EndPoint
        {
            get => Vertex(Closed ? 0 : Vertices.Count - 1).Position;
            set { }
        }

        public IEnumerator<ObjectId> GetEnumerator() => Vertices.GetEnumerator();

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class DBText
    {
        public double Rotation { get; set; }

        public bool IsMirroredInX { get; set; }

        public ObjectId TextStyleId { get; set; }

        /// <summary>
        /// The box from the insertion point over the text's height and its characters at 0.6 of
        /// the height each (no font metrics here); unrotated.
        /// </summary>
        public override Extents3d? Bounds =>
            new Extents3d(Position, new Point3d(Position.X + TextString.Length * Height * 0.6, Position.Y + Height, Position.Z));

        public TextHorizontalMode HorizontalMode { get; set; }

        public TextVerticalMode VerticalMode { get; set; }
    }

    /// <summary>
    /// A text's horizontal justification (DXF group 72).
    /// </summary>
    public enum TextHorizontalMode
    {
        TextLeft = 0,
        TextCenter = 1,
        TextRight = 2,
        TextAlign = 3,
        TextMid = 4,
        TextFit = 5
    }

    /// <summary>
    /// A text's vertical justification (DXF group 73).
    /// </summary>
    public enum TextVerticalMode
    {
        TextBase = 0,
        TextBottom = 1,
        TextVerticalMid = 2,
        TextTop = 3
    }

    [Wrapper("AcDbMText")]
    public class MText : Entity
    {
        public string Contents { get; set; } = "";

        public Point3d Location { get; set; }

        public double TextHeight { get; set; }

        public double Rotation { get; set; }

        public double ActualWidth { get; set; }

        /// <summary>
        /// The width the text wraps at (0: no wrapping).
        /// </summary>
        public double Width { get; set; }

        /// <summary>
        /// The height of the text's lines together.
        /// </summary>
        public double Height => TextHeight * Lines.Length * LineSpacing;

        public ObjectId TextStyleId { get; set; }

        public AttachmentPoint Attachment { get; set; } = AttachmentPoint.TopLeft;

        private const double LineSpacing = 5.0 / 3.0;

        private string[] Lines => Contents.Split(new[] { "\\P" }, System.StringSplitOptions.None);

        /// <summary>
        /// The box from the location (the top left corner here) over the width and the lines'
        /// height; a line's length taken as its characters at 0.6 of the text height each (no
        /// font metrics here).
        /// </summary>
        public override Extents3d? Bounds
        {
            get
            {
                double width = Width > 0 ? Width : ActualWidth > 0 ? ActualWidth : Lines.Max(l => l.Length) * TextHeight * 0.6;
                return new Extents3d(new Point3d(Location.X, Location.Y - Height, Location.Z), new Point3d(Location.X + width, Location.Y, Location.Z));
            }
        }
    }

    [Wrapper("AcDbPoint")]
    public class DBPoint : Entity
    {
        public DBPoint()
        {
        }

        public DBPoint(Point3d position)
        {
            Position = position;
        }

        public Point3d Position { get; set; }
    }

    /// <summary>
    /// Four corners; a triangle repeats its third corner.
    /// </summary>
    [Wrapper("AcDbSolid")]
    public class Solid : Entity
    {
        internal readonly Point3d[] Points = new Point3d[4];

        public Solid()
        {
        }

        public Solid(Point3d p1, Point3d p2, Point3d p3, Point3d p4)
        {
            Points[0] = p1;
            Points[1] = p2;
            Points[2] = p3;
            Points[3] = p4;
        }

        public Point3d GetPointAt(short index) => Points[index];
    }

    [Wrapper("AcDbTrace")]
    public class Trace : Entity
    {
        internal readonly Point3d[] Points = new Point3d[4];

        public Point3d GetPointAt(short index) => Points[index];
    }

    [Wrapper("AcDbLeader")]
    public class Leader : Curve
    {
        internal readonly List<Point3d> Vertices = new List<Point3d>();

        public Point3d VertexAt(int index) => Vertices[index];

        public override Point3d StartPoint
        {
            get => Vertices.First();
            set { }
        }

        public override Point3d EndPoint
        {
            get => Vertices.Last();
            set { }
        }
    }

    [Wrapper("AcDbMline")]
    public class Mline : Entity
    {
        internal readonly List<Point3d> Vertices = new List<Point3d>();

        public int NumberOfVertices => Vertices.Count;

        public Point3d VertexAt(int index) => Vertices[index];
    }

    [Wrapper("AcDbWipeout")]
    public class Wipeout : Entity
    {
        internal readonly Point3dCollection Vertices = new Point3dCollection();

        public Point3dCollection GetVertices()
        {
            var copy = new Point3dCollection();
            copy.AddRange(Vertices);
            return copy;
        }
    }

    /// <summary>
    /// A dimension: its drawing is the anonymous block it names, placed at the block position.
    /// </summary>
    [Wrapper("AcDbRotatedDimension")]
    public class Dimension : Entity
    {
        public ObjectId DimBlockId { get; set; }

        public Point3d DimBlockPosition { get; set; }

        public double HorizontalRotation { get; set; }
    }

    [Wrapper("AcDbBlockReference")]
    public class BlockReference : Entity
    {
        public BlockReference(Point3d position, ObjectId blockTableRecord)
        {
            Position = position;
            BlockTableRecord = blockTableRecord;
        }

        public Point3d Position { get; set; }

        public ObjectId BlockTableRecord { get; }

        public double Rotation { get; set; }

        public Scale3d ScaleFactors { get; set; } = new Scale3d(1, 1, 1);

        public string Name => ((BlockTableRecord)BlockTableRecord.GetObject(OpenMode.ForRead)).Name;
    }

    public class BulgeVertex
    {
        public BulgeVertex(Point2d vertex, double bulge)
        {
            Vertex = vertex;
            Bulge = bulge;
        }

        public BulgeVertex(Point3d vertex, double bulge) : this(new Point2d(vertex.X, vertex.Y), bulge)
        {
        }

        public Point2d Vertex { get; }

        public double Bulge { get; }
    }

    public class BulgeVertexCollection : List<BulgeVertex>
    {
    }

    public class Curve2dCollection : List<Curve>
    {
    }

    /// <summary>
    /// A loop of a hatch: a polyline's bulge vertices, or the curves it is made of.
    /// </summary>
    public class HatchLoop
    {
        public HatchLoop(HatchLoopTypes loopType)
        {
            LoopType = loopType;
        }

        public HatchLoopTypes LoopType { get; }

        public bool IsPolyline => Polyline != null;

        public BulgeVertexCollection Polyline { get; internal set; }

        public Curve2dCollection Curves { get; } = new Curve2dCollection();
    }

    [Wrapper("AcDbHatch")]
    public class Hatch : Entity
    {
        private readonly List<HatchLoop> loops = new List<HatchLoop>();

        public HatchPatternType PatternType { get; private set; }

        public string PatternName { get; private set; }

        public bool Associative { get; set; }

        public HatchObjectType HatchObjectType { get; set; }

        public int NumberOfLoops => loops.Count;

        public void SetHatchPattern(HatchPatternType patternType, string patternName)
        {
            PatternType = patternType;
            PatternName = patternName;
        }

        /// <summary>
        /// A loop over the given boundary objects: a light polyline gives its vertices, other
        /// curves are kept as the loop's curves.
        /// </summary>
        public void AppendLoop(HatchLoopTypes loopType, ObjectIdCollection dbObjIds)
        {
            var loop = new HatchLoop(loopType);
            foreach (var id in dbObjIds)
            {
                var boundary = id.GetObject(OpenMode.ForRead);
                if (boundary is Polyline polyline)
                {
                    loop.Polyline = new BulgeVertexCollection();
                    for (int i = 0; i < polyline.NumberOfVertices; i++)
                        loop.Polyline.Add(new BulgeVertex(polyline.GetPoint2dAt(i), polyline.GetBulgeAt(i)));
                }
                else if (boundary is Curve curve)
                {
                    loop.Curves.Add(curve);
                }
                else
                {
                    throw new ArgumentException("A hatch boundary must be a curve", nameof(dbObjIds));
                }
            }
            loops.Add(loop);
        }

        public HatchLoop GetLoopAt(int loopIndex) => loops[loopIndex];

        /// <summary>
        /// The library computes the fill from the loops here; the stand-in draws no fill and its
        /// writer writes the loops themselves, so nothing is left to compute.
        /// </summary>
        public void EvaluateHatch(bool underEstimateNumberOfLoops)
        {
        }
    }

    /// <summary>
    /// A region: the closed chain of curves that bounds it.
    /// </summary>
    [Wrapper("AcDbRegion")]
    public class Region : Entity
    {
        private const double Tolerance = 1e-9;
        private readonly List<Curve> boundary;

        private Region(List<Curve> boundary)
        {
            this.boundary = boundary;
        }

        /// <summary>
        /// The area enclosed by the boundary's vertices (arcs counted by their chords).
        /// </summary>
        public double Area
        {
            get
            {
                double twice = 0;
                foreach (var curve in boundary)
                    twice += curve.StartPoint.X * curve.EndPoint.Y - curve.EndPoint.X * curve.StartPoint.Y;
                return Math.Abs(twice) / 2;
            }
        }

        public void Explode(DBObjectCollection entitySet)
        {
            foreach (var curve in boundary)
                entitySet.Add(curve);
        }

        /// <summary>
        /// One region for each closed chain the curves form end to start (a curve may be taken
        /// either way round); curves that close no chain make no region.
        /// </summary>
        public static DBObjectCollection CreateFromCurves(DBObjectCollection curveSegments)
        {
            var free = curveSegments.OfType<Curve>().ToList();
            var regions = new DBObjectCollection();
            while (free.Count > 0)
            {
                var chain = new List<Curve> { free[0] };
                free.RemoveAt(0);
                Point3d start = chain[0].StartPoint, end = chain[0].EndPoint;
                while (!Near(start, end))
                {
                    int next = free.FindIndex(c => Near(c.StartPoint, end) || Near(c.EndPoint, end));
                    if (next < 0)
                        break;
                    var curve = free[next];
                    free.RemoveAt(next);
                    chain.Add(curve);
                    end = Near(curve.StartPoint, end) ? curve.EndPoint : curve.StartPoint;
                }
                if (Near(start, end))
                    regions.Add(new Region(chain));
            }
            return regions;
        }

        private static bool Near(Point3d a, Point3d b) => Math.Abs(a.X - b.X) < Tolerance && Math.Abs(a.Y - b.Y) < Tolerance;
    }

    public class DBObjectCollection : List<DBObject>, IDisposable
    {
        public void Dispose()
        {
        }
    }

    public class ObjectIdCollection : List<ObjectId>, IDisposable
    {
        public void Dispose()
        {
        }
    }
}
