/*
 * Adjusts a requested zoom rectangle to the workspace navigation zoom precision, where 100 means
 * no adjustment. Below 100, a tolerance proportional to the document's size is computed. If the
 * current view already encloses the target and is no larger than that tolerance, the current view
 * is kept. Otherwise the target is padded by a tenth of the tolerance on each side and clipped to
 * the document. Sheets are measured by their visible children, other documents by their own
 * bounding rectangle.
 */
using Basic;
using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.DataModel.EngineObjects.BaseObjects;
using Melnotro.Sch.DataModel.EngineObjects.Utils.BoundingRectangle;
using Rt_Schematic;
using RT_Workspace;
using SCHInterfaces;

namespace Melnotro.Sch.DataModel.EngineObjects.Utils;

public static class HighlightUtils
{
    public static void CorrectWithNavigationZoomPrecision(ISchDocument schDocument, ref TCoordRect zoomRect)
    {
        // With no workspace or no focused project, the rectangle is left unchanged.
        var workspace = IoCProvider.ResolveOptional<IWorkspace>();
        var schProject = workspace?.DM_FocusedProject();
        if (schProject == null)
        {
            return;
        }
        using var wrappedProject = new ComWrapperExt<IProject>(schProject, workspace);
        var zoomPrecision = workspace.DM_NavigationZoomPrecision();
        CorrectWithZoomPrecision(schDocument, ref zoomRect, zoomPrecision, 100);
    }

    private static void CorrectWithZoomPrecision(ISchDocument schDocument, ref TCoordRect zoomRect, int zoomPrecision,
        int maxZoomPrecision)
    {
        if (zoomPrecision == maxZoomPrecision)
        {
            return;
        }
        
        // Example: precision 80 gives ratio 0.2. For a 10000 by 8000 document that yields
        // tolerances 2000 and 1600, and padding of 200 and 160 per side.
        var ratio = (maxZoomPrecision - zoomPrecision) / (double)maxZoomPrecision;
        var docRect = GetWorkingDocumentRect(schDocument);
        var precisionTolerance = (int)(ratio * (docRect.Right - docRect.Left)).RoundStd();
        // Height is Top minus Bottom, so Top is the larger y; this is why Top is increased below
        // to grow the rectangle.
        var precisionToleranceY = (int)(ratio * (docRect.Top - docRect.Bottom)).RoundStd();
        
        var schView = schDocument.GetGraphicalView();
        var origZoomRect = schView.GetState_VirtualRect();
        // The view is released right after its rectangle is read.
        ComObjectReleaser.ReleaseComObject(schView);
        // Keeps the current view when the target is already visible and the view is within
        // tolerance, so the view does not change zoom.
        if (GeometryUtils.RectEnclosedInRect(zoomRect, origZoomRect.MyRectToCoordRect()) && origZoomRect.Width <= precisionTolerance && origZoomRect.Height <= precisionToleranceY)
        {
            zoomRect = origZoomRect.MyRectToCoordRect();
        }
        else
        {
            var requestedZoomWidth = precisionTolerance / 10;
            var requestedZoomHeight = precisionToleranceY / 10;
            zoomRect.Top += requestedZoomHeight;
            zoomRect.Bottom -= requestedZoomHeight;
            zoomRect.Left -= requestedZoomWidth;
            zoomRect.Right += requestedZoomWidth;
            GeometryUtils.ClipZoomRectangleKeepInBoundary(ref zoomRect, docRect, precisionTolerance, precisionToleranceY);
        }
    }

    private static TCoordRect GetWorkingDocumentRect(ISchDocument schDocument)
    {
        // A sheet's working area comes from its visible children rather than its own bounds.
        if (schDocument.GetState_ObjectId() == TObjectId.eSheet)
        {
            var boundingRectHelper = new BrAllVisibleChildren(schDocument);
            return boundingRectHelper.Calculate();
        }

        return schDocument.GetState_OwnBoundingRectangle();
    }
}
