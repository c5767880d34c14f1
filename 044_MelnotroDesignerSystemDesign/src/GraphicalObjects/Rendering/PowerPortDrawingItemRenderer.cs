/*
 * Renders a power port as a circle glyph that fills its rectangle, optionally rotated, and lets
 * the user resize it through four corner handles. Rect is the single source of geometry: the
 * bounds, control location, control points and selection outline all read it, and handle edits
 * write a new Rect back. A property change on the item either only repaints, for names in
 * ObservableProperties, or reruns OnGeometryChanged. A change to the document's line-style
 * settings also reruns it when the port's style uses a preset. The port offers one point snap
 * target at ObservablePoint, and both constructor subscriptions are removed on dispose.
 */
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.LineStyles;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SdDrawing.Interfaces.Data.Document.Page.Items.Board;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph.Visuals;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Styles;
using Melnotro.Designer.SystemDesign.Helpers;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using PowerPortGlyph = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph.PowerPortGlyph;
using Glyphs = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Glyph.Glyphs;
using Point = System.Windows.Point;
using System.ComponentModel;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;

internal sealed class PowerPortDrawingItemRenderer : DrawingItemRendererBase
{
    public PowerPortDrawingItemRenderer(
        PowerPortDocumentItem powerPort,
        IDrawingPageRenderer pageRenderer) : base(powerPort, pageRenderer)
    {
        PowerPort = powerPort;

        // Sets up the property names that OnPropertyChanged treats as repaint-only, before the
        // subscription below can fire.
        FillObservableProperties(powerPort);

        OnGeometryChanged(true);

        PowerPort.PropertyChanged += OnPropertyChanged;

        // Preset-based line styles can change with the document's options, so the port also
        // listens to its document.
        PowerPort.Document.DocumentOptionsChanged += OnDocumentOptionsChanged;
    }

    public override ControlPointData[] ControlPoints
    {
        get
        {
            // Rebuilds the handles lazily when the array is null or empty; otherwise it returns
            // the stored array itself, not a copy.
            if (controlPoints.IsNullOrEmpty())
            {
                UpdateControlPoints();
            }

            return controlPoints;
        }
    }

    public override DrawingDocumentItem DrawingItem => PowerPort;

    public PowerPortDocumentItem PowerPort { get; }

    public override SelectionIndicatorPrimitive[] SelectionIndicators =>
    [
        new()
        {
            Points =
            [
                PowerPort.Rect.TopLeft,
                PowerPort.Rect.TopRight,
                PowerPort.Rect.BottomRight,
                PowerPort.Rect.BottomLeft,
                PowerPort.Rect.TopLeft
            ]
        }
    ];

    public override void ApplyControlPointLocations(ControlPointData[] points)
    {
        // Only a full set of four handles is applied; any other count leaves Rect unchanged.
        if (points.Length == 4)
        {
            var newBounds = GetNewBounds(points);
            PowerPort.Rect = newBounds;
        }
    }

    public override Rect GetBounds()
    {
        return PowerPort.Rect;
    }

    public override void OnGeometryChanged(bool invalidate)
    {
        UpdateControlPoints();
        UpdateControlLocation();
        base.OnGeometryChanged(invalidate);
    }

    protected override void Dispose(bool disposing)
    {
        // The base is disposed first, then both handlers added in the constructor are detached.
        base.Dispose(disposing);
        if (disposing)
        {
            if (PowerPort != null)
            {
                PowerPort.PropertyChanged -= OnPropertyChanged;
                PowerPort.Document.DocumentOptionsChanged -= OnDocumentOptionsChanged;
            }
        }
    }

    protected override DrawingItemSnapTargets GetPossibleSnapTargets()
    {
        return new(
        [
            new DrawingSnapPrimitive
            {
                // The single point target is named "Bottom"; when ObservablePoint has no value,
                // the target has no points.
                Id = "Bottom",
                SnapType = DrawingSnapType.Point,
                Points = PowerPort.ObservablePoint.HasValue ? [PowerPort.ObservablePoint.Value] : [],
            }
        ]);
    }

    private Rect GetNewBounds(ControlPointData[] points)
    {
        // Casting to nullable lets FirstOrDefault return null when no handle is Active, instead of
        // a default struct with Index 0.
        var movedPoint = points.Cast<ControlPointData?>().FirstOrDefault(p => p.Value.Active);
        Rect newBounds;
        if (movedPoint == null)
        {
            // With no active handle, the rectangle comes from the 0–2 diagonal.
            newBounds = new Rect(points[0].Location, points[2].Location);
        }
        else
        {
            // The dragged corner and its opposite corner span the new rectangle: dragging handle 1
            // to (120,0) with handle 3 at (0,50) gives Rect (0,0,120,50). Rect's two-point
            // constructor orders the coordinates, so dragging past the opposite corner still gives
            // a positive size.
            switch (movedPoint.Value.Index)
            {
                case 0:
                case 2:
                    newBounds = new Rect(points[0].Location, points[2].Location);
                    break;
                case 1:
                case 3:
                    newBounds = new Rect(points[1].Location, points[3].Location);
                    break;
                default:
                    // An Index outside 0–3 has no diagonal and throws.
                    throw new();
            }
        }

        return newBounds;
    }

    private void OnDocumentOptionsChanged(object sender, PropertyChangedEventArgs e)
    {
        // Reacts only to line-style settings, and only when the port uses a dash or thickness
        // preset; otherwise nothing is recomputed.
        if (e.PropertyName == nameof(Implementation.Document.DrawingDocumentOptions.LineStyleSettings))
        {
            if (PowerPort.LineStyle.DashPatternPresetId.HasValue ||
                PowerPort.LineStyle.ThicknessPresetId.HasValue)
            {
                OnGeometryChanged(true);
            }
        }
    }

    private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Names in ObservableProperties only need a repaint; any other name, or a null
        // ObservableProperties, rebuilds the geometry and the control points.
        if (ObservableProperties?.Contains(e.PropertyName) == true)
        {
            InvalidateVisual();
            return;
        }

        OnGeometryChanged(true);
    }

    protected override void InternalRender(DrawingContextWrapper context)
    {
        var rectOnCanvas = PageRenderer.RectOnPageToCanvas(PowerPort.Rect);
        // The glyph is always Circle, whatever the port's other properties.
        var powerPortGlyph = Glyphs.PowerPort.GetGlyph(PowerPortGlyph.Circle);
        if (PowerPort.Rotation != OrthogonalRotation.Zero)
        {
            // The rotation pivots about the rect's centre, which is its location plus half its
            // size; the view rotation value is negated before use.
            var center = rectOnCanvas.Location + 0.5 * (Vector)rectOnCanvas.Size;
            context.PushTransform(new RotateTransform(-RotationHelper.GetViewRotationValue(PowerPort.Rotation),
                center.X, center.Y));
        }

        context.DrawGlyph(rectOnCanvas, powerPortGlyph, PowerPort.LineStyle);

        // Pops only under the same test that pushed, so the transform stack stays balanced.
        if (PowerPort.Rotation != OrthogonalRotation.Zero)
        {
            context.PopTransform();
        }
    }

    private ControlPointData[] controlPoints;

    private void UpdateControlLocation()
    {
        var rect = PowerPort.Rect;
        ControlLocation = rect.TopLeft;
    }

    /// <summary>
    /// Corners run clockwise from the top-left, so 0/2 and 1/3 are the opposite pairs GetNewBounds
    /// relies on.
    /// </summary>
    private void UpdateControlPoints()
    {
        controlPoints =
        [
            new ControlPointData { Index = 0, Location = PowerPort.Rect.TopLeft },
            new ControlPointData { Index = 1, Location = PowerPort.Rect.TopRight },
            new ControlPointData { Index = 2, Location = PowerPort.Rect.BottomRight },
            new ControlPointData { Index = 3, Location = PowerPort.Rect.BottomLeft }
        ];

        OnControlPointsChanged();
    }
}
