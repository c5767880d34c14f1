/*
 * Renders an arc document item and supplies its editing and snapping data. Drawing goes through an
 * arc helper that is resolved on first use; an infinite radius is drawn as a straight line between
 * the two end points. The renderer builds four control points, selection primitives (the arc and
 * two radial lines), snap targets and alignment points from the arc's center, end and middle
 * points each time they are requested. Bounds come from a quadrant test on those points. Changes
 * to the arc's properties, and changes to the document's line-style settings, both rerun
 * OnGeometryChanged, and Dispose removes both subscriptions.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext.Renderers;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc.PointEditors;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SdDrawing.Interfaces.StructureBuilding;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.StructureBuilding;
using Melnotro.Designer.SystemDesign.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Drawing.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Editing.PointEditing;
using Melnotro.Designer.SystemDesign.Interfaces.GraphicalData.StructureBuilding;
using Melnotro.Designer.SystemDesign.Interfaces.GraphicalCompilation;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SdDrawing.Interfaces.Drawing.StructureBuilding;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Helpers;
using Point = System.Windows.Point;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.Geometry
{
    public sealed class ArcDrawingItemRenderer : DrawingItemRendererBase
    {
        /// <summary>
        /// Extra pen width added to the invisible hit-test stroke. A 2-unit line gets an 8-unit
        /// transparent stroke.
        /// </summary>
        private const double HitTestExpansionThickness = 6;

        // It is created on demand, because we don't need it at the beginning  
        private IArcRenderingHelper arcHelper;
        /// <summary>
        /// Resolved on first access and cached. If TryResolve yields null, the ?? makes the next
        /// access try again.
        /// </summary>
        public IArcRenderingHelper ArcHelper => arcHelper ?? (arcHelper = CompositionService.TryResolve<IArcRenderingHelper>());

        public ArcDocumentItem Arc { get; }

        public override DrawingDocumentItem DrawingItem => Arc;

        /// <summary>
        /// Rebuilt on every access. Index 0 is the center, 1 and 2 are the ends and 3 is the middle
        /// point; only index 0 is acted on in ApplyControlPointLocations.
        /// </summary>
        public override ControlPointData[] ControlPoints => new[]
        {
            new ControlPointData { Index = 0, Location = Arc.CenterPoint },
            new ControlPointData { Index = 1, Location = Arc.ExtremePoint1 },
            new ControlPointData { Index = 2, Location = Arc.ExtremePoint2 },
            new ControlPointData { Index = 3, Location = Arc.MiddlePoint },
        };

        /// <summary>
        /// Besides the arc itself, two polylines draw the radii from the center to each end.
        /// </summary>
        public override SelectionIndicatorPrimitive[] SelectionIndicators => new[]
        {
            new SelectionIndicatorPrimitive
            {
                Type = SelectionIndicatorPrimitiveType.Arc,
                Arc = new SelectionIndicatorPrimitiveArc
                {
                    Center = Arc.CenterPoint, StartPoint = Arc.ExtremePoint1, EndPoint = Arc.ExtremePoint2, MiddlePoint = Arc.MiddlePoint, Radius = Arc.Radius
                }
            },
            new SelectionIndicatorPrimitive { Type = SelectionIndicatorPrimitiveType.Polyline, Points = new[] { Arc.CenterPoint, Arc.ExtremePoint1 } },
            new SelectionIndicatorPrimitive { Type = SelectionIndicatorPrimitiveType.Polyline, Points = new[] { Arc.CenterPoint, Arc.ExtremePoint2 } },
        };

        private readonly CenterPointEditStrategy centerPointEditStrategy = new();

        public ArcDrawingItemRenderer(ArcDocumentItem arc, IDrawingPageRenderer pageRenderer) : base(arc, pageRenderer)
        {
            Arc = arc;
            FillObservableProperties(Arc);
            // Runs once before the event handlers are attached, so the line style and control
            // points are current before the first change arrives.
            OnGeometryChanged(true);

            arc.PropertyChanged += OnArcPropertyChanged;
            // Subscribes to Arc.Document, so the arc must already belong to a document when the
            // renderer is built.
            arc.Document.DocumentOptionsChanged += Document_DocumentOptionsChanged;
        }

        /// <summary>
        /// Starts from the rect that spans the two end points. Then, when the end and middle points
        /// fall in two adjacent quadrants around the center, it adds the extreme point of the
        /// circle on the axis between them. Example: center (0,0), radius 10, start (7,7), end
        /// (-7,7), middle (0,10). The points fall in Q1 and Q2, so (0,10) is added and the y range
        /// grows from 7 to 10. Only these three points are tested; the middle point decides which
        /// side of the circle is counted.
        /// </summary>
        public override Rect GetBounds()
        {
            var start = Arc.ExtremePoint1;
            var end = Arc.ExtremePoint2;

            var bounds = new Rect(start, end);
            var radius = Arc.Radius;

            var start2 = start - Arc.CenterPoint;
            var end2 = end - Arc.CenterPoint;
            var mid2 = Arc.MiddlePoint - Arc.CenterPoint;

            var inQ1 = IsInQuart(true, true, start2, end2, mid2);
            var inQ2 = IsInQuart(false, true, start2, end2, mid2);
            var inQ3 = IsInQuart(false, false, start2, end2, mid2);
            var inQ4 = IsInQuart(true, false, start2, end2, mid2);

            if (inQ1 && inQ2)
                bounds.Union(Arc.CenterPoint + new Vector(0, radius));
            if (inQ2 && inQ3)
                bounds.Union(Arc.CenterPoint + new Vector(-radius, 0));
            if (inQ3 && inQ4)
                bounds.Union(Arc.CenterPoint + new Vector(0, -radius));
            if (inQ4 && inQ1)
                bounds.Union(Arc.CenterPoint + new Vector(radius, 0));

            //the tangent line is on the x or y axis. The radial lines and the arc are also near it and will not be render, even if they are in the given quarter. So the bounding is the bounding rectangle of the arc.
            if ((inQ1 && inQ3) || (inQ2 && inQ4))
            {
                // Points in opposite quadrants give the circle's full square of side 2r. For
                // example, center (5,5) with radius 3 gives (2,2)-(8,8).
                var radiusVector = new Vector(radius, radius);
                return new Rect(Arc.CenterPoint - radiusVector, Arc.CenterPoint + radiusVector);
            }

            return bounds;
        }

        private bool IsInQuart(bool positiveX, bool positiveY, params Vector[] vectors)
        {
            // A zero coordinate counts as positive, so a point on an axis falls into exactly one
            // quadrant.
            return vectors.Any(v => (v.X >= 0) == positiveX && (v.Y >= 0) == positiveY);
        }

        public override void OnGeometryChanged(bool invalidate)
        {
            // The line style is brought up to date before listeners are told that control points
            // and geometry changed, so a redraw uses the current style.
            Arc.ActualizeLineStyle(Arc.LineStyle);
            OnControlPointsChanged();
            base.OnGeometryChanged(invalidate);
        }

        protected override void InternalRender(DrawingContextWrapper context)
        {
            // An infinite radius means the arc is flat, so only the chord between the ends is
            // drawn, in canvas coordinates.
            if (double.IsPositiveInfinity(Arc.Radius))
            {
                context.DrawLine(PageRenderer.PointOnPageToCanvas(Arc.ExtremePoint1), PageRenderer.PointOnPageToCanvas(Arc.ExtremePoint2), Arc.LineStyle);
                return;
            }

            // Drawing the arc
            var extremityPoint = Arc.IsClockwiseAngle
                ? Arc.ExtremePoint1
                : Arc.ExtremePoint2;
            // The end points are swapped according to IsClockwiseAngle, so the helper always
            // receives them in the same direction.
            var otherExtremityPoint = Arc.IsClockwiseAngle
                ? Arc.ExtremePoint2
                : Arc.ExtremePoint1;
            var centerPoint = PageRenderer.PointOnPageToCanvas(Arc.CenterPoint);
            var extremePoint1 = PageRenderer.PointOnPageToCanvas(extremityPoint);
            var middlePoint = PageRenderer.PointOnPageToCanvas(Arc.MiddlePoint);
            var extremePoint2 = PageRenderer.PointOnPageToCanvas(otherExtremityPoint);

            // The center and points are converted to canvas coordinates, and the radius is scaled
            // separately through ItemContentDistanceToPage.
            ArcHelper.DrawArc(context, Arc.LineStyle, centerPoint, ItemContentDistanceToPage(Arc.Radius), extremePoint1, middlePoint, extremePoint2);

            // A second, invisible pass along the same path uses a thicker pen, which widens the
            // area where the arc can be hit without changing how it looks.
            var transparentLineStyle = new LineStyle
            {
                Color = Colors.Transparent,
                Thickness = Arc.LineStyle.Thickness + HitTestExpansionThickness
            };
            ArcHelper.DrawArc(context, transparentLineStyle, centerPoint, ItemContentDistanceToPage(Arc.Radius), extremePoint1, middlePoint,
                extremePoint2);
        }

        public override void ApplyControlPointLocations(ControlPointData[] locations)
        {
            // Only control point 0 (the center) is editable. The other indices are ignored.
            foreach (var ecp in locations)
            {
                // control point 0 => edit center
                if (ecp.Index == 0)
                    centerPointEditStrategy.EditPoint(Arc, ecp.Location);
            }
        }

        private void Document_DocumentOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reacts only when the document's line-style settings change and this arc's style
            // refers to a dash or thickness preset, the only case in which the resolved style can
            // differ.
            if (e.PropertyName == nameof(Implementation.Document.DrawingDocumentOptions.LineStyleSettings) &&
                (Arc.LineStyle.DashPatternPresetId.HasValue || Arc.LineStyle.ThicknessPresetId.HasValue))
            {
                OnGeometryChanged(true);
            }
        }

        private void OnArcPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Any property change, whatever its name, triggers a full geometry update with
            // invalidation.
            OnGeometryChanged(true);
        }

        protected override DrawingItemSnapTargets GetPossibleSnapTargets()
        {
            // Each end, the center and the middle are snappable as points under fixed string ids.
            // The whole curve is snappable as an arc.
            var snapTargets = new[]
            {
                new DrawingSnapPrimitive { Id = "ExtremePoint1", SnapType = DrawingSnapType.Point, Points = [Arc.ExtremePoint1] },
                new DrawingSnapPrimitive { Id = "ExtremePoint2", SnapType = DrawingSnapType.Point, Points = [Arc.ExtremePoint2] },
                new DrawingSnapPrimitive { Id = "Center", SnapType = DrawingSnapType.Point, SnapDesignation = DrawingSnapDesignation.CircleCenter, Points = [Arc.CenterPoint] },
                new DrawingSnapPrimitive { Id = "MiddlePoint", SnapType = DrawingSnapType.Point, Points = [Arc.MiddlePoint] },
                new DrawingSnapPrimitive
                {
                    Arc = new DrawingSnapPrimitiveArc
                    {
                        Center = Arc.CenterPoint, StartPoint = Arc.ExtremePoint1, EndPoint = Arc.ExtremePoint2, MiddlePoint = Arc.MiddlePoint, Radius = Arc.Radius
                    },
                    SnapType = DrawingSnapType.Arc, 
                    Id = "Arc"
                }
            };

            return new DrawingItemSnapTargets(snapTargets);
        }

        public override AlignmentPoint[] GetAlignmentPoints()
        {
            // Four corners of the computed bounds plus the arc's center. The center can lie
            // outside these bounds when the arc is small.
            var bounds = GetBounds();

            return new[]
            {
                new AlignmentPoint { AlignmentType = AlignmentType.Edge, Point = bounds.BottomLeft },
                new AlignmentPoint { AlignmentType = AlignmentType.Edge, Point = bounds.TopLeft },
                new AlignmentPoint { AlignmentType = AlignmentType.Edge, Point = bounds.TopRight },
                new AlignmentPoint { AlignmentType = AlignmentType.Edge, Point = bounds.BottomRight },
                new AlignmentPoint { AlignmentType = AlignmentType.Center, Point = Arc.CenterPoint },
            };
        }

        protected override void Dispose(bool disposing)
        {
            // Both handlers are detached so the arc and its document stop calling into this
            // disposed renderer.
            if (disposing && Arc != null)
            {
                Arc.PropertyChanged -= OnArcPropertyChanged;
                Arc.Document.DocumentOptionsChanged -= Document_DocumentOptionsChanged;
            }

            base.Dispose(disposing);
        }
    }
}
