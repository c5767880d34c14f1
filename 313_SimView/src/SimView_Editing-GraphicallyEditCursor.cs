/*
 * Handles mouse interaction with measurement cursors: hit testing, selection highlighting,
 * left-click toggling and dragging. Hit testing relies on the visibility flag and bounding
 * rectangle that the cursor drawing code sets on each paint, so a cursor can only be hit where it
 * was last drawn. Selection is exclusive across the chart's cursors at indices 0 and 1, and the
 * chart's ActiveCursorIndex records the selected one, or -1 when none is. The standard and
 * cellular editors add nothing and share all of this.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace SimView
{
    public class TGraphicallyEditMeasurementCursor : TGraphicallyEditPrimitive
    {
        public override BasicTypes.THitTestResult GetState_HitTest(SDFInterfaces.IPrimitive argPrimitive, int x, int y)
        {
            // A point hits when it falls inside the rectangle stored at the last paint, which for
            // a drawn cursor is its tab.
            if (Utils.PtInRect(argPrimitive.GetProperty_BoundingRect(), TPointHelper.Create(x, y))) return BasicTypes.THitTestResult.eHitTest_Hit;
            return BasicTypes.THitTestResult.eHitTest_Fail;
        }
        public override SDFInterfaces.IPrimitive GetState_HitPrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, BasicTypes.TViewablePrimitiveSetReference.Data argPrimSet, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IMeasurementCursor cursor;
            if (!Utils.Supports<SDFInterfaces.IMeasurementCursor>(argPrimitive, out cursor)) return null;
            // Cursors without a wave, or marked hidden by the last paint, are never offered as hit
            // primitives.
            if (cursor?.GetProperty_WaveInterface() == null) return null;
            if (cursor.GetProperty_Visible() == false) return null;
            return base.GetState_HitPrimitive(argPrimitive, x, y, argPrimSet, argGraphicalView);
        }

        /// <summary>
        /// Deselects the cursor and clears the chart's active cursor index; it does nothing for a
        /// cursor that is not selected, which lets SetAndShowHigh call it on either slot.
        /// </summary>
        public override void SetAndShowNotHigh(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IMeasurementCursor cursor;
            if (!Utils.Supports<SDFInterfaces.IMeasurementCursor>(argPrimitive, out cursor)) return;
            if (cursor?.GetProperty_WaveInterface() == null) return;
            if (cursor.GetProperty_Selected() == false) return;
            SDFInterfaces.IChart chart = cursor.GetProperty_WaveInterface()?.GetProperty_ParentChart();
            if (chart == null) return;

            // Invalidates before and after the flag change so the region is repainted for both the
            // old and the new state.
            argGraphicalView.GraphicallyInvalidate(cursor);
            cursor.SetProperty_Selected(false);
            chart.SetProperty_ActiveCursorIndex(-1);
            argGraphicalView.GraphicallyInvalidate(cursor);
        }
        public override void SetAndShowHigh(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IMeasurementCursor cursor;
            if (!Utils.Supports<SDFInterfaces.IMeasurementCursor>(argPrimitive, out cursor)) return;
            if (cursor?.GetProperty_WaveInterface() == null) return;
            // Returns early for an already selected cursor.
            if (cursor.GetProperty_Selected() != false) return;
            SDFInterfaces.IChart chart = cursor.GetProperty_WaveInterface().GetProperty_ParentChart();
            if (chart == null) return;
            int index = -1;

            // Walks cursor indices 0 and 1, deselecting whichever is selected and noting which one
            // is this cursor; index stays -1 when this cursor is in neither slot.
            for (int i = 0; i < 2; i++)
            {
                if (chart.GetProperty_CursorInterface(i).GetProperty_Selected() == true)
                {
                    SetAndShowNotHigh(chart.GetProperty_CursorInterface(i), argGraphicalView);
                }
                if (cursor == chart.GetProperty_CursorInterface(i))
                {
                    index = i;
                }
            }

            argGraphicalView.GraphicallyInvalidate(cursor);
            cursor.SetProperty_Selected(true);
            chart.SetProperty_ActiveCursorIndex(index);
            argGraphicalView.GraphicallyInvalidate(cursor);
        }

        public override void HandleLeftClick(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IMeasurementCursor cursor;
            if (!Utils.Supports<SDFInterfaces.IMeasurementCursor>(argPrimitive, out cursor)) return;
            if (cursor?.GetProperty_WaveInterface() == null) return;
            // A left click toggles selection.
            if (cursor.GetProperty_Selected())
            {
                SetAndShowNotHigh(cursor, argGraphicalView);
                return;
            }
            SetAndShowHigh(cursor, argGraphicalView);
        }

        public override void MovePrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IMeasurementCursor cursor;
            // Dragging is delegated to MoveZoomDrag.DoMoveMeasurementCursor; primitives that are
            // not measurement cursors are ignored.
            if (Utils.Supports<SDFInterfaces.IMeasurementCursor>(argPrimitive, out cursor))
                MoveZoomDrag.DoMoveMeasurementCursor(cursor, x, y, argGraphicalView);
        }
    }

    public class TGraphicallyEditStandardMeasurementCursor : TGraphicallyEditMeasurementCursor
    {

    }

    public class TGraphicallyEditCellularMeasurementCursor : TGraphicallyEditMeasurementCursor
    {

    }
}
