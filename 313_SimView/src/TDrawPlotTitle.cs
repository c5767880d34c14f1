
/*
 * Paints a plot's title in the foreground colour, trimmed to the grid width and centred over the
 * grid, offset 60 units from the top of the title's bounding rectangle.
 */
namespace SimView
{
    public class TDrawPlotTitle : TDrawPrimitive
    {
        public override void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.IPainter painter)
        {
            SDFInterfaces.IPlotTitle plotTitle;
            if (!Utils.Supports<SDFInterfaces.IPlotTitle>(argPrimitive, out plotTitle)) return;
            if (!plotTitle.GetProperty_Visible()) return;

            SDFInterfaces.IPlot plot = plotTitle.GetProperty_ParentPlot();
            SDFInterfaces.IChart chart = plot.GetProperty_ParentChart();
            string titleText = plotTitle.GetProperty_TitleText();
            painter.TrimToWidth(ref titleText, plot.GetProperty_GridWidth());

            int top = plotTitle.GetProperty_BoundingRect().Top + 60;
            // For a grid 8000 wide starting at 500 and a title 2000 wide, left is (8000 - 2000) /
            // 2 + 500 = 3500.
            int left = (plot.GetProperty_GridWidth() - painter.GetTextWidth(titleText)) / 2 + plot.GetProperty_GridLeft();
            painter.SetFontColor(chart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            painter.DoTextOut(left, top, titleText);
        }
    }
}
