/*
 * Resolves callout anchors against a page renderer: computes the anchor's page locations as
 * vectors, optionally also returning the snap, finds the snapped target's renderer and component
 * designator, and tries to bind an anchor to a snap.
 */
using System.Windows;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;

namespace Melnotro.Designer.SdDrawing.Interfaces.Rendering.Callouts
{
    public interface ICalloutSnappingService
    {
        Vector[] GetAnchorLocationOnPage(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor);

        Vector[] GetAnchorLocationOnPage(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor, out DrawingSnapPrimitive snap);

        IDrawingItemRenderer GetSnapTargetRenderer(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor);

        string GetSnapTargetComponentDesigator(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor);

        DrawingSnapBindingResult TryBindAnchorToSnap(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor);
    }
}
