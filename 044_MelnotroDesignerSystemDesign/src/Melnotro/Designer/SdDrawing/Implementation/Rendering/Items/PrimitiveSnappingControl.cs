using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items
{
    /// <summary>
    /// Primitive snapping control
    /// </summary>
    class PrimitiveSnappingControl : FrameworkElement
    {
        /// <summary>
        /// Graphic resources service
        /// </summary>
        [Import]
        private IGraphicResourcesService graphicResourcesService;

        /// <summary>
        /// Primitive alignment service
        /// </summary>
        [Import]
        private IPrimitiveAlignmentService primitiveAlignmentService;

        /// <summary>
        /// Item renderers list
        /// </summary>
        private List<IDrawingItemRenderer> itemRenderers = new List<IDrawingItemRenderer>();

        /// <summary>
        /// Constructor
        /// </summary>
        public PrimitiveSnappingControl(DocumentPageControl pageControl)
        {
            PageControl = pageControl;
        }

        /// <summary>
        /// The document page control
        /// </summary>
        public DocumentPageControl PageControl { get; internal set; }

        /// <summary>
        /// <see cref="ItemRenderers"/>
        /// </summary>
        public IEnumerable<IDrawingItemRenderer> ItemRenderers
        {
            get { return itemRenderers; }
        }

        /// <summary>
        /// Adds the given renderer to the internal renderers list
        /// </summary>
        public void AddItemRenderer(IDrawingItemRenderer renderer)
        {
            // Both change events are hooked before the renderer joins the list, so every listed
            // renderer redraws this overlay; RemoveItemRenderer must unhook the same two handlers.
            renderer.ControlLocationChanged += ItemRenderer_ControlLocationChanged;
            renderer.ControlPointsChanged += ItemRenderer_ControlPointsChanged;
            this.itemRenderers.Add(renderer);
            InvalidateVisual();
        }

        /// <summary>
        /// Removes the given renderer from the internal renderers list
        /// </summary>
        public void RemoveItemRenderer(IDrawingItemRenderer renderer)
        {
            renderer.ControlLocationChanged -= ItemRenderer_ControlLocationChanged;
            renderer.ControlPointsChanged -= ItemRenderer_ControlPointsChanged;
            this.itemRenderers.Remove(renderer);
            InvalidateVisual();
        }

        #region Event handlers

        /// <summary>
        /// Called when control points of an rendered item change
        /// </summary>
        void ItemRenderer_ControlPointsChanged(object sender, EventArgs e)
        {
            InvalidateVisual();
        }

        /// <summary>
        /// Called when the control has changed it's main location point
        /// </summary>
        void ItemRenderer_ControlLocationChanged(object sender, EventArgs e)
        {
            InvalidateVisual();
        }
        #endregion

        /// <summary>
        /// Draws alignment lines when drawing <see cref="IDrawingItemRenderer.DrawingItem"/>
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Any exception while drawing the lines is swallowed, so a failed render leaves the
            // overlay blank instead of breaking the page.
            try
            {
                // The query is deferred, so Any, Count, FirstOrDefault and Select below each walk
                // the renderer list again.
                IEnumerable<IDrawingItemRenderer> rendererJawWithDrawingItem = itemRenderers.Where(ir => ir.DrawingItem != null);

                // Alignment lines are drawn only while at least one renderer with a drawing item
                // reports that it needs them; otherwise the overlay stays empty.
                if (!rendererJawWithDrawingItem.Any(ir => primitiveAlignmentService.IsAlignmentLinesDrawingNeeded(ir.DrawingItem)))
                    return;

                //Only single selected or only multiple selected can be aligned at given time.
                IEnumerable<AlignmentLine> alignmentLines = (rendererJawWithDrawingItem.Count() == 1) ?
                    primitiveAlignmentService.GetActualAlignmentLinesForPrimitiveForDrawing(rendererJawWithDrawingItem.FirstOrDefault().DrawingItem) :
                    primitiveAlignmentService.GetActualAlignmentLinesForPrimitiveGroupForDrawing(rendererJawWithDrawingItem.Select(ir => ir.DrawingItem).ToArray());

                if (alignmentLines != null)
                {
                    double zoomLevel = PageControl.ParentDocumentControl.ZoomLevel;
                    // Dash and gap lengths scale with zoom; at zoom 2 each dash and gap is 6 units
                    // long.
                    double drawingMargin = PageControl.ParentDocumentControl.ZoomLevel * 3d;

                    foreach (AlignmentLine alignmentLine in alignmentLines)
                    {
                        // Thickness is divided by zoom, so at zoom 2 the line is 0.25 units thick;
                        // object alignment lines are blue and other alignment types green.
                        LineStyle style = new LineStyle
                        {
                            Color = (alignmentLine.AlignmentType == AlignmentType.ObjectAlignment) ? Colors.MediumBlue : Colors.Green,
                            Thickness = 0.5 / zoomLevel,
                            DashPattern = new double[] { drawingMargin, drawingMargin },
                        };

                        // Alignment line ends are in page coordinates and must be mapped to canvas
                        // coordinates before drawing.
                        drawingContext.DrawLine(graphicResourcesService.GetPen(style), PageControl.PointOnPageToCanvas(alignmentLine.StartPoint),
                                                PageControl.PointOnPageToCanvas(alignmentLine.EndPoint));
                    }
                }
            }
            catch (Exception)
            {
                //Ignore exception
            }
        }
    }
}
