/*
 * Paints a plot's wave legend and lays out its labels. It clears the legend area and clamps the
 * scroll position. It then gives every wave's label a rect, a visibility flag and an index before
 * painting it, so the label painter and the legend hit test both rely on this pass. Scroll arrows
 * are shown only when labels lie above or below the visible area. Last, the plot is redrawn in
 * highlighted or plain form, depending on whether it is the chart's active plot.
 */
using SDFInterfaces;
using Rt_SimView;

using Basic;

namespace SimView
{
    public class TDrawWaveLegend : TDrawPrimitive
    {
        public override void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.IPainter painter)
        {
            SDFInterfaces.IWaveLegend legend;
            if (!Utils.Supports<SDFInterfaces.IWaveLegend>(argPrimitive, out legend))
            {
                return;
            }
            SDFInterfaces.IPlot plot = legend.GetProperty_ParentPlot();
            SDFInterfaces.IChart chart = plot.GetProperty_ParentChart();
            painter.SetBrushColor(chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
            painter.DoFillRect(legend.GetProperty_BoundingRect());
            SDFInterfaces.IPlottedWaveList waves = plot.GetFullWaveList();
            int visibleCount = legend.GetVisibleWavesCount(waves);
            // Keeps the top index within range so the last page stays full. If there are fewer
            // waves than fit, the upper bound goes negative, and the lower check then raises it
            // back to 0.
            if (legend.GetProperty_TopWaveIndex() > waves.GetCount() - visibleCount)
            {
                legend.SetProperty_TopWaveIndex(waves.GetCount() - visibleCount);
            }
            if (legend.GetProperty_TopWaveIndex() < 0)
            {
                legend.SetProperty_TopWaveIndex(0);
            }
            int rowHeight;
            if (plot.GetProperty_IsDigital())
            {
                // Digital plots use 250-unit rows, matching the slot height used by the digital
                // wave drawer.
                rowHeight = 250;
            }
            else
            {
                rowHeight = 160;
            }
            // Both arrows start hidden and are switched on in the loop, so they reflect only this
            // layout.
            legend.GetProperty_UpArrow().SetProperty_Visible(false);
            legend.GetProperty_DownArrow().SetProperty_Visible(false);
            int topIndex = legend.GetProperty_TopWaveIndex();
            for (int index = 0; index < waves.GetCount(); index++)
            {
                SDFInterfaces.IPlottedWave wave = waves.GetProperty_PlottedWave(index);
                int left = legend.GetProperty_BoundingRect().Left + 100;
                // Labels are 135 units tall and sit at the bottom of their row, offset by the
                // scroll position. With 160-unit rows and topIndex 2, wave 3 starts at rect top +
                // 160 + 25.
                int top = legend.GetProperty_BoundingRect().Top + (index - topIndex) * rowHeight + (rowHeight - 135);
                wave.GetProperty_WaveLabel().SetProperty_BoundingRect(TRectHelper.Create(left, top, left + 1250, top + 135));
                // A label is visible only if it is not scrolled past, starts inside the rect, and
                // ends (top + 135) at or above the rect bottom.
                wave.GetProperty_WaveLabel().SetProperty_Visible(index >= topIndex && top >= legend.GetProperty_BoundingRect().Top && !(top > legend.GetProperty_BoundingRect().Bottom - 135));
                wave.GetProperty_WaveLabel().SetProperty_WaveIndex(index);
                painter.Export_ToScreen_Paint(wave.GetProperty_WaveLabel());
                if (top < legend.GetProperty_BoundingRect().Top)
                {
                    legend.GetProperty_UpArrow().SetProperty_Visible(true);
                }
                if (top > legend.GetProperty_BoundingRect().Bottom - 135)
                {
                    legend.GetProperty_DownArrow().SetProperty_Visible(true);
                }
            }
            painter.Export_ToScreen_Paint(legend.GetProperty_UpArrow());
            painter.Export_ToScreen_Paint(legend.GetProperty_DownArrow());
            // hide is true unless this plot is the chart's active plot.
            painter.Export_ToScreen_HighLight(plot, chart.GetProperty_ActivePlot() != plot);
        }
    }
}
