/*
 * Handles mouse interaction for a plot in the graphical view. A hit is any point inside the plot's
 * bounding rect. GetState_HitPrimitive asks each child's edit handler, taken from GvEditPrimitives
 * by the child's ViewablePrimitiveId, in a fixed priority order. The first child that answers
 * wins, so overlapping boxes (such as a Y axis reaching 80 into the grid) resolve to the earlier
 * child. Activating a plot moves the chart's active plot and switches the highlight. Editing opens
 * the plot settings command, and dragging goes to MoveZoomDrag.
 */
using System.Linq;
using SDFInterfaces;
using BasicTypes;
using static SimView.Utils;
using static SimView.GraphicallyEdit;

namespace SimView
{
    public class TGraphicallyEditPlot : TGraphicallyEditPrimitive
    {
        public override THitTestResult GetState_HitTest(IPrimitive argPrimitive, int x, int y)
        {
            if (PtInRect(argPrimitive.GetProperty_BoundingRect(), TPointHelper.Create(x, y)))
            {
                return THitTestResult.eHitTest_Hit;
            }

            return THitTestResult.eHitTest_Fail;
        }
        
        public override IPrimitive GetState_HitPrimitive(IPrimitive argPrimitive, int x, int y, TViewablePrimitiveSetReference.Data argPrimSet, ISDFGraphicalView argGraphicalView)
        {
            if (!Supports(argPrimitive, out IPlot Plot))
            {
                return null;
            }

            if ((Plot == null) || (!Plot.GetProperty_Visible()))
            {
                return null;
            }

            IPrimitive TempPrimitive;

            // Priority order: title, selection button, X axis, legend, each Y axis followed by its
            // waves, the X axis again, the plot itself, then the grid area, and finally the base
            // handler.
            if ((TempPrimitive = GvEditPrimitives[(int)Plot.GetProperty_PlotTitle().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(Plot.GetProperty_PlotTitle(), x, y, argPrimSet, argGraphicalView)) != null)
            {
                return TempPrimitive;
            }

            if ((TempPrimitive = GvEditPrimitives[(int)Plot.GetProperty_SelectionButton().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(Plot.GetProperty_SelectionButton(), x, y, argPrimSet, argGraphicalView)) != null)
            {
                return TempPrimitive;
            }

            if ((TempPrimitive = GvEditPrimitives[(int)Plot.GetProperty_XAxis().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(Plot.GetProperty_XAxis(), x, y, argPrimSet, argGraphicalView)) != null)
            {
                return TempPrimitive;
            }

            if ((TempPrimitive = GvEditPrimitives[(int)Plot.GetProperty_WaveLegend().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(Plot.GetProperty_WaveLegend(), x, y, argPrimSet, argGraphicalView)) != null)
            {
                return TempPrimitive;
            }

            for (int I = 0; I < Plot.GetProperty_AxisCount(); ++I)
            {
                IPlotAxis Axis = Plot.GetProperty_AxisInterface(I);

                if ((TempPrimitive = GvEditPrimitives[(int)Axis.GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(Axis, x, y, argPrimSet, argGraphicalView)) != null)
                {
                    return TempPrimitive;
                }

                for (int J = 0; J < Axis.GetProperty_WaveCount(); ++J)
                {
                    if ((TempPrimitive = GvEditPrimitives[(int)Axis.GetProperty_WaveInterface(J).GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(Axis.GetProperty_WaveInterface(J), x, y, argPrimSet, argGraphicalView)) != null)
                    {
                        return TempPrimitive;
                    }
                }
            }

            if ((TempPrimitive = GvEditPrimitives[(int)Plot.GetProperty_XAxis().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(Plot.GetProperty_XAxis(), x, y, argPrimSet, argGraphicalView)) != null)
            {
                return TempPrimitive;
            }

            // The plot itself is considered only when its primitive id is in the set of primitives
            // that may be hit.
            if (argPrimSet.GetValues().Contains(Plot.GetProperty_ViewablePrimitiveId()))
            {
                // GetState_HitTest above returns only eHitTest_Hit or eHitTest_Fail, so this comparison
                // with eHitTest_TryBetterHit is never true.
                if (this.GetState_HitTest(argPrimitive, x, y) == THitTestResult.eHitTest_TryBetterHit)
                {
                    TempPrimitive = Plot;
                }
            }

            // Every earlier non-null result has already returned, so TempPrimitive is non-null
            // here only when the plot itself was chosen just above.
            if (TempPrimitive != null)
            {
                return TempPrimitive;
            }

           if ((TempPrimitive = GvEditPrimitives[(int)Plot.GetProperty_GridArea().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(Plot.GetProperty_GridArea(), x, y, argPrimSet, argGraphicalView)) != null)
            {
                return TempPrimitive;
            }

            return base.GetState_HitPrimitive(argPrimitive, x, y, argPrimSet, argGraphicalView);
        }

        /// <summary>
        /// Does nothing if the plot is already active. Otherwise it makes the plot active before
        /// updating highlights: the previous active plot gets true, the new plot gets false.
        /// </summary>
        public override void SetAndShowHigh(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            if (!Supports(argPrimitive, out IPlot Plot))
            {
                return;
            }

            if ((Plot == null) || (Plot.GetProperty_ParentChart() == null))
            {
                return;
            }

            IChart Chart = Plot.GetProperty_ParentChart();

            if (Chart.GetProperty_ActivePlot() == Plot)
            {
                return;
            }

            IPlot OldActivePlot = Chart.GetProperty_ActivePlot();

            Chart.SetProperty_ActivePlot(Plot);

            if (OldActivePlot != null)
            {
                argGraphicalView.GraphicallyHighlight(OldActivePlot, true);
            }

            argGraphicalView.GraphicallyHighlight(Plot, false);
        }

        public override void EditProperties(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            // Ignores which primitive was clicked and runs the chart's plot settings command with
            // an empty text buffer.
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().PlotSettings(new System.Text.StringBuilder(""));
        }

        public override void DragPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            if (Supports(argPrimitive, out IPlot Plot))
            {
                MoveZoomDrag.DoDragPlot(Plot, x, y, argGraphicalView);
            }
        }
    }
}
