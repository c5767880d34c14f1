using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.LayerStackManager.UI.TraceLineImages
{
    /// <summary>
    /// One layer of a trace line's cross-section picture, in its own coordinates: x from 0 to
    /// Width, y from 0 (top) down to Height. Its top and bottom lines run left to right; the layer is
    /// what lies between them. The drawing is made on first use from the properties set before,
    /// and is moved into place through its transform.
    /// </summary>
    public abstract class TLLayerDrawing
    {
        private DrawingGroup drawing;
        private List<Point> topLine;
        private List<Point> bottomLine;

        public double Width { get; set; }

        public double Height { get; set; }

        public Color FillColor { get; set; }

        public Color OutlineColor { get; set; }

        public double OutlineWidth { get; set; }

        /// <summary>True when the layer faces down (a trace below its board side).</summary>
        public bool BottomOrientation { get; set; }

        public List<Point> TopLine => topLine ??= CreateTopLine();

        public List<Point> BottomLine => bottomLine ??= CreateBottomLine();

        public DrawingGroup Drawing => drawing ??= CreateDrawing();

        /// <summary>The layer's rectangle in its own coordinates.</summary>
        public Rect GetLayerRect() => new Rect(0, 0, Width, Height);

        protected virtual List<Point> CreateTopLine() => new List<Point> { new Point(0, 0), new Point(Width, 0) };

        protected virtual List<Point> CreateBottomLine() => new List<Point> { new Point(0, Height), new Point(Width, Height) };

        /// <summary>The filled shapes of the layer; one polygon between the top and bottom lines by default.</summary>
        protected virtual IEnumerable<IList<Point>> CreateShapes()
        {
            yield return TopLine.Concat(Enumerable.Reverse(BottomLine)).ToList();
        }

        private DrawingGroup CreateDrawing()
        {
            var group = new DrawingGroup();
            var brush = new SolidColorBrush(FillColor);
            foreach (var shape in CreateShapes())
                group.Children.Add(new GeometryDrawing(brush, null, TLHelper.CreatePolygonGeometry(shape)));
            group.Transform = new TranslateTransform();
            return group;
        }
    }

    /// <summary>A dielectric between the trace and its reference planes.</summary>
    public class TLDielectricLayerDrawing : TLLayerDrawing
    {
    }

    /// <summary>A reference plane.</summary>
    public class TLInternalPlaneLayerDrawing : TLLayerDrawing
    {
    }

    /// <summary>
    /// The trace layer: TraceCount trapezoid traces (etched narrower on their far side), with a
    /// ground on each side when coplanar. The side the traces face (the top line, or the bottom
    /// line when facing down) runs over them: its points are, left to right, the layer's edge,
    /// [the left ground's top corner and inner edge,] each trace's foot, far corners and foot,
    /// [the right ground's inner edge and top corner,] and the other edge; the other side is flat.
    /// </summary>
    public class TLTraceLayerDrawing : TLLayerDrawing
    {
        private const double TraceWidthRatio = 0.22;
        private const double EtchRatio = 0.15;
        private const double GapRatio = 0.12;
        private const double GroundRatio = 0.14;
        private const double SpacingRatio = 0.08;

        public int TraceCount { get; set; } = 1;

        public bool IsCoplanar { get; set; }

        protected override List<Point> CreateTopLine() => BottomOrientation ? base.CreateTopLine() : CreateProfile(Height, 0);

        protected override List<Point> CreateBottomLine() => BottomOrientation ? CreateProfile(0, Height) : base.CreateBottomLine();

        /// <summary>The traces and grounds, each a polygon standing on the flat side.</summary>
        protected override IEnumerable<IList<Point>> CreateShapes()
        {
            var profile = BottomOrientation ? BottomLine : TopLine;
            int first = 1;
            if (IsCoplanar)
            {
                int last = profile.Count - 1;
                yield return new List<Point> { profile[0], profile[1], profile[2], new Point(0, profile[2].Y) };
                yield return new List<Point> { profile[last - 2], profile[last - 1], profile[last], new Point(Width, profile[last - 2].Y) };
                first = 3;
            }
            for (int i = 0; i < TraceCount; i++)
            {
                int foot = first + i * 4;
                yield return new List<Point> { profile[foot], profile[foot + 1], profile[foot + 2], profile[foot + 3] };
            }
        }

        private List<Point> CreateProfile(double baseY, double farY)
        {
            int count = TraceCount < 1 ? 1 : TraceCount;
            double traceWidth = Width * TraceWidthRatio;
            double etch = traceWidth * EtchRatio;
            double gap = Width * GapRatio;
            double ground = IsCoplanar ? Width * GroundRatio : 0;
            double spacing = IsCoplanar ? Width * SpacingRatio : 0;
            double tracesWidth = count * traceWidth + (count - 1) * gap;
            double x = (Width - tracesWidth) / 2;

            var line = new List<Point>();
            if (IsCoplanar)
            {
                line.Add(new Point(0, farY));
                line.Add(new Point(x - spacing, farY));
                line.Add(new Point(x - spacing, baseY));
            }
            else
            {
                line.Add(new Point(0, baseY));
            }
            for (int i = 0; i < count; i++)
            {
                line.Add(new Point(x, baseY));
                line.Add(new Point(x + etch, farY));
                line.Add(new Point(x + traceWidth - etch, farY));
                line.Add(new Point(x + traceWidth, baseY));
                x += traceWidth + gap;
            }
            x -= gap;
            if (IsCoplanar)
            {
                line.Add(new Point(x + spacing, baseY));
                line.Add(new Point(x + spacing, farY));
                line.Add(new Point(Width, farY));
            }
            else
            {
                line.Add(new Point(Width, baseY));
            }
            return line;
        }
    }

    /// <summary>
    /// A coating of Height laid on a base line (the outer line of the layer below it, or above it
    /// when facing down): its other line is the base line moved Height away from the board.
    /// Index is its place in its stack of coatings, 0 nearest the trace.
    /// </summary>
    public class TLCoatingLayerDrawing : TLLayerDrawing
    {
        public List<Point> BaseLine { get; set; }

        public int Index { get; set; }

        protected override List<Point> CreateTopLine() => BottomOrientation ? BaseLine : Offset(-Height);

        protected override List<Point> CreateBottomLine() => BottomOrientation ? Offset(Height) : BaseLine;

        private List<Point> Offset(double dy) => BaseLine.Select(p => new Point(p.X, p.Y + dy)).ToList();
    }
}
