/*
 * Paints a measurement cursor as a labelled tab, a vertical line and a horizontal line on its
 * wave's plot. The abstract base does the painting and asks each subclass where the cursor sits
 * through GetCursorPos, which also stores the computed XPos and YPos on the cursor for the
 * horizontal line to read. The standard variant places the cursor inside a plot grid and gives up
 * for plots scrolled out of the visible window. The cellular variant anchors the tab to the
 * chart's cellular top margin and runs the vertical line to the bottom of the canvas. Each paint
 * also records the cursor's visibility and tab rectangle, which hit testing reads later.
 */
using System;
using System.Linq;

namespace SimView
{
    public abstract class TDrawMeasurementCursor : TDrawPrimitive
    {
        /// <summary>
        /// Pen mode set while the cursor is drawn; PenModeCopy is set again once drawing ends.
        /// </summary>
        private const ushort PenModeXor = 14;
        private const ushort PenModeCopy = 4;

        /// <summary>
        /// Returns false when the cursor cannot be placed, which ends painting. On success x is the
        /// cursor column, y the lower edge of the tab, bottom the far end of the vertical line, and
        /// the cursor's XPos and YPos have been updated.
        /// </summary>
        protected abstract bool GetCursorPos(SDFInterfaces.IMeasurementCursor argCursor, ref int x, ref int y, ref int bottom, SDFInterfaces.IPainter painter);

        public override void Export_ToScreen_Paint(SDFInterfaces.IPrimitive argCursor, SDFInterfaces.IPainter painter)
        {
            SDFInterfaces.IMeasurementCursor measurementCursor;
            if (!Utils.Supports<SDFInterfaces.IMeasurementCursor>(argCursor, out measurementCursor)) return;
            // Every paint starts by marking the cursor hidden with an empty rectangle, so any
            // early return below leaves it unhittable until a later paint places it again.
            measurementCursor.SetProperty_Visible(false);
            measurementCursor.SetProperty_BoundingRect(TRectHelper.Create(0, 0, 0, 0));
            if (measurementCursor?.GetProperty_WaveInterface() == null) return;

            SDFInterfaces.IChart chart = measurementCursor?.GetProperty_WaveInterface()?.GetProperty_ParentChart();
            SDFInterfaces.IPlot plot = chart?.GetPlotByWave(measurementCursor.GetProperty_WaveInterface());
            if (plot == null) return;

            int x = 0, y = 0, bottom = 0;
            // Must run before the horizontal line is drawn, because it sets the YPos that line
            // reads.
            if (!GetCursorPos(measurementCursor, ref x, ref y, ref bottom, painter)) return;
            uint color;
            if ((measurementCursor?.GetProperty_WaveInterface() != null))
            {
                // The pen and font colour is the wave colour XORed with the chart background
                // colour.
                color = measurementCursor.GetProperty_WaveInterface().GetProperty_Color() ^ chart.GetProperty_DocumentOptions().GetProperty_BackgroundColor();
            }
            else
            {
                color = chart.GetProperty_DocumentOptions().GetProperty_ForegroundColor();
            }
            painter.SetPenColor(color);
            painter.SetFontColor(color);
            painter.SetPenMode(PenModeXor);
            int oldPenWidth = painter.GetPenWidth();
            SDFInterfaces.IXAxis plotAxis = plot.GetProperty_XAxis();
            // The tab and vertical line are drawn only when XVal lies in the zoomed window; for
            // XMin 0, ZoomXOffset 2 and ZoomXRange 5 that window runs from 2 to 7.
            if (MiscUtils.IsBetween(measurementCursor.GetProperty_XVal(), plotAxis.GetProperty_XMin() + plotAxis.GetProperty_ZoomXOffset(), plotAxis.GetProperty_XMin() + plotAxis.GetProperty_ZoomXOffset() + plotAxis.GetProperty_ZoomXRange()))
            {

                measurementCursor.SetProperty_Visible(true);
                // The hit rectangle covers the tab, 52 units either side of x and 155 units up
                // from y; for x 1000 and y 500 it spans 948,345 to 1052,500.
                measurementCursor.SetProperty_BoundingRect(TRectHelper.Create(x - 52, y - 155, x + 52, y));
                painter.DrawCursorTab(x, y, measurementCursor.GetProperty_Label());
                if (measurementCursor.GetProperty_Selected()) painter.SetPenWidth(2);

                painter.DrawVerticalCursorLine(y, bottom, x);
            }

            // The horizontal line does not depend on the zoom check above, only on the plot not
            // being above the chart's top index.
            if (measurementCursor.GetProperty_Selected()) painter.SetPenWidth(2);

            if (chart.GetProperty_PlotIndexByPlot(plot) >= chart.GetProperty_TopIndex())
            {
                // The line is placed YPos below the grid top, with the grid top and bottom also
                // passed in.
                painter.DrawHorizontalCursorLine(plot.GetProperty_GridLeft(), plot.GetProperty_GridRight(),
                                        plot.GetProperty_GridTop() + measurementCursor.GetProperty_YPos(),
                                        plot.GetProperty_GridTop(),
                                        plot.GetProperty_GridBottom());
            }
            // Restores pen width, colours and pen mode so primitives painted afterwards do not
            // inherit the cursor's settings.
            painter.SetPenWidth(oldPenWidth);
            painter.SetPenColor(chart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            painter.SetFontColor(chart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            painter.SetPenMode(PenModeCopy);
        }
    }

    public class TDrawStandardMeasurementCursor : TDrawMeasurementCursor
    {
        /// <summary>
        /// Places the cursor in a standard plot grid, failing when the plot has no chart or lies
        /// outside the visible window.
        /// </summary>
        protected override bool GetCursorPos(SDFInterfaces.IMeasurementCursor argCursor, ref int x, ref int y, ref int bottom, SDFInterfaces.IPainter painter)
        {
            if (argCursor?.GetProperty_WaveInterface() == null) return false;
            SDFInterfaces.IChart chart = argCursor?.GetProperty_WaveInterface()?.GetProperty_ParentChart();
            SDFInterfaces.IPlot plot = chart?.GetPlotByWave(argCursor.GetProperty_WaveInterface());
            if (plot == null) return false;

            int plotIndex = chart.GetProperty_PlotIndexByPlot(plot);
            SDFInterfaces.IPlotAxis axis = plot.GetAxisForWave(argCursor.GetProperty_WaveInterface());
            // The visible window is TopIndex through TopIndex + VisiblePlots - 1; with TopIndex 2
            // and VisiblePlots 3, only plot indices 2 to 4 pass.
            if (plotIndex < chart.GetProperty_TopIndex() || plotIndex > (chart.GetProperty_TopIndex() + chart.GetProperty_VisiblePlots() - 1))
                return false;

            // XPos is measured from the grid's left edge, so x adds GridLeft to it.
            argCursor.SetProperty_XPos(plot.GetXPosition(argCursor.GetProperty_XVal(), plot.GetProperty_GridWidth(), MiscUtils.GetValidRange(plot.GetProperty_XAxis().GetProperty_ZoomXRange())));
            x = plot.GetProperty_GridLeft() + argCursor.GetProperty_XPos();
            bottom = plot.GetProperty_GridBottom();

            if (plot.GetProperty_IsDigital() == true)
            {
                //Get digital slot in the plot
                int slots = (int)Math.Floor((plot.GetProperty_GridBottom() - plot.GetProperty_GridTop()) / 250.0);
                // Digital plots split the grid height into 250-unit slots, at least one; a
                // 900-unit grid gives floor(3.6) = 3 slots.
                slots = Math.Max(slots, 1);
                int digitalslot = MiscUtils.GetDigitalWaveVisibleSlot(argCursor.GetProperty_WaveInterface(), axis, plot.GetProperty_WaveLegend().GetProperty_TopWaveIndex());
                if ((digitalslot == -1) || (digitalslot >= slots))
                {
                    argCursor.SetProperty_YPos(-10);
                }
                else
                {
                    //Get Y position in slot based on normalized point (centered at midpoint)
                    argCursor.SetProperty_YPos(MiscUtils.GetDigitalYPosition(digitalslot, argCursor.GetProperty_YVal()));
                }
            }
            else
            {
                double yValue;
                // On a log-scaled axis the value is converted with LoggY before being mapped to a
                // position.
                if (axis.GetProperty_ScaleMode() == BasicTypes.TScaleMode.eLog)
                {
                    yValue = MiscUtils.LoggY(argCursor.GetProperty_YVal(), axis.GetProperty_LogScaleBase());
                }
                else
                {
                    yValue = argCursor.GetProperty_YVal();
                }
                // The vertical range passed in is YDivSize times YDivisions, passed through
                // GetValidRange.
                argCursor.SetProperty_YPos(plot.GetYPosition(axis, yValue, MiscUtils.GetValidRange(axis.GetProperty_YDivSize() * axis.GetProperty_YDivisions())));
            }
            // The tab's lower edge is set 10 units off the grid top.
            y = plot.GetProperty_GridTop() - 10;

            return true;
        }
    }

    public class TDrawCellularMeasurementCursor : TDrawMeasurementCursor
    {
        /// <summary>
        /// Unlike the standard variant, this performs no visible-window check, so the cursor is
        /// placed for any plot of the chart.
        /// </summary>
        protected override bool GetCursorPos(SDFInterfaces.IMeasurementCursor argCursor, ref int x, ref int y, ref int bottom, SDFInterfaces.IPainter painter)
        {
            if (argCursor?.GetProperty_WaveInterface() == null) return false;
            SDFInterfaces.IChart chart = argCursor?.GetProperty_WaveInterface()?.GetProperty_ParentChart();
            SDFInterfaces.IPlot plot = chart?.GetPlotByWave(argCursor.GetProperty_WaveInterface());
            if (plot == null) return false;

            // YPos comes from the plot's own relative position for YVal rather than from an axis
            // scale.
            argCursor.SetProperty_YPos(plot.GetState_RelativeYPosition(argCursor.GetProperty_YVal()));
            argCursor.SetProperty_XPos(plot.GetXPosition(argCursor.GetProperty_XVal(), plot.GetProperty_GridWidth(), MiscUtils.GetValidRange(plot.GetProperty_XAxis().GetProperty_ZoomXRange())));
            x = plot.GetProperty_GridLeft() + argCursor.GetProperty_XPos();
            // The vertical line runs to the full canvas height.
            bottom = painter.GetProperty_CanvasHeight_Mils();
            // For a cellular top margin of 1000, y is 835, so the tab's hit rectangle spans 680 to
            // 835 vertically.
            y = chart.GetCellularTopMargin() - 155 - 10;
            return true;
        }
    }
}
