/*
 * Lays out and paints a cellular chart, where the plots are stacked vertically as cells and share
 * one X grid. The margins and grid columns are computed in mils from the canvas size. While
 * printing, the cell heights are also set so that a fixed number of plots fills a page. The plots
 * are placed from the top index downward, and only those starting inside the canvas are painted.
 * Borders, cursors and measurement cursor data are drawn through the painter and the chart.
 */
using System;
using System.Linq;
using SDFInterfaces;

namespace SimView
{
    public class TDrawCellularChart : TDrawChart
    {
        protected override void SetChartMargins(IChart argChart, IPainter painter)
        {
            if (argChart == null)
                return;
            // The chart's bounding rect always matches the full canvas.
            argChart.SetProperty_BoundingRect(TRectHelper.Create(0, 0, painter.GetProperty_CanvasWidth_Mils(), painter.GetProperty_CanvasHeight_Mils()));
            if (argChart.GetProperty_AutoMargins())
            {
                // The automatic left margin is the wave label width plus 342, with a minimum of
                // 500, plus 84 more when wave symbols are shown. For example, a label width of 100
                // gives 442, which is raised to 500, or 584 with symbols.
                argChart.SetProperty_LeftMargin(argChart.GetState_WaveLabelFieldWidth() + 200 + 32 + 110);
                argChart.SetProperty_LeftMargin(Math.Max(argChart.GetProperty_LeftMargin(), 500));
                if (argChart.GetProperty_DocumentOptions().GetProperty_ShowWaveSymbols())
                    argChart.SetProperty_LeftMargin(argChart.GetProperty_LeftMargin() + 84);
                argChart.SetProperty_RightMargin(argChart.GetState_YScaleFieldWidth() + 100);
            }
            argChart.SetProperty_GridLeft(argChart.GetProperty_LeftMargin());
            // For example, a canvas 10000 wide with a left margin of 500, a right margin of 300
            // and 10 divisions gives 920 per division. GridRight is then 500 + 9200 = 9700,
            // computed from the division width rather than from the margin.
            argChart.SetProperty_GridDivWidth((painter.GetProperty_CanvasWidth_Mils() - argChart.GetProperty_GridLeft() - argChart.GetProperty_RightMargin()) / MiscUtils.GetValidDivisions(argChart.GetProperty_XDivisions()));
            var gridWidth = argChart.GetProperty_GridDivWidth() * MiscUtils.GetValidDivisions(argChart.GetProperty_XDivisions());
            argChart.SetProperty_GridRight(argChart.GetProperty_GridLeft() + gridWidth);
            if (argChart.GetProperty_IsPrinting())
            {
                // The height below the top margin is split evenly across the plots per page. For
                // example, a bottom of 8000, a top margin of 500 and 5 plots per page give each
                // plot 1500, and every plot gets this height, not only those on the first page.
                var cellHeight = (argChart.GetProperty_BoundingRect().Bottom - argChart.GetCellularTopMargin()) / argChart.GetProperty_PlotsPerPrintedPage();
                int k = 0;
                for (; k < argChart.GetProperty_PlotCount(); k++)
                    argChart.GetProperty_Plot(k).SetProperty_CellularHeight(cellHeight);
            }
        }
        protected override void DrawChart(IChart argChart, IPainter painter)
        {
            if (argChart == null)
                return;
            int topIndex = argChart.GetProperty_TopIndex();
            // A negative top index or a chart with no plots draws nothing.
            if (topIndex < 0)
                return;
            if (argChart.GetProperty_PlotCount() == 0)
                return;
            // The first plot's X axis is painted once for the whole chart.
            painter.Export_ToScreen_Paint(argChart.GetProperty_Plot(0).GetProperty_XAxis());
            var cellTop = argChart.GetCellularTopMargin();
            for (int j = 0; j < argChart.GetProperty_PlotCount(); j++)
            {
                var plot = argChart.GetProperty_Plot(j);
                // Every plot starts hidden each pass and is made visible only if it is painted.
                plot.SetProperty_Visible(false);
                // Plots above the top index get an empty rect. From the top index on, cells are
                // stacked: with a top margin of 500 and heights of 1500, they start at 500, 2000,
                // 3500 and so on.
                if (j >= topIndex)
                {
                    plot.SetProperty_BoundingRect(TRectHelper.Create(0, cellTop, painter.GetProperty_CanvasWidth_Mils(), cellTop + plot.GetProperty_CellularHeight()));
                    // A cell is painted only if its top edge is above the canvas bottom. cellTop
                    // still advances, so later plots get rects below the canvas but stay
                    // invisible.
                    if (cellTop < painter.GetProperty_CanvasHeight_Mils())
                    {
                        plot.SetProperty_Visible(true);
                        painter.Export_ToScreen_Paint(plot);
                    }
                    cellTop += plot.GetProperty_CellularHeight();
                }
                else
                    plot.SetProperty_BoundingRect(TRectHelper.Create(0, 0, 0, 0));
            }
        }
        protected override void DrawChartBorders(IChart argChart, IPainter painter)
        {
            if (argChart == null)
                return;
            var topMargin = argChart.GetCellularTopMargin();
            painter.SetPenColor(MiscUtils.GetBorderColor(argChart.GetProperty_DocumentOptions()));
            painter.DoMoveTo(0, topMargin);
            painter.DoLineTo(painter.GetProperty_CanvasWidth_Mils(), topMargin);
            // A second horizontal line is drawn 155 mils above the top margin.
            painter.DoMoveTo(0, topMargin - 155);
            painter.DoLineTo(painter.GetProperty_CanvasWidth_Mils(), topMargin - 155);
            painter.DoMoveTo(argChart.GetProperty_GridLeft(), topMargin);
            painter.DoLineTo(argChart.GetProperty_GridLeft(), painter.GetProperty_CanvasHeight_Mils());
            painter.DoMoveTo(argChart.GetProperty_GridRight(), topMargin);
            painter.DoLineTo(argChart.GetProperty_GridRight(), painter.GetProperty_CanvasHeight_Mils());
            // When printing, the left, right and bottom edges are added, so together with the
            // upper line they form a full frame.
            if (argChart.GetProperty_IsPrinting())
            {
                painter.DoMoveTo(0, topMargin - 155);
                painter.DoLineTo(0, painter.GetProperty_CanvasHeight_Mils());
                painter.DoMoveTo(painter.GetProperty_CanvasWidth_Mils(), topMargin - 155);
                painter.DoLineTo(painter.GetProperty_CanvasWidth_Mils(), painter.GetProperty_CanvasHeight_Mils());
                painter.DoMoveTo(0, painter.GetProperty_CanvasHeight_Mils());
                painter.DoLineTo(painter.GetProperty_CanvasWidth_Mils(), painter.GetProperty_CanvasHeight_Mils());
            }
        }
        protected override void DrawChartCursors(IChart argChart, IPainter painter)
        {
            if (argChart != null)
                argChart.DrawCursors();
        }
        protected override void DrawPlotCursorData(IChart argChart, IPainter painter)
        {

            if (argChart == null)
                return;
            // Checks cursors 0 and 1. Data is painted only when the cursor has a wave, that wave
            // belongs to a plot, and the plot has measurement cursor data.
            for (int i = 0; i < 2; i++)
                if (argChart.GetProperty_CursorInterface(i).GetProperty_WaveInterface() != null && (argChart.GetPlotByWave(argChart.GetProperty_CursorInterface(i).GetProperty_WaveInterface()) != null) && (argChart.GetPlotByWave(argChart.GetProperty_CursorInterface(i).GetProperty_WaveInterface()).GetProperty_MeasurementCursorData() != null))
                    painter.Export_ToScreen_Paint(argChart.GetPlotByWave(argChart.GetProperty_CursorInterface(i).GetProperty_WaveInterface()).GetProperty_MeasurementCursorData());
        }
    }
}
