/*
 * Paints a visible chart title in bold, in the chart's foreground colour, centred horizontally in
 * its bounding rect and 60 units from the top, then sets the font back to regular.
 */
using rt_basic;
using SDFInterfaces;

namespace SimView
{
    /// <summary>
    /// Chart Title draw call.
    /// </summary>
    public class TDrawChartTitle : TDrawPrimitive
    {
        public override void Export_ToScreen_Paint(IPrimitive argPrimitive, IPainter painter)
        {
            if (!argPrimitive.Supports<IChartTitle>(out var chartTitleInterface))
                return;
            if (chartTitleInterface.GetProperty_Visible())
            {
                IChart? parentChart = chartTitleInterface.GetProperty_ParentChart();

                painter.SetFontColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());

                // Centring works on the rect's width: a rect 8000 wide and text 2000 wide give x =
                // (8000 - 2000) / 2 = 3000.
                int x = (chartTitleInterface.GetProperty_BoundingRect().Right - chartTitleInterface.GetProperty_BoundingRect().Left - painter.GetTextWidth(chartTitleInterface.GetProperty_TitleText())) / 2;
                int y = 60;
                painter.SetFontStyle(new TFontStyles(TFontStyle.fsBold));
                painter.DoTextOut(x, y, chartTitleInterface.GetProperty_TitleText());
                painter.SetFontStyle(new TFontStyles());
            }
        }
    }
}
