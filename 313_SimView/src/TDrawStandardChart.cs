/*
 * Lays out and paints a chart made of vertically stacked plots. SetChartMargins sets the chart
 * rect, the left and right margins and the horizontal grid span. DrawChart keeps the active plot
 * inside the scrolled window of VisiblePlots plots that starts at TopIndex, and it hides every
 * plot outside that window. Each visible plot then gets an equal horizontal band below the top
 * margin and is painted through the painter. A strip at the left for the plot selection button is
 * reserved only on screen when more than one plot is visible.
 */
using System;
using SDFInterfaces;
using rt_basic;

namespace SimView
{
    public class TDrawStandardChart : TDrawChart
    {
        /// <summary>
        /// Chooses plot 0 when no plot is active. It then clamps the active plot into the window
        /// [TopIndex, TopIndex + VisiblePlots - 1]. Example: with TopIndex 2, VisiblePlots 3 and
        /// active index 6, plot 4 becomes active; with active index 1, the top plot becomes active.
        /// </summary>
        private void EnsureActivePlotIsVisible(IChart argChart)
        {
            if (argChart == null)
            {
                return;
            }

            if (argChart.GetProperty_ActivePlot() == null && argChart.GetProperty_PlotCount() > 0)
            {
                argChart.SetProperty_ActivePlot(argChart.GetProperty_Plot(0));
            }

            if (argChart.GetProperty_ActivePlotIndex() < argChart.GetProperty_TopIndex())
            {
                argChart.SetProperty_ActivePlot(argChart.GetProperty_TopPlot());
            }
            else
                if (argChart.GetProperty_ActivePlotIndex() >= argChart.GetProperty_TopIndex() + argChart.GetProperty_VisiblePlots())
            {
                argChart.SetProperty_ActivePlot(argChart.GetProperty_Plot(argChart.GetProperty_TopIndex() + argChart.GetProperty_VisiblePlots() - 1));
            }
        }

        /// <summary>
        /// Gives a plot an equal share of the canvas height below the top margin, offset by its
        /// position relative to TopIndex. Example: canvas height 8000, top margin 500, 3 visible
        /// plots gives PlotHeight 2500. Plot index 4 with TopIndex 3 then spans Top 3000 to Bottom
        /// 5500. The integer division drops the remainder.
        /// </summary>
        private TRect GetPlotBoundingRect(IChart argChart, int argPlotIndex, IPainter painter)
        {
            if (argChart == null)
            {
                return default(TRect);
            }

            int PlotHeight;

            // When printing, the band height is based on plots per printed page rather than on the
            // on-screen visible count.
            if (argChart.GetProperty_IsPrinting())
            {
                PlotHeight = (painter.GetProperty_CanvasHeight_Mils() - argChart.GetStandardTopMargin()) / argChart.GetProperty_PlotsPerPrintedPage();
            }
            else
            {
                PlotHeight = (painter.GetProperty_CanvasHeight_Mils() - argChart.GetStandardTopMargin()) / argChart.GetProperty_VisiblePlots();
            }

            TRect TempRect;

            TempRect = default(TRect);
            // This is the same condition under which TDrawStandardPlot shows the selection button,
            // which sits at 0 to 150. The plot rect therefore starts right of it.
            if (argChart.GetProperty_VisiblePlots() > 1 && !argChart.GetProperty_IsPrinting() && !argChart.GetProperty_IsMetafile())
            {
                TempRect.Left = 160;
            }
            else
            {
                TempRect.Left = 0;
            }

            TempRect.Top = argChart.GetStandardTopMargin() + (argPlotIndex - argChart.GetProperty_TopIndex()) * PlotHeight;
            TempRect.Right = painter.GetProperty_CanvasWidth_Mils() - 10;
            TempRect.Bottom = TempRect.Top + PlotHeight;
            return TempRect;
        }

        protected override void SetChartMargins(IChart argChart, IPainter painter)
        {
            if (argChart == null)
            {
                return;
            }

            argChart.SetProperty_BoundingRect(TRectHelper.Create(0, 0, painter.GetProperty_CanvasWidth_Mils(), painter.GetProperty_CanvasHeight_Mils()));
            // /Y-scale labels are located between graph and left margin of painter, so make sure they fit
            int AxisCount = argChart.GetMaxAxisCount();

            argChart.SetProperty_LeftMargin(argChart.GetState_YScaleFieldWidth() + 200);
            if (argChart.GetProperty_DocumentOptions().GetProperty_ShowAxisLabels())
            {
                argChart.SetProperty_LeftMargin(argChart.GetProperty_LeftMargin() + painter.GetTextHeight("1"));
            }

            // The multiplication comes after the label height is added, so each axis gets the full
            // per-axis width including its label.
            argChart.SetProperty_LeftMargin(argChart.GetProperty_LeftMargin() * AxisCount);
            // Increase left margin by 150 mils for selection button if multiple plots
            if (!argChart.GetProperty_IsPrinting() && !argChart.GetProperty_IsMetafile() && argChart.GetProperty_VisiblePlots() > 1)
            {
                argChart.SetProperty_LeftMargin(argChart.GetProperty_LeftMargin() + 150);
            }

            // Right margin is dependent on the number of characters contained in wave label.
            argChart.SetProperty_RightMargin(argChart.GetState_WaveLabelFieldWidth() + 200 + 32 + 110);

            if (argChart.GetProperty_DocumentOptions().GetProperty_ShowWaveSymbols())
            // Increase right margin by 84 mils if wave symbols are on
            {
                argChart.SetProperty_RightMargin(argChart.GetProperty_RightMargin() + 84);
            }

            argChart.SetProperty_GridLeft(argChart.GetProperty_LeftMargin());
            // The grid spans what is left between the margins, minus the selection button strip
            // when several plots are shown. That span is split into whole divisions and clamped at
            // 0.
            argChart.SetProperty_GridDivWidth(painter.GetProperty_CanvasWidth_Mils() - argChart.GetProperty_LeftMargin() - argChart.GetProperty_RightMargin());

            if (argChart.GetProperty_VisiblePlots() > 1)
            {
                argChart.SetProperty_GridDivWidth(argChart.GetProperty_GridDivWidth() - 150);
            }
            argChart.SetProperty_GridDivWidth(argChart.GetProperty_GridDivWidth() / MiscUtils.GetValidDivisions(argChart.GetProperty_XDivisions()));
            argChart.SetProperty_GridDivWidth(Math.Max(0, argChart.GetProperty_GridDivWidth()));

            // GridRight is rebuilt from the rounded-down division width. Example: an available
            // width of 7758 with 10 divisions gives a division width of 775, so the grid is 7750
            // wide and the remainder stays unused on the right.
            int GridWidth = argChart.GetProperty_GridDivWidth() * MiscUtils.GetValidDivisions(argChart.GetProperty_XDivisions());

            argChart.SetProperty_GridRight(argChart.GetProperty_GridLeft() + GridWidth);
        }

        /// <summary>
        /// Draws nothing when there is no chart, when TopIndex is negative or when there are no
        /// plots. The plot-count check also keeps EnsureActivePlotIsVisible from picking plot 0 of
        /// an empty list.
        /// </summary>
        protected override void DrawChart(IChart argChart, IPainter painter)
        {
            if (argChart == null)
            {
                return;
            }

            if (argChart.GetProperty_TopIndex() < 0)
            {
                return;
            }

            if (argChart.GetProperty_PlotCount() == 0)
            {
                return;
            }

            EnsureActivePlotIsVisible(argChart);

            for (int I = 0; I < argChart.GetProperty_PlotCount(); ++I)
            {
                IPlot Plot = argChart.GetProperty_Plot(I);

                if ((I < argChart.GetProperty_TopIndex()) || (I >= argChart.GetProperty_TopIndex() + argChart.GetProperty_VisiblePlots()))
                {
                    Plot.SetProperty_Visible(false);
                }
                else
                {
                    Plot.SetProperty_Visible(true);
                    // The band is assigned before painting because SetPlotDimensions derives every
                    // grid, axis and legend box from the plot's BoundingRect.
                    Plot.SetProperty_BoundingRect(GetPlotBoundingRect(argChart, I, painter));
                    painter.Export_ToScreen_Paint(Plot);
                }
            }
        }
    }
}
