/*
 * Draws the selection overlay for one item: dashed outlines and arcs from the item renderer's
 * selection indicators, then small filled squares at each visible control point. The ItemRenderer
 * setter moves the event subscriptions from the old renderer to the new one. After that, a
 * location change only shifts the element's RenderTransform, while a control point change forces a
 * full redraw. All positions arrive in page coordinates and are mapped to canvas coordinates
 * through PageControl, which must be set before rendering along with a non-null ItemRenderer.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Implementation.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Selection;
using Melnotro.Designer.SystemDesign.UI;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;
using Melnotro.Infrastructure.Composition;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items
{
    internal class DrawingItemSelectionControl : FrameworkElement
    {
#pragma warning disable C1823
        [Import]
        private IArcRenderingHelper arcRenderingHelper;

        [Import]
        private IComponentCompositionService componentCompositionService;

        [Import]
        private IGraphicResourcesService graphicResourcesService;
#pragma warning restore C1823

        /// <summary>
        /// Backing field for ItemRenderer; change it only through the property, so the event
        /// handlers stay attached to exactly the current renderer.
        /// </summary>
        private IDrawingItemRenderer itemRenderer;

        public IDrawingItemRenderer ItemRenderer
        {
            get
            {
                return itemRenderer;
            }

            set
            {
                // Reassigning the same renderer returns early, which keeps its handlers from being
                // subscribed twice.
                if (ReferenceEquals(itemRenderer, value))
                {
                    return;
                }

                if (itemRenderer != null)
                {
                    itemRenderer.ControlLocationChanged -= ItemRenderer_ControlLocationChanged;
                    itemRenderer.ControlPointsChanged -= ItemRenderer_ControlPointsChanged;
                }

                itemRenderer = value;
                // The transform and a redraw are refreshed before subscribing, so the element
                // reflects the new renderer even if that renderer never raises an event.
                UpdateTransform();
                InvalidateVisual();

                if (itemRenderer != null)
                {
                    itemRenderer.ControlLocationChanged += ItemRenderer_ControlLocationChanged;
                    itemRenderer.ControlPointsChanged += ItemRenderer_ControlPointsChanged;
                }
            }
        }

        public DocumentPageControl PageControl
        {
            get;
            set;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            try
            {
                if (ItemRenderer == null)
                {
                    return;
                }

                // The arc helper draws through this wrapped context rather than the raw WPF one,
                // so arcs go straight into this render pass.
                var wrappedDrawingContext = DrawingContextWrapper.Create(
                    new RenderingContext
                    {
                        WpfDrawingContext = drawingContext
                    },
                    componentCompositionService);

                var zoomLevel = PageControl.ParentDocumentControl.ZoomLevel;
                var pageRenderer = PageControl;

                // selection indicators
                var selectionIndicatorDashSize = 3;
                // Default indicator style: blue, dashed 3 by 3, and 1.5 / ZoomLevel thick, so at
                // zoom 2 the outline is 0.75 page units.
                var lineStyle = new LineStyle
                {
                    Color = Colors.Blue,
                    Thickness = 1.5 / zoomLevel,
                    DashPattern = new double[]
                    {
                        selectionIndicatorDashSize,
                        selectionIndicatorDashSize
                    }
                };

                var indicatorGeometry = new StreamGeometry();
                using (var context = indicatorGeometry.Open())
                {
                    foreach (var selectionIndicator in ItemRenderer.SelectionIndicators)
                    {
                        if (selectionIndicator.Type == SelectionIndicatorPrimitiveType.Polyline)
                        {
                            // Polylines with fewer than two points are skipped, since they give no
                            // segment to draw.
                            if (selectionIndicator.Points.Length >= 2)
                            {
                                // Each polyline becomes its own open, unfilled figure in one
                                // shared geometry, which is drawn in a single call after the loop.
                                context.BeginFigure(
                                    pageRenderer.PointOnPageToCanvas(selectionIndicator.Points.First()),
                                    false,
                                    false);
                                context.PolyLineTo(
                                    selectionIndicator.Points.Skip(1).Select(x => pageRenderer.PointOnPageToCanvas(x))
                                        .ToArray(),
                                    true,
                                    false);
                                // The shared geometry is drawn once with lineStyle after the loop,
                                // so the last custom style met applies to every polyline, and also
                                // to any arc handled after it.
                                if (selectionIndicator.CustomLineStyle != null)
                                {
                                    lineStyle = selectionIndicator.CustomLineStyle;
                                }
                            }
                        }
                        else if (selectionIndicator.Type == SelectionIndicatorPrimitiveType.Arc)
                        {
                            // Arcs are drawn immediately, so they appear beneath the polyline
                            // geometry drawn afterwards.
                            arcRenderingHelper.DrawArc(
                                wrappedDrawingContext,
                                lineStyle,
                                pageRenderer.PointOnPageToCanvas(selectionIndicator.Arc.Center),
                                selectionIndicator.Arc.Radius,
                                pageRenderer.PointOnPageToCanvas(selectionIndicator.Arc.StartPoint),
                                pageRenderer.PointOnPageToCanvas(selectionIndicator.Arc.MiddlePoint),
                                pageRenderer.PointOnPageToCanvas(selectionIndicator.Arc.EndPoint));
                        }
                    }
                }

                drawingContext.DrawGeometry(null, graphicResourcesService.GetPen(lineStyle), indicatorGeometry);

                // control points
                double controlPointSize = 3 / zoomLevel;
                IList<ControlPointData> controlPoints = null;

                // Hidden control points are dropped before any geometry is built.
                controlPoints = itemRenderer.ControlPoints.Where(cp => !cp.IsHidden).ToList();

                var rectGeometry = new StreamGeometry();
                using (var context = rectGeometry.Open())
                {
                    foreach (var controlPoint in controlPoints)
                    {
                        var point = controlPoint.Location;
                        // The figure starts at the top-left corner and is closed and filled, so
                        // three more corners complete the square.
                        context.BeginFigure(
                            pageRenderer.PointOnPageToCanvas(new Point(point.X - controlPointSize, point.Y - controlPointSize)),
                            true,
                            true);
                        context.PolyLineTo(
                            new[]
                            {
                                pageRenderer.PointOnPageToCanvas(
                                    new Point(point.X + controlPointSize, point.Y - controlPointSize)),
                                pageRenderer.PointOnPageToCanvas(
                                    new Point(point.X + controlPointSize, point.Y + controlPointSize)),
                                pageRenderer.PointOnPageToCanvas(
                                    new Point(point.X - controlPointSize, point.Y + controlPointSize))
                            },
                            true,
                            false);
                    }
                }

                // All squares share one draw call: a light blue fill with a blue outline 0.5 /
                // ZoomLevel thick.
                drawingContext.DrawGeometry(
                    graphicResourcesService.GetBrush(Colors.LightBlue),
                    graphicResourcesService.GetPen(Colors.Blue, 0.5 / zoomLevel),
                    rectGeometry);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Moving the item only shifts the overlay through its transform; the drawn geometry is not
        /// rebuilt.
        /// </summary>
        private void ItemRenderer_ControlLocationChanged(object sender, EventArgs e)
        {
            UpdateTransform();
        }

        private void ItemRenderer_ControlPointsChanged(object sender, EventArgs e)
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Offsets everything drawn by the negative of the renderer's ControlLocation. With
        /// ControlLocation (100, 50), content drawn at canvas point (120, 60) shows at (20, 10)
        /// within the element. With no renderer the transform is cleared.
        /// </summary>
        private void UpdateTransform()
        {
            if (itemRenderer == null)
            {
                RenderTransform = null;
                return;
            }

            RenderTransform = new TranslateTransform(
                -itemRenderer.ControlLocation.X,
                -itemRenderer.ControlLocation.Y);
        }
    }
}
