/*
 * Fixes the order in which a chart is painted, leaving the layout and body-drawing steps to
 * subclasses, and adds incremental wave updates and hit testing for a chart and its title. A full
 * paint runs under the painter's DoingRedraw flag in this order: scaling, margins, painting setup,
 * erase, title, chart body, borders, cursors, cursor data. An incremental update draws only the
 * waves that have new points into an off-screen copy of the window, then copies that copy back.
 * Hit testing tries the title, two cursors and each plot before the chart itself.
 */
using rt_basic;
using SDFInterfaces;
using System;
using System.Linq;
using static SimView.IChartExtensions;
using static SimView.IWaveExtensions;

namespace SimView
{
    /// <summary>
    /// Chart drawing class.
    /// </summary>
    public abstract class TDrawChart : TDrawPrimitive
    {
        /// <summary>
        /// SetChartMargins runs before any painting setup so subclasses can lay out the chart.
        /// DrawChart paints the body after the title and before the borders.
        /// </summary>
        protected abstract void SetChartMargins(IChart argChart, IPainter painter);
        protected abstract void DrawChart(IChart argChart, IPainter painter);

        protected virtual void EraseChart(IChart argChart, IPainter painter)
        {
            painter.ClearViewRect();
        }

        protected virtual void SetScaling(IChart argChart, IPainter painter)
        {
            painter.SetScaling();
        }

        /// <summary>
        /// Clips to the whole canvas and sets a pen 10 units wide scaled by the painter's X factor,
        /// so a factor of 0.5 gives 5. Also sets a background brush and the regular font.
        /// </summary>
        protected virtual void PrepareForPainting(IChart argChart, IPainter painter)
        {
            if (argChart is null)
                return;
            painter.SetClipRect(argChart.GetClipRect(0, 0, painter.GetProperty_CanvasWidth_Mils(), painter.GetProperty_CanvasHeight_Mils(), painter));
            painter.SetPenWidth((int)Math.Round(10.0 * painter.GetProperty_XScaleFactor()));
            painter.SetBrushColor((argChart.GetProperty_DocumentOptions().GetProperty_BackgroundColor()));
            painter.SetFontStyle(new TFontStyles());
            painter.SetPenMode(4);
        }

        /// <summary>
        /// The title rect is measured in the bold font the title is drawn in, then the font goes
        /// back to regular before other code measures text. Its height is 60 plus one bold line,
        /// matching the 60 offset TDrawChartTitle writes at. The rect is set even when the title is
        /// hidden, so code reading its Bottom still gets a value.
        /// </summary>
        protected virtual void DrawChartTitle(IChart argChart, IPainter painter)
        {
            if (argChart is null)
                return;
            painter.SetFontStyle(new TFontStyles(TFontStyle.fsBold));
            argChart.GetProperty_ChartTitle().SetProperty_BoundingRect(TRectHelper.Create(0, 0, painter.GetProperty_CanvasWidth_Mils(), 60 + painter.GetTextHeight(argChart.GetProperty_Title())));
            painter.SetFontStyle(new TFontStyles());
            argChart.GetProperty_ChartTitle().SetProperty_Visible(argChart.GetProperty_DocumentOptions().GetProperty_ShowChartTitle() && !string.IsNullOrEmpty(argChart.GetProperty_Title()));

            if (argChart.GetProperty_ChartTitle().GetProperty_Visible())
                painter.Export_ToScreen_Paint(argChart.GetProperty_ChartTitle());
        }

        protected virtual void DrawChartBorders(IChart argChart, IPainter painter) { }

        protected virtual void DrawChartCursors(IChart argChart, IPainter painter) { }

        protected virtual void DrawPlotCursorData(IChart argChart, IPainter painter) { }

        /// <summary>
        /// If a paint is already running on this painter, the call returns at once, so a nested
        /// paint started from inside a drawing step does nothing. The finally block clears the flag
        /// on every exit, including the early return for a non-chart and any exception. Without it,
        /// every later paint would be skipped.
        /// </summary>
        public override void Export_ToScreen_Paint(IPrimitive argPrimitive, IPainter painter)
        {
            if (painter.GetProperty_DoingRedraw())
                return;

            painter.SetProperty_DoingRedraw(true);

            try
            {
                if (!argPrimitive.Supports<IChart>(out var chartInterface))
                    return;

                // Wave filter status is refreshed before scaling so every later step runs on the
                // updated status.
                chartInterface.UpdateFilteredStatusOfWaves();

                SetScaling(chartInterface, painter);

                SetChartMargins(chartInterface, painter);

                PrepareForPainting(chartInterface, painter);

                EraseChart(chartInterface, painter);

                DrawChartTitle(chartInterface, painter);

                DrawChart(chartInterface, painter);

                DrawChartBorders(chartInterface, painter);

                DrawChartCursors(chartInterface, painter);

                DrawPlotCursorData(chartInterface, painter);
            }
            finally
            {
                painter.SetProperty_DoingRedraw(false);
            }
        }


        /// <summary>
        /// Draws only what is new since the last update. A non-zero argNewXPlotValue resets every
        /// wave's LastUpdateTime to 0, forcing single-point waves to draw.
        /// </summary>
        public override void Export_ToScreen_Update(IPrimitive argPrimitive, double argNewXPlotValue, IPainter painter)
        {
            if (!argPrimitive.Supports<IChart>(out var chartInterface))
                return;

            bool redrawFlag = (argNewXPlotValue != 0);

            nint wnd = 0;
            nint dc = 0;
            TRect memRect = default;
            nint memDC = 0;
            nint memBitmap = 0;

            // These local functions share the handles declared above. BeginMemoryDC copies the
            // window's current client area into a compatible memory bitmap and points the painter
            // at that memory DC. Wave updates then draw over the existing picture off-screen.
            void BeginMemoryDC()
            {
                wnd = painter.GetWindowHandle();
                dc = Win32.GetDC(wnd);
                Win32.GetClientRect(wnd, out memRect);
                memDC = Win32.CreateCompatibleDC(dc);
                memBitmap = Win32.CreateCompatibleBitmap(dc, memRect.GetWidth(), memRect.GetHeight());
                Win32.SelectObject(memDC, memBitmap);
                Win32.BitBlt(memDC, 0, 0, memRect.GetWidth(), memRect.GetHeight(), dc, 0, 0, Win32.TernaryRasterOperations.SRCCOPY);
                painter.SetupExternalDisplayContext(memDC);
            }

            // Copies the finished off-screen image back to the window in a single BitBlt.
            void DrawFromMemoryDC()
            {
                Win32.BitBlt(dc, 0, 0, memRect.GetWidth(), memRect.GetHeight(), memDC, 0, 0, Win32.TernaryRasterOperations.SRCCOPY);
            }

            // The painter is detached from the memory DC before the DC and bitmap are deleted, and
            // the window DC is released last.
            void EndMemoryDC()
            {
                painter.ClearExternalDisplayContext();
                Win32.DeleteDC(memDC);
                Win32.DeleteObject(memBitmap);
                Win32.ReleaseDC(wnd, dc);
            }

            BeginMemoryDC();

            try
            {
                int plotCount = chartInterface.GetProperty_PlotCount();

                for (int plotIndex = 0; plotIndex < plotCount; plotIndex++)
                {
                    IPlot plotInterface = chartInterface.GetProperty_Plot(plotIndex);
                    int axisCount = plotInterface.GetProperty_AxisCount();

                    for (int axisIndex = 0; axisIndex < axisCount; axisIndex++)
                    {
                        IPlotAxis axisInterface = plotInterface.GetProperty_AxisInterface(axisIndex);
                        int waveCount = axisInterface.GetProperty_WaveCount();

                        for (int waveIndex = 0; waveIndex < waveCount; waveIndex++)
                        {
                            IPlottedWave waveInterface = axisInterface.GetProperty_WaveInterface(waveIndex);
                            int pointCount = waveInterface.GetProperty_PointCount();
                            if (redrawFlag)
                                waveInterface.SetProperty_LastUpdateTime(0);
                            // A wave is drawn when it has points past its last updated index, or
                            // when it has exactly one point and a zero LastUpdateTime. For
                            // example, 10 points with LastUpdateIndex 7 draw up to point 9, whose
                            // plot position is passed as the X value.
                            if (waveInterface.GetProperty_LastUpdateIndex() < (pointCount - 1) || (pointCount == 1 && waveInterface.GetProperty_LastUpdateTime() == 0))
                                painter.Export_ToScreen_Update(waveInterface, waveInterface.XPlot(pointCount - 1));
                        }
                    }
                }

                // Reached only when every wave update succeeded. On an exception the off-screen
                // image is dropped, but the finally block still frees the handles.
                DrawFromMemoryDC();
            }
            finally
            {
                EndMemoryDC();
            }
        }
    }

    /// <summary>
    /// Chart graphics editing class.
    /// </summary>
    public class TGraphicallyEditChart : TGraphicallyEditPrimitive
    {
        /// <summary>
        /// Only the parent's active chart can be hit. Children are tried through the edit handler
        /// registered for each one's viewable primitive id, in this order: title, both cursors,
        /// each plot; the first non-null result wins. The chart itself is returned only when its id
        /// is in argPrimSet; otherwise the result is null.
        /// </summary>
        public override IPrimitive GetState_HitPrimitive(IPrimitive argPrimitive, int x, int y, BasicTypes.TViewablePrimitiveSetReference.Data argPrimSet, ISDFGraphicalView argGraphicalView)
        {
            if (!argPrimitive.Supports<IChart>(out var chartInterface))
                return null;

            if (chartInterface is null || chartInterface != chartInterface.GetProperty_Parent().GetProperty_ActiveChart())
                return null;

            IPrimitive? foundPrimitive = GraphicallyEdit.GvEditPrimitives[(int)chartInterface.GetProperty_ChartTitle().GetProperty_ViewablePrimitiveId()].GetState_HitPrimitive(chartInterface.GetProperty_ChartTitle(), x, y, argPrimSet, argGraphicalView);

            if (foundPrimitive is not null)
                return foundPrimitive;

            // The chart is queried for exactly two cursors, indexes 0 and 1.
            for (int index = 0; index < 2; index++)
            {
                foundPrimitive = GraphicallyEdit.GvEditPrimitives[(int)chartInterface.GetProperty_CursorInterface(index).GetProperty_ViewablePrimitiveId()]
                    .GetState_HitPrimitive(chartInterface.GetProperty_CursorInterface(index), x, y, argPrimSet, argGraphicalView);
                if (foundPrimitive is not null)
                    return foundPrimitive;
            }

            for (int index = 0; index < chartInterface.GetProperty_PlotCount(); index++)
            {
                foundPrimitive = GraphicallyEdit.GvEditPrimitives[(int)chartInterface.GetProperty_Plot(index).GetProperty_ViewablePrimitiveId()]
                    .GetState_HitPrimitive(chartInterface.GetProperty_Plot(index), x, y, argPrimSet, argGraphicalView);
                if (foundPrimitive is not null)
                    return foundPrimitive;
            }

            // if the passed primset includes the Chart, return it.

            if (argPrimSet.GetValues().Contains(chartInterface.GetProperty_ViewablePrimitiveId()))
                return chartInterface;

            return foundPrimitive;
        }

        /// <summary>
        /// Opens document options with an empty parameter string, whichever chart argPrimitive is.
        /// </summary>
        public override void EditProperties(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().SetupDocumentOptions(new System.Text.StringBuilder(""));
        }
    }

    /// <summary>
    /// Chart title graphics editing class.
    /// </summary>
    public class TGraphicallyEditChartTitle : TGraphicallyEditPrimitive
    {
        /// <summary>
        /// Opens chart settings with the "Title" parameter.
        /// </summary>
        public override void EditProperties(IPrimitive argPrimitive, ISDFGraphicalView argGraphicalView)
        {
            argGraphicalView.GetProperty_Charts().GetProperty_Commands().ChartSettings(new System.Text.StringBuilder("Title"));
        }
    }
}
