/*
 * Handles mouse interaction for a plot's selection button. A hit is any point inside the button's
 * rect. Activating or dragging the button acts on its parent plot instead: activation goes through
 * the parent's own edit handler from GvEditPrimitives, and dragging through MoveZoomDrag. Both do
 * nothing when the parent plot is missing or hidden.
 */
using SDFInterfaces;
using BasicTypes;
using static SimView.Utils;
using static SimView.GraphicallyEdit;

namespace SimView
{
    public class TGraphicallyEditSelectionButton : TGraphicallyEditPrimitive
    {
        public override THitTestResult GetState_HitTest(IPrimitive argPrimitive, int x, int y)
        {
            if (PtInRect(argPrimitive.GetProperty_BoundingRect(), TPointHelper.Create(x, y)))
            {
                return THitTestResult.eHitTest_Hit;
            }

            return THitTestResult.eHitTest_Fail;
        }

        public override void SetAndShowHigh(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Supports(argPrimitive, out ISelectionButton SelectionButton))
            {
                return;
            }

            if ((SelectionButton == null) || (SelectionButton.GetProperty_ParentPlot() == null) || !SelectionButton.GetProperty_ParentPlot().GetProperty_Visible())
            {
                return;
            }

            IPlot ParentPlot = SelectionButton.GetProperty_ParentPlot();
            // Routes to the parent plot's handler, so clicking the button activates that plot and
            // moves the highlight to it.
            GvEditPrimitives[(int)ParentPlot.GetProperty_ViewablePrimitiveId()].SetAndShowHigh(ParentPlot, argGraphicalView);
        }

        public override void DragPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            if (!Supports(argPrimitive, out ISelectionButton SelectionButton))
            {
                return;
            }

            if ((SelectionButton == null) || (SelectionButton.GetProperty_ParentPlot() == null) || !SelectionButton.GetProperty_ParentPlot().GetProperty_Visible())
            {
                return;
            }

            IPlot ParentPlot = SelectionButton.GetProperty_ParentPlot();
            MoveZoomDrag.DoDragPlot(ParentPlot, x, y, argGraphicalView);
        }
    }
}
