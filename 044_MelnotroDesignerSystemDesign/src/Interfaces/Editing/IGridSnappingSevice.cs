using System.Windows;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;

namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    /// <summary>
    /// Aligns points to the page grid when snapping is turned on in the document options.
    /// </summary>
    public interface IGridSnappingSevice
    {
        /// <summary>
        /// Returns the point on the nearest grid line. Returned point will be equal to the passed point if grid snapping is off.
        /// </summary>
        Point GetPointOnGrid(Point point, double gridSize, PageProperties sheetProperties);
        /// <summary>
        /// GetPointOnGrid returns its input unchanged when this is false.
        /// </summary>
        bool SnappingToGridEnabled(DrawingDocumentOptions options);
    }
}
