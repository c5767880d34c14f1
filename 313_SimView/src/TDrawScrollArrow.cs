/*
 * Paints the up and down scroll arrows of a wave legend. Both entry points skip anything that is
 * not a visible scroll arrow and reach the chart through the arrow's legend and plot. They draw
 * with a grid-colour pen on a background brush and then leave the pen in the foreground colour.
 * They differ only in the highlight flag they pass to the painter.
 */
using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    public class TDrawScrollArrow : TDrawPrimitive
    {
        public override void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.IPainter painter)
        {
            SDFInterfaces.IScrollArrow arrow;
            if (!Utils.Supports<SDFInterfaces.IScrollArrow>(argPrimitive, out arrow))
            {
                return;
            }
            if (!arrow.GetProperty_Visible())
            {
                return;
            }
            SDFInterfaces.IChart chart = arrow.GetProperty_ParentLegend().GetProperty_ParentPlot().GetProperty_ParentChart();
            painter.SetPenColor(chart.GetProperty_DocumentOptions().GetProperty_GridColor());
            painter.SetBrushColor(chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
            // A normal paint highlights the arrow while the mouse is over it.
            painter.DrawWaveScrollArrow(arrow.GetProperty_BoundingRect(), arrow.GetProperty_Direction(), arrow.GetProperty_MouseOver());
            painter.SetPenColor(chart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
        }
        public override void Export_ToScreen_HighLight(SDFInterfaces.IPrimitive argPrimitive, bool hide, SDFInterfaces.IPainter painter)
        {
            SDFInterfaces.IScrollArrow arrow;
            if (!Utils.Supports<SDFInterfaces.IScrollArrow>(argPrimitive, out arrow))
            {
                return;
            }
            if (!arrow.GetProperty_Visible())
            {
                return;
            }
            SDFInterfaces.IChart chart = arrow.GetProperty_ParentLegend().GetProperty_ParentPlot().GetProperty_ParentChart();
            painter.SetPenColor(chart.GetProperty_DocumentOptions().GetProperty_GridColor());
            painter.SetBrushColor(chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
            // Mouse-over is ignored here: the arrow is highlighted unless hide is set.
            painter.DrawWaveScrollArrow(arrow.GetProperty_BoundingRect(), arrow.GetProperty_Direction(), !hide);
            painter.SetPenColor(chart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
        }
    }
}
