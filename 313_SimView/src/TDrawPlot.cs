/*
 * Paints a plot through a fixed series of overridable steps run in order by the public paint
 * method: sizing, erase, grid, title, selection button, legend, waves, border, cursors and cursor
 * data. The base class implements erase, title, legend and wave drawing and leaves the other steps
 * empty for subclasses. Later steps paint over earlier ones, so cursors and their data end up
 * above the waves and border. Primitives that are not plots, and hidden plots, are skipped.
 */
using System.Collections.Generic;

namespace SimView
{
    public class TDrawPlot : TDrawPrimitive
	{
        protected virtual void ErasePlot(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
		{
            if (argPlot == null) return;
            SDFInterfaces.IChart chart = argPlot.GetProperty_ParentChart();
            // Erasing fills the plot's bounding rectangle with the document background colour.
            painter.SetBrushColor(chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
            painter.DoFillRect(argPlot.GetProperty_BoundingRect());
        }

        protected virtual void SetPlotDimensions(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
		{ }

        protected virtual void DrawGrid(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
        { }

        protected virtual void DrawPlotTitle(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
        {
            if (argPlot == null) return;
            painter.Export_ToScreen_Paint(argPlot.GetProperty_PlotTitle());
        }

        protected virtual void DrawPlotSelectionButton(SDFInterfaces.IPlot argPlot, bool selected, SDFInterfaces.IPainter painter)
        { }

        protected virtual void DrawPlotBorder(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
        { }

        /// <summary>
        /// Paints waves in three passes so the active wave ends on top: filtered waves as they are
        /// met, then unfiltered ones in list order, then the active wave; for [w0 filtered, w1
        /// active, w2 unfiltered, w3 filtered] the order is w0, w3, w2, w1.
        /// </summary>
        protected virtual void DrawWaves(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
        {
            if (argPlot == null) return;
            SDFInterfaces.IChart chart = argPlot.GetProperty_ParentChart();
            SDFInterfaces.IPlottedWaveList waveList = argPlot.GetFullWaveList();
            List<int> notFiltered = new List<int>();
            int activeIndex = -1;

            SDFInterfaces.IPlottedWave wave;

            for (int i = 0; i < waveList.GetCount(); i++)
            {
                wave = waveList.GetProperty_PlottedWave(i);
                if (wave == chart.GetProperty_ActiveWave())
                {
                    activeIndex = i;
                }
                else if (!wave.GetProperty_Filtered())
                {
                    notFiltered.Add(i);
                }
                else
                {
                    painter.Export_ToScreen_Paint(wave);
                }
            }

            for (int i = 0; i < notFiltered.Count; i++)
            {
                int j = notFiltered[i];
                wave = waveList.GetProperty_PlottedWave(j);
                painter.Export_ToScreen_Paint(wave);
            }

            if (activeIndex != -1)
            {
                wave = chart.GetProperty_ActiveWave();
                painter.Export_ToScreen_Paint(wave);
                // In the graph editor view a non-empty hint is written in the wave's colour, 310
                // units in from the canvas's right edge and 60 units plus one text height past the
                // grid bottom.
                if (chart.GetProperty_View() == BasicTypes.TChartView.eGraphEditorView && !string.IsNullOrEmpty(wave.GetProperty_Hint()))
                {
                    painter.SetFontColor(wave.GetProperty_Color());
                    painter.DoTextOut(painter.GetProperty_CanvasWidth_Mils() - painter.GetTextWidth(wave.GetProperty_Hint()) - 310, argPlot.GetProperty_GridBottom() + 60 + painter.GetTextHeight(wave.GetProperty_Hint()), wave.GetProperty_Hint());
                    // The font colour is set back to the foreground colour after the hint.
                    painter.SetFontColor(chart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
                }
            }
        }

        protected virtual void DrawWaveLegend(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
        {
            if (argPlot == null) return;
            painter.Export_ToScreen_Paint(argPlot.GetProperty_WaveLegend());
        }

        protected virtual void DrawPlotCursors(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
        { }

        protected virtual void DrawPlotCursorData(SDFInterfaces.IPlot argPlot, SDFInterfaces.IPainter painter)
        { }

        public override void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argPrimitive, SDFInterfaces.IPainter painter)
		{
            SDFInterfaces.IPlot plot;
            if (!Utils.Supports<SDFInterfaces.IPlot>(argPrimitive, out plot)) return;
            SDFInterfaces.IChart chart = plot.GetProperty_ParentChart();
            if (!plot.GetProperty_Visible()) return;

            // Runs before anything is drawn, so an override can set the geometry that the later
            // steps read.
            SetPlotDimensions(plot, painter);
            ErasePlot(plot, painter);
            DrawGrid(plot, painter);
            DrawPlotTitle(plot, painter);
            // The selection button is told whether this plot is the chart's active plot.
            DrawPlotSelectionButton(plot, plot == chart.GetProperty_ActivePlot(), painter);
            DrawWaveLegend(plot, painter);
            DrawWaves(plot, painter);
            DrawPlotBorder(plot, painter);
            DrawPlotCursors(plot, painter);
            DrawPlotCursorData(plot, painter);
        }
    }
}
