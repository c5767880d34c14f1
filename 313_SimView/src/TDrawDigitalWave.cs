/*
 * Draws digital waves as step traces, each in its own horizontal slot of the plot grid. DrawWave
 * checks that the wave's slot fits in the grid and converts each sample to a point. It calls
 * DrawWaveSegment only when the value changes or at the last sample, so a run of equal values
 * becomes one horizontal line. DrawWaveSegment draws the step and the bands used for third-state
 * and undefined values. Clip, pen and font settings changed for the draw are restored in a finally
 * block.
 */
using System;
using System.Linq;

using SDFInterfaces;
using Rt_SimView;
using BasicTypes;

using rt_basic;
using TScaleMode = BasicTypes.TScaleMode;

using Basic;

namespace SimView
{
    public class TDrawDigitalWave : TDrawStandardWave
    {
        /// <summary>
        /// Draws the horizontal run from argPrevPoint to argPoint.X at the previous value's level,
        /// then the vertical edge to argPoint.Y. A third-state previous value is drawn as a band of
        /// three lines and an undefined one as a band of two. A vertical bar closes the band when
        /// the value leaves that state, and another opens it when the value enters it.
        /// </summary>
        private void DrawWaveSegment(double argYPrev, double argYVal, TPoint argPrevPoint, TPoint argPoint, double argYScaleFactor, SDFInterfaces.IPainter painter)
        {
            // Returns bottom minus argOffset, moved up by one device pixel when the band's
            // inclusive pixel height would be even, so the band has a single centre row. Example:
            // scale 0.1, bottom 1000, offset 50 gives top 950 and pixel rows 100 and 95. That is a
            // height of 6, which is even, so top becomes 950-10 = 940, a height of 7.
            int GetTopWithOddHeightInPixels(int argBottom, int argOffset)
            {
                int top = argBottom - argOffset;
                if (((int)Math.Round((double)argBottom * argYScaleFactor) - (int)Math.Round((double)top * argYScaleFactor) + 1) % 2 == 0)
                {
                    return top - (int)Math.Round(1d / argYScaleFactor);
                }
                return top;
            }
            void DrawLine(int x1, int y1, int x2, int y2)
            {
                painter.DoMoveTo(x1, y1); painter.DoLineTo(x2, y2);
            }
            int bottom; int middle; int top;
            if (MiscUtils.IsDigitalThirdState(argYPrev))
            {
                // The middle line sits half the band height above the bottom, with the half
                // truncated so the line leans toward the bottom.
                bottom = argPrevPoint.Y; top = GetTopWithOddHeightInPixels(bottom, BasicTypes.Consts.cDigitalThirdStateHeight); middle = bottom - (int)Math.Truncate((bottom - top) / 2d);
                DrawLine(argPrevPoint.X, top, argPoint.X, top);
                DrawLine(argPrevPoint.X, middle, argPoint.X, middle);
                DrawLine(argPrevPoint.X, bottom, argPoint.X, bottom);
                if (!MiscUtils.IsDigitalThirdState(argYVal))
                {
                    DrawLine(argPoint.X, top, argPoint.X, bottom);
                }
                DrawLine(argPoint.X, bottom, argPoint.X, argPoint.Y);
            }
            else if (MiscUtils.IsDigitalUndefined(argYPrev))
            {
                bottom = argPrevPoint.Y; top = GetTopWithOddHeightInPixels(bottom, BasicTypes.Consts.cDigitalUndefinedHeight);
                DrawLine(argPrevPoint.X, top, argPoint.X, top);
                DrawLine(argPrevPoint.X, bottom, argPoint.X, bottom);
                if (!MiscUtils.IsDigitalUndefined(argYVal))
                {
                    DrawLine(argPoint.X, top, argPoint.X, bottom);
                }
                DrawLine(argPoint.X, argPrevPoint.Y, argPoint.X, argPoint.Y);
            }
            else
            {
                DrawLine(argPrevPoint.X, argPrevPoint.Y, argPoint.X, argPrevPoint.Y);
                DrawLine(argPoint.X, argPrevPoint.Y, argPoint.X, argPoint.Y);
            }
            // Opens the band at the new point only when the value enters third state or undefined
            // from a different state. A run that stays in the state gets no opening bar here.
            if (MiscUtils.IsDigitalThirdState(argYVal) && !MiscUtils.IsDigitalThirdState(argYPrev))
            {
                bottom = argPoint.Y; top = GetTopWithOddHeightInPixels(bottom, BasicTypes.Consts.cDigitalThirdStateHeight);
                DrawLine(argPoint.X, top, argPoint.X, bottom);
            }
            else if (MiscUtils.IsDigitalUndefined(argYVal) && !MiscUtils.IsDigitalUndefined(argYPrev))
            {
                bottom = argPoint.Y;
                top = GetTopWithOddHeightInPixels(bottom, BasicTypes.Consts.cDigitalUndefinedHeight);
                DrawLine(argPoint.X, top, argPoint.X, bottom);
            }
        }
        protected override void DrawWave(SDFInterfaces.IPlottedWave argWave, int startIndex, SDFInterfaces.IPainter painter)
        {
            int pointCount = argWave.GetProperty_PointCount();
            // Nothing is drawn when the wave is empty or when every point from startIndex on is
            // already drawn.
            if (pointCount == 0 || startIndex >= pointCount)
            {
                return;
            }
            SDFInterfaces.IChart chart = argWave.GetProperty_ParentChart();
            SDFInterfaces.IPlot plot = chart.GetPlotByWave(argWave);
            SDFInterfaces.IPlotAxis axis = plot.GetAxisForWave(argWave);
            int slot = MiscUtils.GetDigitalWaveVisibleSlot(argWave, axis, plot.GetProperty_WaveLegend().GetProperty_TopWaveIndex());
            // A slot of -1 means the wave is not drawn at all.
            if (slot == -1)
            {
                return;
            }
            int gridTop = plot.GetProperty_GridTop();
            int gridBottom = plot.GetProperty_GridBottom();
            int gridLeft = plot.GetProperty_GridLeft();
            int gridRight = plot.GetProperty_GridRight();
            int gridWidth = plot.GetProperty_GridWidth();
            int gridHeight = plot.GetProperty_GridHeight();
            double cellularYMin = plot.GetProperty_CellularYMin();
            double cellularYMax = plot.GetProperty_CellularYMax();
            // Slots are 250 units tall, the same row height the legend uses for digital plots. A
            // grid shorter than 250 still gets one slot, and a wave whose slot falls below the
            // grid is not drawn. Example: a grid height of 900 gives 3 slots, numbered 0 to 2.
            int slotCount = (int)Math.Floor((double)(gridBottom - gridTop) / 250d);
            slotCount = Math.Max(slotCount, 1);
            if (slot >= slotCount)
            {
                return;
            }
            SDFInterfaces.IXAxis xAxis = plot.GetProperty_XAxis();
            Rt_SimView.TSimViewChartType chartType = chart.GetProperty_ChartType();
            TScaleMode xScaleMode = xAxis.GetProperty_XScaleMode();
            int logScaleBase = xAxis.GetProperty_LogScaleBase();
            TDataValueList dataList = IPlottedWaveExtensions.GetDataList(argWave);
            Rt_SimView.TDataType dataType = argWave.GetProperty_DataType();
            Rt_SimView.TDataType xDataType = argWave.GetProperty_XDataType();
            double zoomXOffset = xAxis.GetProperty_ZoomXOffset();
            double xMin = xAxis.GetProperty_XMin();
            double yOffset = axis.GetProperty_YOffset();
            int yDivisions = axis.GetProperty_YDivisions();
            double yScaleFactor = painter.GetProperty_YScaleFactor();
            double xRange = MiscUtils.GetValidRange(xAxis.GetProperty_ZoomXRange());
            double yRange = MiscUtils.GetValidRange((double)axis.GetProperty_YDivSize() * (double)axis.GetProperty_YDivisions());
            double prevY = 0d;
            // On a log X axis a first sample at x = 0 has no logarithm, so drawing starts at the
            // second sample. This applies only to full redraws that start at index 0.
            if (xAxis.GetProperty_XScaleMode() == TScaleMode.eLog && startIndex == 0 && pointCount > 1 && (double)IWaveExtensions.XReal(argWave, 0) == 0d)
            {
                startIndex = 1;
            }
            TRect saveClipRect = painter.GetClipRect();
            SDFInterfaces.IDocumentOptions documentOptions = chart.GetProperty_DocumentOptions();
            // Restores the saved clip rect, the foreground pen and font colour, and a pen width of
            // 10 units scaled by the X scale factor.
            void RestoreSettings()
            {
                uint foregroundColor = documentOptions.GetProperty_ForegroundColor(); painter.SetClipRect(saveClipRect); painter.SetPenColor(foregroundColor); painter.SetPenWidth((int)Math.Round(10d * painter.GetProperty_XScaleFactor())); painter.SetFontColor(foregroundColor);
            }
            painter.SetClipRect(chart.GetClipRect(gridLeft, gridTop, gridRight, Math.Min(gridBottom + 10, painter.GetProperty_CanvasHeight_Mils()), painter));
            SetPenColor(argWave, painter);
            SetPenWidth(argWave, painter);
            try
            {
                TPoint point = default; TPoint prevPoint = default;
                double minX = double.MaxValue;
                double maxX = double.MinValue;
                bool showDataPoints = documentOptions.GetProperty_ShowDataPoints();
                for (int index = startIndex; index < pointCount; index++)
                {
                    double xPlot = 0d;
                    double yPlot = 0d;
                    GetWavePlotPoint(index, chartType, xScaleMode, logScaleBase, (TScaleMode)0, 10, dataList, dataType, xDataType, ref xPlot, ref yPlot);
                    minX = Math.Min(minX, xPlot);
                    maxX = Math.Max(maxX, xPlot);
                    point.X = GetXPosition(zoomXOffset, gridWidth, xMin, xPlot, xRange, gridLeft);
                    point.Y = GetYPosition(yDivisions, gridHeight, slot, yPlot, yRange, yOffset, cellularYMin, cellularYMax, gridTop);
                    // X is clamped to 100 units beyond either grid edge. Far off-screen points
                    // stay near the clip rect, while edges that cross it are still drawn.
                    point.X = Math.Max(point.X, gridLeft - 100);
                    point.X = Math.Min(point.X, gridRight + 100);
                    if (index == startIndex)
                    {
                        painter.DoMoveTo(point.X, point.Y); prevY = yPlot; prevPoint = point;
                    }
                    else if (prevY != yPlot || index == pointCount - 1)
                    {
                        // This is reached only on a value change or at the last sample. With
                        // values 0,0,0,1 at indices 0-3, index 0 moves to its point and indices 1
                        // and 2 are skipped. Index 3 then draws one step from the index-0 point to
                        // the index-3 point.
                        DrawWaveSegment(prevY, yPlot, prevPoint, point, yScaleFactor, painter); prevY = yPlot; prevPoint = point;
                    }
                    // Data-point markers are drawn for every sample inside the grid, including
                    // samples merged into a run.
                    if (showDataPoints && MiscUtils.Inside(point.X, point.Y, gridLeft, gridTop, gridRight, gridBottom))
                    {
                        ShowDataPoint(point, painter);
                    }
                }
                // Records the last plotted point and the last index. Incremental updates pass this
                // index back as their start index.
                argWave.SetProperty_PrimaryLastPlottedX(point.X); argWave.SetProperty_PrimaryLastPlottedY(point.Y); argWave.SetProperty_LastUpdateIndex(pointCount - 1);
                if (documentOptions.GetProperty_ShowWaveSymbols())
                {
                    // minX and maxX cover only the samples the loop visited.
                    DrawDesignationSymbols(plot, xAxis, axis, argWave, slot, painter, xRange, yRange, minX, maxX);
                }
            }
            finally
            {
                RestoreSettings();
            }
        }
        protected override int GetYPosition(int argYDivisions, int argGridHeight, int argDigitalSlotNum, double argYPlot, double argYRange, double argYOffset, double argCellularYMin, double argCellularYMax, int argTop)
        {
            // The linear scale is ignored. The row depends only on the slot number and the sample
            // value, measured down from the grid top.
            return argTop + MiscUtils.GetDigitalYPosition(argDigitalSlotNum, argYPlot);
        }
    }
}
