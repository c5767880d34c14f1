/*
 * Alignment-line and snapping-zone queries for a single primitive, an array of primitives, or a
 * point on a page. The drawing queries return sequences of AlignmentLine. The snapping-zone checks
 * return a bool and hand back a Vector offset, and GetSnappingDistance supplies a distance of the
 * kind those checks take.
 */
namespace Melnotro.Designer.SystemDesign.Interfaces.Editing
{
    using System.Collections.Generic;
    using System.Windows;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
    using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;

    public interface IPrimitiveAlignmentService
    {
        bool IsAlignmentLinesDrawingNeeded(DrawingDocumentItem primitive);
        IEnumerable<AlignmentLine> GetActualAlignmentLinesForPrimitiveForDrawing(DrawingDocumentItem primitive);
        IEnumerable<AlignmentLine> GetActualAlignmentLinesForPrimitiveGroupForDrawing(DrawingDocumentItem[] primitives);
        IEnumerable<AlignmentLine> GetActualAlignmentLinesForPointOnPageForDrawing(Point point, DrawingDocumentPage page);
        /// <summary>
        /// delta is ref, so the caller supplies a starting vector that the call may change.
        /// </summary>
        bool IsPrimitiveInSnappingZone(DrawingDocumentItem primitive, double snappingDistance, ref Vector delta);
        bool IsPrimitiveGroupInSnappingZone(DrawingDocumentItem[] primitives, double snappingDistance, ref Vector delta);
        /// <summary>
        /// Here delta is out, so every implementation must assign it; checkPrimitiveFunction is a
        /// per-item predicate over the page's items.
        /// </summary>
        bool IsPointInSnappingZone(Point point, double snappingDistance, DrawingDocumentPage page, 
            System.Func<DrawingDocumentItem,bool> checkPrimitiveFunction, out Vector delta);
        double GetSnappingDistance();
    }
}
