/*
 * Paints the block of cursor readings for a plot, laying the chart's cursor data strings out in
 * three columns, row by row, each coloured by the wave of the cursor it refers to. Nothing is
 * drawn when the block is hidden, the chart is a frequency-domain chart, neither cursor's wave is
 * on the plot, or the chart returns no data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SimView
{
    public class TDrawMeasurementCursorData : TDrawPrimitive
    {
        public override void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.IPainter painter)
        {
            SDFInterfaces.IMeasurementCursorData measurementCursorData;
            if (!Utils.Supports<SDFInterfaces.IMeasurementCursorData>(argPrimitive, out measurementCursorData)) return;
            if (!measurementCursorData.GetProperty_Visible()) return;

            string entry;

            SDFInterfaces.IPlot plot = measurementCursorData.GetProperty_ParentPlot();
            SDFInterfaces.IChart chart = plot.GetProperty_ParentChart();

            // Colours each entry by the cursor it belongs to; it reads the string currently stored
            // in entry, so entry must be set first.
            void SetFontColour()
            {
                SDFInterfaces.IMeasurementCursor CursorA = chart.GetProperty_CursorInterface(0);
                SDFInterfaces.IMeasurementCursor CursorB = chart.GetProperty_CursorInterface(1);
                bool PlotHasA, PlotHasB;


                // For a MeasTableChart, presence comes from whether each cursor's wave is on this
                // plot; for any other primitive id both flags end up false and the font colour is
                // left unchanged.
                if (chart.GetProperty_ViewablePrimitiveId() == BasicTypes.TViewablePrimitiveId.eViewablePrimitive_MeasTableChart)
                {
                    PlotHasA = chart.GetProperty_CursorAWaveOnPlot(plot);
                    PlotHasB = chart.GetProperty_CursorBWaveOnPlot(plot);
                }
                else if (chart.GetProperty_ViewablePrimitiveId() == BasicTypes.TViewablePrimitiveId.eViewablePrimitive_MeasTableChart)
                {
                    PlotHasA = (CursorA.GetProperty_WaveInterface() != null);
                    PlotHasB = (CursorB.GetProperty_WaveInterface() != null);
                }
                else
                {
                    PlotHasA = false;
                    PlotHasB = false;
                }


                if (PlotHasA == true && PlotHasB == true)
                {
                    // When both cursors share one wave, every entry takes that wave's colour.
                    if (CursorA.GetProperty_WaveInterface() == CursorB.GetProperty_WaveInterface())
                    {
                        painter.SetFontColor(CursorA.GetProperty_WaveInterface().GetProperty_Color());
                        return;
                    }
                    // Otherwise an entry naming cursor A, e.g. containing "Cursor A" for label
                    // 'a', takes A's wave colour, and any other entry takes B's.
                    if (StringUtils.Pos("Cursor " + char.ToUpper(CursorA.GetProperty_Label()), entry, 1) > 0)
                    {
                        painter.SetFontColor(CursorA.GetProperty_WaveInterface().GetProperty_Color());
                        return;
                    }
                    painter.SetFontColor(CursorB.GetProperty_WaveInterface().GetProperty_Color());
                }


                else if (PlotHasA == true || PlotHasB == true)
                {
                    // With only one cursor present, every entry takes that cursor's wave colour.
                    if (PlotHasA == true)
                    {
                        painter.SetFontColor(CursorA.GetProperty_WaveInterface().GetProperty_Color());
                        return;
                    }
                    if (PlotHasB == true)
                    {
                        painter.SetFontColor(CursorB.GetProperty_WaveInterface().GetProperty_Color());
                    }

                }
            }


            if (chart.GetProperty_ChartType() == Rt_SimView.TSimViewChartType.eSimViewChartType_FrequencyDomain)
            {
                return;
            }

            if (!chart.GetProperty_CursorAWaveOnPlot(plot) && !chart.GetProperty_CursorBWaveOnPlot(plot)) return;

            List<string> cursorData = chart.GetProperty_CursorData(plot);
            if (cursorData == null) return;
            int step;

            // For a MeasTableChart the column width is a third of the span from the chart's left
            // edge to the grid's right edge, e.g. (9000 - 0) / 3 = 3000; other charts get 0,
            // stacking all columns at the grid's left edge.
            if (chart.GetProperty_ViewablePrimitiveId() == BasicTypes.TViewablePrimitiveId.eViewablePrimitive_MeasTableChart)
            {
                step = (plot.GetProperty_GridRight() - chart.GetProperty_BoundingRect().Left) / 3;
            }
            else if (chart.GetProperty_ViewablePrimitiveId() == BasicTypes.TViewablePrimitiveId.eViewablePrimitive_MeasTableChart)
            {
                step = (chart.GetProperty_BoundingRect().Right - plot.GetProperty_GridLeft()) / 3;
            }
            else
            {
                step = 0;
            }

            int x = 0;
            int y = 0;

            // Fills the block's rectangle before any text is written over it.
            painter.DoFillRect(measurementCursorData.GetProperty_ParentPlot().GetProperty_MeasurementCursorData().GetProperty_BoundingRect());
            // Entries are placed row-major: entry x goes to column x mod 3 and row x div 3, so 7
            // entries fill rows 0 and 1 and put one entry in row 2.
            while (x < cursorData.Count)
            {
                for (int col = 0; col <= 2; col++)
                {
                    if (x >= cursorData.Count) break;
                    entry = cursorData[x];
                    SetFontColour();
                    int left = measurementCursorData.GetProperty_ParentPlot().GetProperty_GridLeft() + col * step;
                    // The row offset uses the text height of the current entry, measured before
                    // trimming.
                    int top = measurementCursorData.GetProperty_BoundingRect().Top + y * painter.GetTextHeight(entry);
                    // Each entry is trimmed to the grid width, then written within one column's
                    // width.
                    painter.TrimToWidth(ref entry, plot.GetProperty_GridWidth());
                    painter.WriteStringWithinWidth(entry, left, top, step);
                    x++;
                }
                y++;
            }
        }
    }
}
