using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Document;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Geometry;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Page;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.UI;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Editing.Arc
{
    /// <summary>
    /// An editor of an arc: the geometric snap closest to the cursor and its highlighting on the
    /// page last hit.
    /// </summary>
    internal abstract class ArcDrawingItemEditorBase : DrawingItemEditor<ArcDocumentItem>
    {
        private DrawingDocumentPage snapPage;

        /// <summary>
        /// Null when snapping is off; otherwise the closest vertex, line centre or circle centre
        /// snap the options allow, leaving out the arc itself.
        /// </summary>
        protected DrawingSnapPrimitive GetSnapPoint(DrawingHitTestResult hitTestResult)
        {
            this.snapPage = hitTestResult.Page;
            if (!this.Model.Document.DocumentOptions.SnapEnabled)
            {
                return null;
            }

            DrawingDocumentOptions documentOptions = this.Model.Document.DocumentOptions;
            return hitTestResult.PageRenderer.GetClosestSnap(hitTestResult.PointOnPage, documentOptions.SnappingDistance, item => item != this.Model, (i, s) => s.SnapType == DrawingSnapType.Point && ((documentOptions.SnapToVertices && s.SnapDesignation == DrawingSnapDesignation.None) || (documentOptions.SnapToLineCenters && s.SnapDesignation == DrawingSnapDesignation.LineCenter) || (documentOptions.SnapToCircleCenters && s.SnapDesignation == DrawingSnapDesignation.CircleCenter)), out _);
        }

        protected void HighlightSnaps(DrawingSnapPrimitive snap)
        {
            this.SnapHighlightingService.HighlightSnaps(this.EditingData.UI.Editing, this.snapPage, snap != null ? new[] { snap } : null);
        }
    }
}
