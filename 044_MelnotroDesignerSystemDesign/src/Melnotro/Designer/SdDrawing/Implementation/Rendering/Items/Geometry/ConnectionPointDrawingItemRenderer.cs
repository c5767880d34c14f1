/*
 * Draws one connection point and keeps its editing data in step with it. The constructor computes
 * the control point and subscribes to the point's PropertyChanged; from then on, any property
 * change reruns OnGeometryChanged, until Dispose removes that handler. Dragging control point 0
 * writes its location to the point's Position. The render draws a dot, a glyph or nothing
 * according to the point's kind.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Connection;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.Implementation.Extensions;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using EntryGlyphs = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph.Glyphs.ModuleEntry;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Geometry
{
    // A connection point's renderer, which no file of the tree held: written from its caller (the renderer factory)
    // and the point's own bounds (a junction's dot, an end's entry-sized glyph turned to its direction). Its one
    // control point is its position.
    internal class ConnectionPointDrawingItemRenderer : DrawingItemRendererBase
    {
        private ControlPointData[] controlPoints;

        public ConnectionPointDrawingItemRenderer(ConnectionPointDocumentItem point, IDrawingPageRenderer pageRenderer) : base(point, pageRenderer)
        {
            Point = point;
            // Computing the geometry first sets controlPoints, so ControlPoints never clones a
            // null array.
            OnGeometryChanged(true);
            Point.PropertyChanged += OnPointPropertyChanged;
        }

        public ConnectionPointDocumentItem Point { get; }

        public override DrawingDocumentItem DrawingItem => Point;

        /// <summary>
        /// Callers get a shallow copy of the array, so changing its entries leaves the renderer's
        /// own array as it is.
        /// </summary>
        public override ControlPointData[] ControlPoints => (ControlPointData[])controlPoints.Clone();

        public override SelectionIndicatorPrimitive[] SelectionIndicators
        {
            get
            {
                Rect bounds = GetBounds();
                return new[]
                {
                    new SelectionIndicatorPrimitive
                    {
                        // The outline closes by repeating the top-left corner: five points for
                        // four edges.
                        Points = new[] { bounds.TopLeft, bounds.TopRight, bounds.BottomRight, bounds.BottomLeft, bounds.TopLeft }
                    }
                };
            }
        }

        public override Rect GetBounds() => Point.GetBounds();

        public override void ApplyControlPointLocations(ControlPointData[] points)
        {
            foreach (var point in points)
            {
                // Only index 0 exists; entries with any other index are ignored.
                if (point.Index == 0)
                    Point.Position = point.Location;
            }
        }

        public override void OnGeometryChanged(bool invalidate)
        {
            controlPoints = new[] { new ControlPointData { Index = 0, Location = Point.Position } };
            OnControlPointsChanged();
            ControlLocation = GetBounds().TopLeft;
            base.OnGeometryChanged(invalidate);
        }

        /// <summary>
        /// A junction as a filled dot; an open end as the open-end glyph; a closed end as its entry's glyph (male or
        /// female) turned from pointing right to the point's direction; nothing for a point of no size.
        /// </summary>
        protected override void InternalRender(DrawingContextWrapper context)
        {
            Rect bounds = GetBounds();
            // A point with no area draws nothing, which also keeps the glyph from being drawn into
            // an empty box.
            if (bounds.IsEmpty || bounds.Width <= 0 || bounds.Height <= 0)
                return;

            Rect rectOnCanvas = PageRenderer.RectOnPageToCanvas(bounds);
            // The selected style applies only when the point is selected and has one; otherwise
            // the point's own line style is used, and failing that the default.
            var lineStyle = Point.IsSelected && Point.SelectedStyle != null ? Point.SelectedStyle : Point.LineStyle ?? RenderingDefaults.DefaultLineStyle;
            if (Point.IsJunction)
            {
                // Corner radii of half the width and height turn the rectangle into an ellipse,
                // which is a circle when the bounds are square.
                context.DrawRoundedRectangle(rectOnCanvas, new Size(rectOnCanvas.Width / 2, rectOnCanvas.Height / 2), lineStyle,
                    RenderingDefaults.DefaultConnectionPointFillStyle);
                return;
            }

            if (!Point.IsOpenEnd && !Point.IsClosedEnd)
                return;

            Glyph<ModuleEntryGlyph> glyph = EntryGlyphs.GetGlyph(Point.IsOpenEnd
                ? ModuleEntryGlyph.OpenEnd
                : Point.EntryType == Rt_SystemDesign.EntryType.Female ? ModuleEntryGlyph.Female : ModuleEntryGlyph.Male);
            Point center = rectOnCanvas.Location + 0.5 * (Vector)rectOnCanvas.Size;
            // Any direction other than Left, Up or Down, Right included, leaves the glyph unturned
            // at 0 degrees.
            double angle = Point.Direction == Vectors.Left ? 180 : Point.Direction == Vectors.Up ? -90 : Point.Direction == Vectors.Down ? 90 : 0;
            Rect glyphRect = rectOnCanvas;
            // Example: a 20x10 box centred at (50,50) gives a 10x20 glyph box at (45,40). Turning
            // it 90 degrees about the centre brings it back to 20x10.
            if (angle == 90 || angle == -90)
            {
                // The glyph is drawn unturned in a box of the turned shape and then turned about the centre.
                glyphRect = new Rect(center.X - rectOnCanvas.Height / 2, center.Y - rectOnCanvas.Width / 2, rectOnCanvas.Height, rectOnCanvas.Width);
            }

            // Each PushTransform is matched by a PopTransform, so the rotation does not carry over
            // to later drawing on the same context.
            context.PushTransform(new RotateTransform(angle, center.X, center.Y));
            context.DrawGlyph(glyphRect, glyph, lineStyle, RenderingDefaults.DefaultConnectionPointFillStyle);
            context.PopTransform();
        }

        protected override DrawingItemSnapTargets GetPossibleSnapTargets()
        {
            return new DrawingItemSnapTargets(new[]
            {
                new DrawingSnapPrimitive { Id = "Position", SnapType = DrawingSnapType.Point, Points = new[] { Point.ConnectToPosition } }
            });
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the handler added in the constructor. Otherwise the point would keep this
            // renderer alive and keep calling it after disposal.
            if (disposing && Point != null)
                Point.PropertyChanged -= OnPointPropertyChanged;

            base.Dispose(disposing);
        }

        private void OnPointPropertyChanged(object sender, PropertyChangedEventArgs e) => OnGeometryChanged(true);
    }
}
