/*
 * Lets a user select a Y axis of a standard plot: the clicked axis becomes its plot's selected
 * axis, and its plot becomes the chart's active plot, with highlights moved from the previous
 * choice to the new one. Editing properties opens the Y axis settings command. The cellular Y axis
 * editor overrides nothing.
 */
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using System.Text;
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;

namespace SimView
{
    public class TGraphicallyEditStandardYAxis : TGraphicallyEditPrimitive
    {
        public override void SetAndShowHigh(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlotAxis plotAxis;
            if (!Utils.Supports<SDFInterfaces.IPlotAxis>(argPrimitive, out plotAxis)) return;
            if (plotAxis?.GetProperty_ParentPlot() == null) return;
            SDFInterfaces.IPlot plot = plotAxis.GetProperty_ParentPlot();
            if (plot.GetProperty_ParentChart() == null) return;
            SDFInterfaces.IChart chart = plot.GetProperty_ParentChart();

            SDFInterfaces.IPlotAxis selectedAxis;
            selectedAxis = plot.GetProperty_SelectedAxisInterface();
            // The axis is stored as selected before either branch runs.
            plot.SetProperty_SelectedAxisInterface(plotAxis);
            if (chart.GetProperty_ActivePlot() == plot)
            {
                // When the plot is already active only the axis highlight moves, and reselecting
                // the same axis changes nothing on screen.
                if (selectedAxis == plotAxis) return;
                if (selectedAxis != null) argGraphicalView.GraphicallyHighlight(selectedAxis, true);
                argGraphicalView.GraphicallyHighlight(plotAxis, false);
                return;
            }

            SDFInterfaces.IPlot previousActivePlot;

            previousActivePlot = chart.GetProperty_ActivePlot();
            chart.SetProperty_ActivePlot(plot);
            // Otherwise the highlight moves from the previously active plot to this one; axis
            // highlights are not touched in this branch.
            argGraphicalView.GraphicallyHighlight(previousActivePlot, true);
            argGraphicalView.GraphicallyHighlight(plot, false);
        }

        public override void EditProperties(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().YAxisSettings(new StringBuilder(""));
        }
    }

    public class TGraphicallyEditCellularYAxis : TGraphicallyEditPrimitive
    {

    }
}
