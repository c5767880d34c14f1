/*
 * Page-level renderer that finds the closest snap near a window point and hands out each item's
 * renderer. It converts points and rectangles between page and canvas coordinates. It also exposes
 * the page, its WPF control, the parent document renderer, a composition service and a geometry
 * maker. It extends IDisposable.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.GeometryMaker;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering
{
    public interface IDrawingPageRenderer : IDisposable
    {
        /// <summary>
        /// itemFilter judges each item, and snapFilter judges an item together with one of its
        /// snaps.
        /// </summary>
        DrawingSnapPrimitive GetClosestSnap(
            Point windowPoint, 
            double snapDistance, 
            Func<DrawingDocumentItem, bool> itemFilter, 
            Func<DrawingDocumentItem, DrawingSnapPrimitive, bool> snapFilter);

        /// <summary>
        /// Same query, but it also returns the renderer of the item whose snap was found, through
        /// out.
        /// </summary>
        DrawingSnapPrimitive GetClosestSnap(
            Point windowPoint,
            double snapDistance,
            Func<DrawingDocumentItem, bool> itemFilter,
            Func<DrawingDocumentItem, DrawingSnapPrimitive, bool> snapFilter,
            out IDrawingItemRenderer hitItemRenderer);

        IDrawingDocumentRenderer ParentDocumentControl { get; }
        FrameworkElement Control { get; }
        DrawingDocumentPage Page { get; }

        IDrawingItemRenderer GetItemRenderer(DrawingDocumentItem item);

        Melnotro.Infrastructure.Composition.IComponentCompositionService GetCompositionService();
        /// <summary>
        /// Has the shape of a WPF mouse event handler (sender, MouseEventArgs), so it can be
        /// attached to a MouseMove event directly.
        /// </summary>
        void OnMouseMove(object sender, MouseEventArgs e);
        void ShowGridCursor();
        void HideGridCursor();
        /// <summary>
        /// The four converters come in inverse pairs, page to canvas and canvas to page, for both
        /// points and rectangles.
        /// </summary>
        Point PointOnPageToCanvas(Point canvas);
        Point PointOnCanvasToPage(Point page);
        Rect RectOnPageToCanvas(Rect canvas);
        Rect RectOnCanvasToPage(Rect page);
        void Invalidate();
        I2DGeometryMaker GeometryMaker { get; }
        /// <summary>
        /// Draws the page into a WPF DrawingContext; transparentBackground chooses whether a
        /// background is painted.
        /// </summary>
        void ExportToBitmap(DrawingContext context, bool transparentBackground);
    }
}
