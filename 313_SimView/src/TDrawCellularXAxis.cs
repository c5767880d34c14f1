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
            IPlot parentPlot = ixAxis.ParentPlot;
            IChart parentChart = parentPlot.ParentChart;
            painter.SetPenColor(parentChart.DocumentOptions.GridColor);
            painter.SetFontColor(parentChart.DocumentOptions.ForegroundColor);
            // In cellular view the axis sits at the chart's top margin. Labels go one text height
            // above it, and grid lines run down the whole canvas.
            int y = parentChart.GetCellularTopMargin();
            if (parentPlot.XAxis.XScaleMode == TScaleMode.smLog)
                DrawLogXAxisGrid(parentChart, parentChart.GridLeft, parentChart.GridRight, y, y + 80, painter.CanvasHeight_Mils, y - painter.GetTextHeight("1"), parentPlot, painter);
            else
                DrawLinearXAxisGrid(parentChart, parentChart.GridLeft, parentChart.GridRight, y, y + 80, painter.CanvasHeight_Mils, y - painter.GetTextHeight("1"), parentChart.GridDivWidth, parentPlot, painter);
            painter.SetPenColor(parentChart.DocumentOptions.ForegroundColor);
            painter.SetFontColor(parentChart.DocumentOptions.ForegroundColor);
        }
    }
}
