/*
 * Paints the X axis for the cellular chart view. It finds the axis's plot and chart, sets the pen
 * to the grid colour and the font to the foreground colour, and then passes the chart-wide grid
 * bounds to the shared log or linear X grid routine. Afterwards both pen and font are left in the
 * foreground colour.
 */
using SDFInterfaces;
using BasicTypes;

namespace SimView
{
    public class TDrawCellularXAxis : TDrawGridPrimitive
    {
        public override void Export_ToScreen_Paint(IPrimitive argXAxis, IPainter painter)
        {
            IXAxis ixAxis;
            if (!Utils.Supports<IXAxis>(argXAxis, out ixAxis))
                return;
            IPlot parentPlot = ixAxis.GetProperty_ParentPlot();
            IChart parentChart = parentPlot.GetProperty_ParentChart();
            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_GridColor());
            painter.SetFontColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            int y = parentChart.GetCellularTopMargin();
            // Ticks start at the chart's cellular top margin and minor ticks end 80 units past it.
            // Major lines run to the canvas height, and labels sit at the margin minus one text
            // height. The linear route uses the chart's division width as given.
            if (parentPlot.GetProperty_XAxis().GetProperty_XScaleMode() == TScaleMode.eLog)
                DrawLogXAxisGrid(parentChart, parentChart.GetProperty_GridLeft(), parentChart.GetProperty_GridRight(), y, y + 80, painter.GetProperty_CanvasHeight_Mils(), y - painter.GetTextHeight("1"), parentPlot, painter);
            else
                DrawLinearXAxisGrid(parentChart, parentChart.GetProperty_GridLeft(), parentChart.GetProperty_GridRight(), y, y + 80, painter.GetProperty_CanvasHeight_Mils(), y - painter.GetTextHeight("1"), parentChart.GetProperty_GridDivWidth(), parentPlot, painter);
            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            painter.SetFontColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
        }
    }
}
