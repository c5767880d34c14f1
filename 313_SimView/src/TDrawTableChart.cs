/*
 * Lays out and paints a chart that lists its waves as text rows instead of plots. SetChartMargins
 * fixes a 105 left margin, no right margin and a full-canvas chart rect. DrawChart paints the
 * title, then scrolls the wave list by TopIndex and stacks rows down from the table top margin
 * until the canvas height is reached.
 */
using SDFInterfaces;

namespace SimView
{
    public class TDrawTableChart : TDrawChart
    {
        protected override void SetChartMargins(IChart argChart, IPainter painter)
        {
            if (argChart == null)
            {
                return;
            }

            argChart.SetProperty_LeftMargin(105);
            argChart.SetProperty_RightMargin(0);
            argChart.SetProperty_BoundingRect(TRectHelper.Create(0, 0, painter.GetProperty_CanvasWidth_Mils(), painter.GetProperty_CanvasHeight_Mils()));
        }

        protected override void DrawChart(IChart argChart, IPainter painter)
        {
            if (argChart == null)
            {
                return;
            }

            if (argChart.Table_WaveCount() == 0)
            {
                return;
            }

            int Left = argChart.GetProperty_LeftMargin();
            int Top = argChart.GetTableTopMargin();

            DrawChartTitle(argChart, painter);

            int DrawnCount = 0;
            int MaxTop = painter.GetProperty_CanvasHeight_Mils();

            // Example: with TopIndex 2 and a top margin of 400, waves 0 and 1 get a zero rect.
            // Wave 2 is drawn at 400 to 535 and wave 3 at 610 to 745. Each row is 135 tall on a
            // 210 step, and DrawnCount counts skipped waves too.
            for (int I = 0; I < argChart.Table_WaveCount(); ++I)
            {
                IPlottedWave TempWave = argChart.Table_Waves(I);

                if (DrawnCount >= argChart.GetProperty_TopIndex() && Top < MaxTop)
                {
                    TempWave.SetProperty_BoundingRect(TRectHelper.Create(Left, Top, painter.GetProperty_CanvasWidth_Mils(), Top + 135));
                    painter.Export_ToScreen_Paint(TempWave);
                    Top += 210;
                }
                else
                {
                    // Scrolled-off waves and waves below the canvas get a zero-size rect instead
                    // of keeping their old position.
                    TempWave.SetProperty_BoundingRect(TRectHelper.Create(0, 0, 0, 0));
                }

                ++DrawnCount;
            }
        }
    }
}
