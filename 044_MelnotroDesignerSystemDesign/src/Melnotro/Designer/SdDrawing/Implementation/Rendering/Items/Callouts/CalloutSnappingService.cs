/*
 * Turns a callout anchor into a location on the page, returned as a one-element array. The service
 * is exported through MEF, which supplies the math and drawing-snapping services through field
 * imports. A PointOnPage anchor gives its stored point. A ContentPoint anchor gives its content
 * point. A Snap anchor finds the target item's renderer, looks up the snap by id and takes one
 * point that stands for that snap's shape. The anchor's offset is then added to the point.
 */
using System;
using System.Linq;
using System.Windows;
using System.ComponentModel.Composition;
using Melnotro.Designer.SystemDesign.Implementation.Serialization;
using Melnotro.Designer.SystemDesign.Interfaces.Math;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation;
using Melnotro.Designer.SystemDesign.Interfaces.Rendering.Snaps;
using Melnotro.Designer.SystemDesign.Interfaces.Data.Document.Page.Items.Callout;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Callouts;
using Melnotro.Designer.SdDrawing.Interfaces.Rendering.Snaps;

namespace Melnotro.Designer.SdDrawing.Implementation.Rendering.Items.Callouts;
using Math = System.Math;

[Export(typeof(ICalloutSnappingService))]
internal class CalloutSnappingService : ICalloutSnappingService
{
    [Import]
    private IMathService mathService;

    [Import]
    private IDrawingSnappingService drawingSnappingService;

    #region Implementation of ICalloutSnappingService

    /// <see cref="ICalloutSnappingService.GetAnchorLocationOnPage"/>
    public Vector[] GetAnchorLocationOnPage(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor)
    {
        return GetAnchorLocationOnPage(pageRenderer, anchor, out _);
    }

    /// <see cref="ICalloutSnappingService.TryBindAnchorToSnap"/>
    public DrawingSnapBindingResult TryBindAnchorToSnap(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor)
    {
        if (anchor.AnchorType != CalloutAnchorType.Snap)
            throw new Exception();

        // FirstOrDefault lets a missing target item return null here, whereas
        // GetSnapTargetRenderer uses First and throws when no item matches.
        var targetItem = pageRenderer.Page.Items.FirstOrDefault(x => x.Id == anchor.SnapTargetItemId);
        if (targetItem == null)
            return null;
        var targetRenderer = pageRenderer.GetItemRenderer(targetItem);

        var snap = targetRenderer.GetSnapById(anchor.SnapId);
        if (snap == null)
            return null;

        return new DrawingSnapBindingResult
               {
                   Snap = snap, TargetRenderer = targetRenderer
               };
    }

    /// <see cref="ICalloutSnappingService.GetAnchorLocationOnPage(IDrawingPageRenderer,CalloutAnchor,out DrawingSnapPrimitive)"/>
    public Vector[] GetAnchorLocationOnPage(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor, out DrawingSnapPrimitive snap)
    {
        // Assigned up front so that the PointOnPage and ContentPoint paths hand back a null snap.
        snap = null;

        var result = new Point();
        var offset = anchor.SnapPointOffset;
        if (anchor.AnchorType == CalloutAnchorType.PointOnPage)
        {
            result = anchor.PointOnPage;
        }
        else
        {
            // Resolved for every non-page anchor, so a ContentPoint anchor whose target item is
            // missing also throws from First.
            var snapTargetRenderer = GetSnapTargetRenderer(pageRenderer, anchor);
            if (anchor.AnchorType == CalloutAnchorType.ContentPoint)
            {
                result = anchor.ContentPoint;
            }
            else if (anchor.AnchorType == CalloutAnchorType.Snap)
            {
                snap = snapTargetRenderer.GetSnapById(anchor.SnapId);

                // Each offset component goes through the renderer's ItemContentDistanceToPage, and
                // the component's own sign is then multiplied back on. A zero component gives zero
                // whatever the conversion returns.
                offset = new Vector(
                                   Math.Sign(offset.X) * snapTargetRenderer.ItemContentDistanceToPage(offset.X),
                                   Math.Sign(offset.Y) * snapTargetRenderer.ItemContentDistanceToPage(offset.Y));

                // If the snap is null or matches none of these shapes, result stays at the default
                // (0,0), so the returned location is just the offset. A rectangle counts only when
                // its designation is ComponentBounds.
                if (snap?.SnapType == DrawingSnapType.Point)
                {
                    result = snap.Points[0];
                }
                else if (snap?.SnapType == DrawingSnapType.Rectangle && snap.SnapDesignation == DrawingSnapDesignation.ComponentBounds)
                {
                    result = mathService.GetRectangleCenter(new Rect(snap.Points[0], snap.Points[1]));
                }
                else if (snap?.SnapType == DrawingSnapType.Line)
                {
                    result = mathService.GetLineMiddlePoint(snap.Points[0], snap.Points[1]);
                }
                else if (snap?.SnapType == DrawingSnapType.Arc)
                {
                    result = snap.Arc.Center;
                }
            }
            else
            {
                throw new Exception();
            }
        }

        // Point plus Vector yields a Point, which is cast back to a Vector and wrapped in a
        // single-element array.
        return [(Vector)(result + offset)];
    }

    /// <see cref="ICalloutSnappingService.GetSnapTargetRenderer"/>
    public IDrawingItemRenderer GetSnapTargetRenderer(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor)
    {
        var item = pageRenderer.Page.Items.First(x => x.Id == anchor.SnapTargetItemId);
        return pageRenderer.GetItemRenderer(item);
    }

    public string GetSnapTargetComponentDesigator(IDrawingPageRenderer pageRenderer, CalloutAnchor anchor)
    {
        if (anchor.AnchorType == CalloutAnchorType.Snap)
        {
            // Only the snap id is passed on. The page renderer and target item are not consulted,
            // and anchors of any other type get null.
            return drawingSnappingService.GetGroupInstanceIdBySnapId(anchor.SnapId);
        }

        return null;
    }

    #endregion
}
