/*
 * Handles selecting and editing a standard X axis. Selecting the axis makes its plot the chart's
 * active plot and then updates the highlights on the old and new plots. Editing runs the charts'
 * X-axis settings command with an empty string builder.
 */
using SDFInterfaces;
using System.Text;

namespace SimView
{
    public class TGraphicallyEditStandardXAxis : TGraphicallyEditPrimitive
    {
        public override void SetAndShowHigh(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            IXAxis ixAxis;
            if (!Utils.Supports<IXAxis>(argPrimitive, out ixAxis))
                return;
            if (ixAxis?.GetProperty_ParentPlot() == null)
                return;
            IPlot parentPlot = ixAxis.GetProperty_ParentPlot();
            IChart parentChart = parentPlot.GetProperty_ParentChart();
            // Nothing changes when there is no chart or the plot is already active, so the
            // highlights are left alone.
            if (parentChart == null || parentChart.GetProperty_ActivePlot() == parentPlot)
                return;
            // The old active plot is saved before the switch so that its highlight can be redrawn
            // afterwards.
            IPlot previousPlot = parentChart.GetProperty_ActivePlot();
            parentChart.SetProperty_ActivePlot(parentPlot);
            argGraphicalView.GraphicallyHighlight((IPrimitive)previousPlot, true);
            argGraphicalView.GraphicallyHighlight((IPrimitive)parentPlot, false);
        }

        public override void EditProperties(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().XAxisSettings(new StringBuilder(""));
        }
    }
}
