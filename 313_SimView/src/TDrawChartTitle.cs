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
            if (chartTitleInterface.Property_Visible)
            {
                IChart? parentChart = chartTitleInterface.Property_ParentChart;

                painter.SetFontColor(parentChart.Property_DocumentOptions.Property_ForegroundColor);

                // The title is centred horizontally within the title rectangle. y is fixed at 60,
                // which matches the title height computed in TDrawChart.DrawChartTitle.
                int x = (chartTitleInterface.Property_BoundingRect.Right - chartTitleInterface.Property_BoundingRect.Left - painter.GetTextWidth(chartTitleInterface.Property_TitleText)) / 2;
                int y = 60;
                // The bold style must match the one used when measuring the title height. It is
                // reset to the default afterwards.
                painter.SetFontStyle(new TFontStyles(TFontStyle.fsBold));
                painter.DoTextOut(x, y, chartTitleInterface.Property_TitleText);
                painter.SetFontStyle(new TFontStyles());
            }
        }
    }
}
