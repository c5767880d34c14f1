/*
 * Draws a black crosshair marking a point on the page, with each arm reaching GridSize units on
 * both sides of Location, converted to canvas coordinates through the page control. Location,
 * GridSize and Visible are plain properties that raise no change notification, so a caller must
 * invalidate the element after changing them to get a new drawing. When Visible is false, the
 * render hides the element instead of drawing.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Grid
{
    internal class GridCursor : FrameworkElement
    {
        private const double BaseThickness = 1.1;

        [Import]
        private IGraphicResourcesService graphicResourcesService;

        private DocumentPageControl pageControl;

        public GridCursor(DocumentPageControl pageControl)
        {
            this.pageControl = pageControl;
        }

        public Point Location
        {
            get;
            set;
        }

        public double GridSize
        {
            get;
            set;
        }

        public bool Visible
        {
            get;
            set;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            try
            {
                if (!Visible)
                {
                    Visibility = Visibility.Hidden;
                    return;
                }
                Visibility = Visibility.Visible;

                var cursorSize = GridSize;
                // Line thickness shrinks with zoom the same way as the page grid: 1.1 / (1 +
                // ZoomLevel).
                var pen = graphicResourcesService.GetPen(
                Colors.Black,
                BaseThickness / (1 + pageControl.ParentDocumentControl.ZoomLevel));
                drawingContext.DrawLine(
                pen,
                pageControl.PointOnPageToCanvas(new Point(Location.X, Location.Y - cursorSize)),
                pageControl.PointOnPageToCanvas(new Point(Location.X, Location.Y + cursorSize)));
                drawingContext.DrawLine(
                pen,
                pageControl.PointOnPageToCanvas(new Point(Location.X - cursorSize, Location.Y)),
                pageControl.PointOnPageToCanvas(new Point(Location.X + cursorSize, Location.Y)));
            }
            catch (Exception)
            {

            }
        }
    }
}
