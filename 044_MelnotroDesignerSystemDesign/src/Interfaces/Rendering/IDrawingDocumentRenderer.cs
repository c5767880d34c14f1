/*
 * Document-level renderer, offering hit testing from a window point plus the zoom, scroll offset,
 * render transform, owning UI and document. ZoomLevel is its only settable member.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.Interfaces.Rendering
{
    public interface IDrawingDocumentRenderer
    {
        /// <summary>
        /// options defaults to None and filterFunc to null, so HitTest(point) alone is a valid
        /// call.
        /// </summary>
        DrawingHitTestResult HitTest(Point windowPoint, DrawingHitTestOptions options = DrawingHitTestOptions.None, Func<DrawingDocumentItem, bool> filterFunc = null);

        double ZoomLevel { get; set; }
        Point ScrollOffset { get; }
        IDrawingDocumentUI OwnerUI { get; }
        DrawingDocument Document { get; }
        Transform RenderTransform { get; }
    }
}
