/*
 * Renders a placed schematic component on a drawing page and lets the user move it by its top-left
 * handle. The item's Location plus its ComponentBounds give the page-space bounds, and the control
 * points, control location, selection outline and edge alignment points are all built from those
 * bounds. To render, the code translates to the location on the canvas, scales and mirrors the
 * axes, then hands SchComponent to a painter built from the rendering context's geometry maker.
 * Each property change on the item reruns OnGeometryChanged, and the subscription is removed on
 * dispose.
 */
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Point = System.Windows.Point;
using System.ComponentModel;
using Melnotro.Sch.Painter;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;

internal class PlaceableComponentDocumentItemRenderer : DrawingItemRendererBase
{
    public PlaceableComponentDocumentItemRenderer(
        PlaceableComponentDocumentItem placeableComponent, IDrawingPageRenderer pageRenderer) :
        base(placeableComponent, pageRenderer)
    {
        PlaceableComponent = placeableComponent;
        // Builds the control points and the control location before subscribing, so ControlPoints
        // has an array to copy from the start; true invalidates the first draw.
        OnGeometryChanged(true);
        PlaceableComponent.PropertyChanged += Component_PropertyChanged;
    }

    public override DrawingDocumentItem DrawingItem => PlaceableComponent;

    public PlaceableComponentDocumentItem PlaceableComponent { get; }

    public override void OnGeometryChanged(bool invalidate)
    {
        // Control points are rebuilt before the control location; both read GetBounds, so they
        // match the current Location and ComponentBounds before the base is notified.
        UpdateControlPoints();
        UpdateControlLocation();
        base.OnGeometryChanged(invalidate);
    }

    protected override void InternalRender(DrawingContextWrapper context)
    {
        // Without a rendering context the painter has no geometry maker or context to draw into,
        // so the item draws nothing.
        if (context.RenderingContext == null)
        {
            return;
        }

        var componentPoint = PageRenderer.PointOnPageToCanvas(PlaceableComponent.Location);
        context.PushTranslateTransform(componentPoint.X, componentPoint.Y);
        // Shrinks the painter's coordinates by a factor of 100000 and mirrors them vertically
        // about the component point.
        context.PushScaleTransform(1e-5, -1e-5);
        // The finally block pops both pushed transforms even if painting throws, which keeps the
        // context's transform stack balanced for later items.
        try
        {
            // A new factory and a new painter are created on every render call.
            var painterFactory = new PainterFactory();
            var componentPainter = painterFactory.CreateExternalComponentPainter(
                context.RenderingContext.GeometryContext.GeometryMaker);

            componentPainter.DrawGraphicalObject((SCHInterfaces.IGraphicalObject)PlaceableComponent.SchComponent, context.RenderingContext.GeometryContext);
        }
        finally
        {
            context.PopTransform();
            context.PopTransform();
        }
    }


    
    /// <summary>
    /// Puts the control at the top-left of the page-space bounds, the same corner as control point
    /// 0.
    /// </summary>
    private void UpdateControlLocation()
    {
        var bounds = GetBounds();
        ControlLocation = bounds.TopLeft;
    }

    private void Component_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // A Location change passes false, so the geometry is recomputed without the invalidate
        // flag; any other property name passes true.
        OnGeometryChanged(e.PropertyName != nameof(PlaceableComponent.Location));
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (PlaceableComponent != null)
            {
                PlaceableComponent.PropertyChanged -= Component_PropertyChanged;
            }
        }

        base.Dispose(disposing);
    }

    /// <summary>
    /// Holds the four corner handles clockwise from the top-left. UpdateControlPoints fills it and
    /// ControlPoints copies it out.
    /// </summary>
    private ControlPointData[] controlPoints;

    private void UpdateControlPoints()
    {
        var bounds = GetBounds();
        controlPoints = new[]
        {
            new ControlPointData { Index = 0, Location = bounds.TopLeft },
            new ControlPointData { Index = 1, Location = bounds.TopRight },
            new ControlPointData { Index = 2, Location = bounds.BottomRight },
            new ControlPointData { Index = 3, Location = bounds.BottomLeft },
        };

        OnControlPointsChanged();
    }

    /// <summary>
    /// Returns a fresh array, so callers that replace entries don't alter the stored handles.
    /// </summary>
    public override ControlPointData[] ControlPoints => controlPoints.ToArray();

    public override void ApplyControlPointLocations(ControlPointData[] points)
    {
        // Only handle 0 moves the item and any other handle is ignored, so the component is never
        // resized; an array without index 0 changes nothing.
        var pointMove = points.Where(p => p.Index == 0);

        if (pointMove.Any())
        {
            var bounds = PlaceableComponent.ComponentBounds;
            var targetPoint = pointMove.First().Location;

            // Reverses GetBounds: with ComponentBounds Left -5 and Top -3, dragging handle 0 to
            // (5,17) sets Location to (10,20).
            PlaceableComponent.Location = new Point(targetPoint.X - bounds.Left, targetPoint.Y - bounds.Top);
        }
    }

    /// <summary>
    /// Offsets the component's own bounds by Location, e.g. Location (10,20) and ComponentBounds
    /// (-5,-3,30,40) give (5,17,30,40).
    /// </summary>
    public override Rect GetBounds()
    {
        var componentBounds = PlaceableComponent.ComponentBounds;
        return new(PlaceableComponent.Location.X + componentBounds.Left,
            PlaceableComponent.Location.Y + componentBounds.Top,
            componentBounds.Width,
            componentBounds.Height);
    }

    protected override DrawingItemSnapTargets GetPossibleSnapTargets()
    {
        // Returns an empty target set for this item.
        return new DrawingItemSnapTargets(Array.Empty<DrawingSnapPrimitive>());
    }

    public override SelectionIndicatorPrimitive[] SelectionIndicators
    {
        get
        {
            var bounds = GetBounds();
            return new[]
            {
                new SelectionIndicatorPrimitive()
                {
                    // Five points, with TopLeft repeated, close the outline into a rectangle.
                    Points = new[]
                    {
                        bounds.TopLeft,
                        bounds.TopRight,
                        bounds.BottomRight,
                        bounds.BottomLeft,
                        bounds.TopLeft,
                    }
                }
            };
        }
    }

    /// <summary>
    /// Returns the midpoints of the four edges in the order top, right, left, bottom; for bounds
    /// (0,0,100,40) these are (50,0), (100,20), (0,20) and (50,40).
    /// </summary>
    public override AlignmentPoint[] GetAlignmentPoints()
    {
        var bounds = GetBounds();
        AlignmentPoint[] alignmentPoints =
        {
            new AlignmentPoint
            {
                AlignmentType = AlignmentType.Edge,
                Point = new Point(bounds.Left + bounds.Width / 2, bounds.Top),
            },
            new AlignmentPoint
            {
                AlignmentType = AlignmentType.Edge,
                Point = new Point(bounds.Right, bounds.Top + bounds.Height / 2),
            },
            new AlignmentPoint
            {
                AlignmentType = AlignmentType.Edge,
                Point = new Point(bounds.Left, bounds.Top + bounds.Height / 2),
            },
            new AlignmentPoint
            {
                AlignmentType = AlignmentType.Edge,
                Point = new Point(bounds.Left + bounds.Width / 2, bounds.Bottom),
            },
        };
        return alignmentPoints;
    }
}
