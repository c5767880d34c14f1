/*
 * Draws the selection frame as a dashed blue rectangle over the page. FrameRectangle holds the
 * frame in page coordinates and requests a redraw only when the value changes. OnRender maps the
 * frame to canvas coordinates through the page control and draws it with a DrawingContextWrapper
 * built from the composition service.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Infrastructure.Composition;
using Melnotro.Designer.SdDrawing.Implementation.Graphics.Wrappers.DrawingContext;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.Interfaces.Editing;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items
{
    /// <summary>
    /// Selection frame tool control
    /// </summary>
    class SelectionFrameToolControl : FrameworkElement
    {
        /// <summary>
        /// Composition service
        /// </summary>
        [Import]
        private IComponentCompositionService componentCompositionService;

        /// <summary>
        /// Frame rectangle
        /// </summary>
        private Rect frameRectangle;

        /// <summary>
        /// Constructor
        /// </summary>
        public SelectionFrameToolControl(DocumentPageControl pageControl)
        {
            PageControl = pageControl;
        }

        /// <summary>
        /// The document page control
        /// </summary>
        public DocumentPageControl PageControl { get; private set; }

        /// <summary>
        /// <see cref="FrameRectangle"/>
        /// </summary>
        public Rect FrameRectangle
        {
            get { return frameRectangle; }
            set
            {
                // Assigning an equal rectangle returns early, so repeated assignments of the same
                // value queue no extra render.
                if (frameRectangle == value)
                    return;
                frameRectangle = value;
                InvalidateVisual();
            }
        }

        /// <summary>
        /// Renders the control
        /// </summary>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Any exception while rendering is swallowed, so a failure leaves the frame undrawn
            // instead of propagating out of OnRender.
            try
            {
                DrawingContextWrapper wrapper = DrawingContextWrapper.Create(new RenderingContext
                {
                    WpfDrawingContext = drawingContext
                }, componentCompositionService);

                double zoomLevel = PageControl.ParentDocumentControl.ZoomLevel;
                const int dashLengthInPixels = 3;

                // Thickness is divided by the zoom level, so zoom 2 gives 0.5 and zoom 0.5 gives
                // 2.
                LineStyle style = new LineStyle
                {
                    Color = Colors.Blue,
                    Thickness = 1 / zoomLevel,
                    DashPattern = new double[] { dashLengthInPixels, dashLengthInPixels },
                };

                wrapper.DrawRectangle(PageControl.RectOnPageToCanvas(FrameRectangle), style, null);
            }
            catch (Exception)
            {
                //Ignore exception
            }
        }
    }
}
