// The base of the drawing items' renderers, which no file of the tree held: written from its callers (the renderers
// that derive from it, the page that places its control on its canvas and the document control that finds it by
// hit-testing the visual tree). A renderer is a visual held by its control, which the page places at the control
// location; invalidated, it draws its item in the page's canvas coordinates through a drawing context made for the
// WPF, PDF or geometry-maker target; item content coordinates are the page's unless a renderer says otherwise; its
// snaps are those GetPossibleSnapTargets offers.
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Implementation.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;
using Melnotro.GeometryMaker;
using Melnotro.Infrastructure.Composition;
using PdfSharp.Drawing;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering
{
    public abstract class DrawingItemRendererBase : DrawingVisual, IDrawingItemRenderer
    {
        private readonly RendererHost host;
        private Point controlLocation;

        protected DrawingItemRendererBase(DrawingDocumentItem item, IDrawingPageRenderer pageRenderer)
        {
            PageRenderer = pageRenderer;
            host = new RendererHost(this);
        }

        public event EventHandler ControlLocationChanged;

        public event EventHandler ControlPointsChanged;

        public abstract DrawingDocumentItem DrawingItem { get; }

        public IDrawingPageRenderer PageRenderer { get; }

        public IDrawingDocumentUI UI => PageRenderer?.ParentDocumentControl?.OwnerUI;

        public IDrawingItemRenderer ParentRenderer { get; set; }

        /// <summary>
        /// The element the page places on its canvas, holding the renderer.
        /// </summary>
        public FrameworkElement Control => host;

        public Point ControlLocation
        {
            get => controlLocation;
            set
            {
                if (controlLocation == value)
                    return;
                controlLocation = value;
                ControlLocationChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public abstract ControlPointData[] ControlPoints { get; }

        public HitTestData[] HitTestData { get; protected set; } = Array.Empty<HitTestData>();

        public abstract SelectionIndicatorPrimitive[] SelectionIndicators { get; }

        /// <summary>
        /// The areas, in page coordinates, where the item collides with others.
        /// </summary>
        public Rect[] Intersections { get; set; }

        protected IComponentCompositionService CompositionService => PageRenderer.GetCompositionService();

        /// <summary>
        /// The names of the item's properties marked [ObservableProperty]: a change of one of them redraws the item.
        /// </summary>
        protected string[] ObservableProperties { get; private set; }

        public abstract Rect GetBounds();

        public virtual void OnScaleChanged(double newScale) => OnGeometryChanged(true);

        public void RenderToWindowsContext(DrawingContext drawingContext) =>
            InternalRender(DrawingContextWrapper.Create(new RenderingContext { WpfDrawingContext = drawingContext }, CompositionService));

        public void RenderToPdf(XGraphics context) =>
            InternalRender(DrawingContextWrapper.Create(new RenderingContext { PdfDrawingContext = context }, CompositionService));

        public virtual bool RenderToGeometry(I2DGeometryMaker maker, IGeometryGroupContext context)
        {
            InternalRender(DrawingContextWrapper.Create(new RenderingContext { GeometryContext = context }, CompositionService));
            return true;
        }

        public virtual bool RenderToSvgGeometry(I2DGeometryMaker maker, IGeometryGroupContext context) => RenderToGeometry(maker, context);

        public virtual void ApplyControlPointLocations(ControlPointData[] locations)
        {
        }

        public virtual Point PointOnPageToItemContent(Point value) => value;

        public virtual Point ItemContentToPointOnPage(Point value) => value;

        public virtual double DistanceOnPageToItemContent(double value) => value;

        public virtual double ItemContentDistanceToPage(double value) => value;

        public virtual DrawingItemContentHitTestResult ContentHitTest(Point pointOnPage) => null;

        public void Invalidate() => InvalidateVisual();

        /// <summary>
        /// Draws the item again, in canvas coordinates moved back by the control's place on the canvas.
        /// </summary>
        public void InvalidateVisual()
        {
            using (DrawingContext drawingContext = RenderOpen())
            {
                drawingContext.PushTransform(new System.Windows.Media.TranslateTransform(-ControlLocation.X, -ControlLocation.Y));
                RenderToWindowsContext(drawingContext);
                drawingContext.Pop();
            }
        }

        public virtual void OnGeometryChanged(bool invalidate)
        {
            if (invalidate)
                Invalidate();
        }

        /// <summary>
        /// The snap nearest to the point that the filter accepts, when it is nearer than snapDistance; else null.
        /// </summary>
        public DrawingSnapPrimitive GetClosestSnap(Point pointOnPage, double snapDistance, Func<DrawingSnapPrimitive, bool> snapFilter, out double actualDistance)
        {
            Point contentPoint = PointOnPageToItemContent(pointOnPage);
            double contentSnapDistance = DistanceOnPageToItemContent(snapDistance);
            DrawingSnapPrimitive closest = null;
            actualDistance = double.MaxValue;
            foreach (DrawingSnapPrimitive snap in GetPossibleSnapTargets().Snaps)
            {
                if (snapFilter != null && !snapFilter(snap))
                    continue;
                double distance = DistanceToSnap(contentPoint, snap);
                if (distance < contentSnapDistance && distance < actualDistance)
                {
                    closest = snap;
                    actualDistance = distance;
                }
            }

            if (closest != null)
                actualDistance = ItemContentDistanceToPage(actualDistance);
            return closest;
        }

        public DrawingSnapPrimitive GetSnapById(string snapId) =>
            GetPossibleSnapTargets().Snaps.FirstOrDefault(snap => snap.Id == snapId);

        public virtual void OnAddedToPage()
        {
        }

        public virtual void OnRemovedFromPage()
        {
        }

        public virtual void OnRendererInitialized()
        {
        }

        public virtual void OnSnappingTargetGeometryChanged()
        {
        }

        public virtual bool IsSnappedToItem(int itemId) => false;

        public virtual bool HasBrokenSnaps() => false;

        public virtual bool IsDependentFromItem(int itemId) => false;

        /// <summary>
        /// The corners of the item's bounds (edges) and their centre.
        /// </summary>
        public virtual AlignmentPoint[] GetAlignmentPoints()
        {
            Rect bounds = GetBounds();
            if (bounds.IsEmpty)
                return Array.Empty<AlignmentPoint>();
            return new[]
            {
                new AlignmentPoint { AlignmentType = AlignmentType.Edge, Point = bounds.TopLeft },
                new AlignmentPoint { AlignmentType = AlignmentType.Edge, Point = bounds.TopRight },
                new AlignmentPoint { AlignmentType = AlignmentType.Edge, Point = bounds.BottomLeft },
                new AlignmentPoint { AlignmentType = AlignmentType.Edge, Point = bounds.BottomRight },
                new AlignmentPoint { AlignmentType = AlignmentType.Center, Point = new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2) },
            };
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }

        protected virtual void InternalRender(DrawingContextWrapper context)
        {
        }

        protected virtual DrawingItemSnapTargets GetPossibleSnapTargets() => new DrawingItemSnapTargets(Array.Empty<DrawingSnapPrimitive>());

        /// <summary>
        /// The item's geometry changed: the renderer updates and draws it again.
        /// </summary>
        protected void OnGeometryChanged() => OnGeometryChanged(true);

        protected void OnControlPointsChanged() => ControlPointsChanged?.Invoke(this, EventArgs.Empty);

        protected void FillObservableProperties(object item)
        {
            ObservableProperties = item?.GetType()
                .GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(property => property.IsDefined(typeof(ObservablePropertyAttribute), true))
                .Select(property => property.Name)
                .ToArray();
        }

        /// <summary>
        /// Fills the item's collisions that lie in the bounds (page coordinates) with the invalid position's fill.
        /// </summary>
        protected void RenderIntersections(DrawingContextWrapper context, Rect bounds)
        {
            if (Intersections == null)
                return;
            foreach (Rect intersection in Intersections)
            {
                Rect rect = Rect.Intersect(intersection, bounds);
                if (rect.IsEmpty)
                    continue;
                context.DrawRectangle(PageRenderer.RectOnPageToCanvas(rect), null, RenderingDefaults.DefaultInvalidPositionFillStyle);
            }
        }

        /// <summary>
        /// The element that holds a renderer's visual on the page's canvas.
        /// </summary>
        private sealed class RendererHost : FrameworkElement
        {
            private readonly Visual visual;

            public RendererHost(Visual visual)
            {
                this.visual = visual;
                AddVisualChild(visual);
            }

            protected override int VisualChildrenCount => 1;

            protected override Visual GetVisualChild(int index) => visual;
        }

        private static double DistanceToSnap(Point point, DrawingSnapPrimitive snap)
        {
            Point[] points = snap.Points;
            if (points == null || points.Length == 0)
                return double.MaxValue;
            switch (snap.SnapType)
            {
                case DrawingSnapType.Line when points.Length > 1:
                    return DistanceToSegment(point, points[0], points[1]);
                case DrawingSnapType.Rectangle when points.Length > 1:
                    var rect = new Rect(points[0], points[1]);
                    return Math.Min(
                        Math.Min(DistanceToSegment(point, rect.TopLeft, rect.TopRight), DistanceToSegment(point, rect.TopRight, rect.BottomRight)),
                        Math.Min(DistanceToSegment(point, rect.BottomRight, rect.BottomLeft), DistanceToSegment(point, rect.BottomLeft, rect.TopLeft)));
                default:
                    return (point - points[0]).Length;
            }
        }

        private static double DistanceToSegment(Point point, Point start, Point end)
        {
            Vector segment = end - start;
            double lengthSquared = segment.LengthSquared;
            if (lengthSquared == 0)
                return (point - start).Length;
            double t = Math.Max(0, Math.Min(1, Vector.Multiply(point - start, segment) / lengthSquared));
            return (point - (start + t * segment)).Length;
        }
    }
}
