/*
 * Renders a region document item as a closed outline of line and arc segments through a polygon
 * rendering service, drawn with the region's line and fill styles. Unlike the arc renderer, it
 * caches its control points, selection indicators and bounds. These are recomputed in
 * OnGeometryChanged, which first runs on renderer initialization and then after every region
 * property change or relevant document option change. Dragging control point 0 moves the whole
 * region by shifting every segment point and arc center by the same vector. Dispose removes both
 * event subscriptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.StreamGeometry;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.Interfaces.Editing.PointEditing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Services.PolygonRendering;
using Melnotro.Designer.SdDrawing.Implementation.Extensions;
using Melnotro.Designer.SdDrawing.Interfaces.StructureBuilding;
using Point = System.Windows.Point;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering.Geometry
{
    public class RegionDrawingItemRenderer : DrawingItemRendererBase
    {
        private IRegionControlPointIndexer regionControlPointIndexer;
        /// <summary>
        /// Both services are resolved on first access and cached; a null result is retried on the
        /// next access.
        /// </summary>
        public IRegionControlPointIndexer RegionControlPointIndexer => regionControlPointIndexer ?? (regionControlPointIndexer = CompositionService.TryResolve<IRegionControlPointIndexer>());

        private IPolygonRenderingService polygonRenderingservice;
        public IPolygonRenderingService PolygonRenderingService => polygonRenderingservice ?? (polygonRenderingservice = CompositionService.TryResolve<IPolygonRenderingService>());

        /// <summary>
        /// Until the first geometry update, the control points are empty, the selection indicators
        /// are null and the bounds are Rect.Empty.
        /// </summary>
        private ControlPointData[] controlPoints = Array.Empty<ControlPointData>();
        private SelectionIndicatorPrimitive[] selectionIndicators;
        private Rect bounds = Rect.Empty;
        
        public RegionDrawingItemRenderer(RegionDocumentItem region, IDrawingPageRenderer pageRenderer)
            : base(region, pageRenderer)
        {
            Region = region;
            Region.PropertyChanged += OnRegionPropertyChanged;
            Region.Document.DocumentOptionsChanged += OnDocumentOptionsChanged;
        }

        private void OnDocumentOptionsChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(Implementation.Document.DrawingDocumentOptions.LineStyleSettings) &&
                (Region.LineStyle.DashPatternPresetId.HasValue || Region.LineStyle.ThicknessPresetId.HasValue))
            {
                OnGeometryChanged(true);
            }
        }


        private void OnRegionPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnGeometryChanged(true);
        }

        public RegionDocumentItem Region { get; }

        public override DrawingDocumentItem DrawingItem => Region;

        public override Rect GetBounds()
        {
            return bounds;
        }

        protected override void InternalRender(DrawingContextWrapper context)
        {
            var geometry = StreamGeometryWrapper.CreateInPageCoords(context, PageRenderer, CompositionService);
            // Arcs whose two angles are equal have zero sweep and are left out.
            // GetSelectionIndicators skips the same segments.
            var polySegments = Region.Segments.Where(s => s.Kind != PolySegmentKind.Arc || s.Angle1 != s.Angle2);
            PolygonRenderingService.RenderPolySegments(geometry, polySegments, true);

            geometry.Draw(Region.LineStyle, Region.FillStyle);
        }

        public override ControlPointData[] ControlPoints => controlPoints;
        public override SelectionIndicatorPrimitive[] SelectionIndicators => selectionIndicators;

        public override void ApplyControlPointLocations(ControlPointData[] locations)
        {
            foreach (var ecp in locations)
            {
                // Only index 0 moves the region. Other indices are ignored here.
                if (ecp.Index != 0) 
                    continue;

                // The shift is measured from the first segment's point. Dragging that point from
                // (10,10) to (15,12) moves every point and arc center by (5,2), which keeps the
                // shape intact.
                var shiftVector = ecp.Location - Region.Segments.First().Point;
                foreach (var segment in Region.Segments)
                {
                    segment.Point += shiftVector;
                    if (segment.Kind == PolySegmentKind.Arc)
                    {
                        segment.Center += shiftVector;
                    }
                }

                // Called once after all segments have moved, so listeners see one consistent
                // change.
                Region.NotifySegmentsChanged();
            }
        }

        public override void OnRendererInitialized()
        {
            base.OnRendererInitialized();
            // The first geometry computation happens here rather than in the constructor.
            OnGeometryChanged(true);
        }

        public override void OnGeometryChanged(bool invalidate)
        {
            // Bounds, control points and indicators are all refreshed before the base call, so any
            // redraw it triggers sees current data.
            Region.ActualizeLineStyle(Region.LineStyle);
            UpdateBounds();
            UpdateControlPoints();
            selectionIndicators = GetSelectionIndicators().ToArray();
            base.OnGeometryChanged(invalidate);
        }

        private void UpdateControlPoints()
        {
            controlPoints = RegionControlPointIndexer.EnumerateControlPoints(Region).ToArray();
            OnControlPointsChanged();
        }

        /// <summary>
        /// Collects consecutive line points into a polyline. When a non-empty arc is reached, the
        /// open polyline is closed at the arc's start and emitted, then the arc itself is emitted.
        /// The first point seen is kept and appended at the end to close the outline. Three line
        /// segments A, B, C give one polyline A, B, C, A.
        /// </summary>
        private IEnumerable<SelectionIndicatorPrimitive> GetSelectionIndicators()
        {
            var linePoints = new List<Point>();

            Point? startPoint = null;
            foreach (var segment in Region.Segments)
            {
                if (segment.Kind == PolySegmentKind.Arc)
                {
                    // A zero-sweep arc produces no indicator and does not break the current
                    // polyline.
                    if (segment.Angle1 == segment.Angle2)
                        continue;

                    PolygonRenderingService.GetArcPoints(segment.Point, segment.Center, segment.Angle1, segment.Angle2, segment.Radius,
                        out var startArcPoint, out var endArcPoint, out var middleArcPoint);

                    // The pending polyline is emitted only when it has points, and it ends at the
                    // arc's start point.
                    if (linePoints.Count > 0)
                    {
                        linePoints.Add(startArcPoint);
                        yield return new SelectionIndicatorPrimitive
                        {
                            Type = SelectionIndicatorPrimitiveType.Polyline,
                            Points = linePoints.ToArray(),
                        };
                    }

                    linePoints.Clear();

                    yield return new SelectionIndicatorPrimitive
                    {
                        Type = SelectionIndicatorPrimitiveType.Arc,
                        Arc = new SelectionIndicatorPrimitiveArc
                        {
                            Center = segment.Center,
                            EndPoint = endArcPoint,
                            Radius = segment.Radius,
                            StartPoint = startArcPoint,
                            MiddlePoint = middleArcPoint,
                        }
                    };

                    // When the region begins with an arc, the outline closes back to that arc's
                    // start point.
                    if (startPoint == null)
                        startPoint = startArcPoint;
                }
                else
                    linePoints.Add(segment.Point);

                // Reached with startPoint still null only after a line point was added, so
                // linePoints holds at least one point here.
                if (startPoint == null)
                    startPoint = linePoints[0];
            }

            if (startPoint != null)
                linePoints.Add(startPoint.Value);

            if (linePoints.Count > 0)
            {
                yield return new SelectionIndicatorPrimitive
                {
                    Type = SelectionIndicatorPrimitiveType.Polyline,
                    Points = linePoints.ToArray(),
                };
            }
        }

        private void UpdateBounds()
        {
            // Starts as a zero-size rect at the first segment's point, or at the origin when there
            // are no segments. It then grows to cover every segment point; arc centers and curve
            // extents are not included.
            bounds = new Rect { Location = Region.Segments.FirstOrDefault()?.Point ?? default };
            foreach (var segment in Region.Segments)
            {
                bounds.Union(segment.Point);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Detaches both handlers so the region and its document stop calling into this
            // disposed renderer.
            if (disposing && Region != null)
            {
                Region.PropertyChanged -= OnRegionPropertyChanged;
                Region.Document.DocumentOptionsChanged -= OnDocumentOptionsChanged;
            }

            base.Dispose(disposing);
        }
    }
}
