/*
 * Paints horizontal grid lines across a standard plot. It reads the scale of the plot's selected Y
 * axis and picks a pen style. For the major-Y line type with the plot's Y grid on, it reuses the Y
 * tick routine with the tick length set to the full grid width, so each major tick becomes a grid
 * line. The routine is called with minor ticks and labels turned off.
 */
using SDFInterfaces; 
using BasicTypes;

namespace SimView
{
    public class TDrawStandardGridLines : TDrawGridPrimitive
    {
        public override void Export_ToScreen_Paint(IPrimitive argGridLines, IPainter painter)
        {
            IGridLines igridLines;
            if (!Utils.Supports<IGridLines>(argGridLines, out igridLines))
                return;
            IPlot parentPlot = igridLines.GetProperty_ParentPlot();
            IChart parentChart = parentPlot.GetProperty_ParentChart();
            IPlotAxis selectedAxisInterface = parentPlot.GetProperty_SelectedAxisInterface();
            double minScale = 0.0;
            double maxScale = 0.0;
            if (selectedAxisInterface != null)
                selectedAxisInterface.GetScaleDetails(ref minScale, ref maxScale);
            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_GridColor());
            // The thirds and quarters line types get pen style 2, and every other type uses the
            // plot's own grid style; only the major-Y type draws anything here.
            if (igridLines.GetProperty_GridLineType() == TGridLineType.eGridLine_Thirds || igridLines.GetProperty_GridLineType() == TGridLineType.eGridLine_Quarters)
                painter.SetPenStyle(2);
            else
                painter.SetPenStyle(parentPlot.GetProperty_GridStyle());
            if (igridLines.GetProperty_GridLineType() == TGridLineType.eGridLine_MajorY && parentPlot.GetProperty_YGrid())
                DrawYGridData(selectedAxisInterface, parentPlot.GetProperty_GridLeft(), parentPlot.GetProperty_GridWidth(), 0, true, false, false, painter, false, 0, minScale, maxScale, 0.0, false, "");
            painter.SetPenStyle(0);
            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
        }
    }
}
