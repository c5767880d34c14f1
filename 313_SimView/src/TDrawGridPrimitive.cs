/*
 * Draws axis ticks, grid lines and scale labels for chart X and Y axes, and is shared by the axis
 * and grid-line painters derived from it. X axes go through a linear or a log routine, which walk
 * the visible divisions or decades across the grid width. DrawYGridData sends each Y axis to a
 * digital, a log or a generic linear routine. Every routine only issues move, line and text calls
 * on the given painter, so callers set pen and font colours first. The two X routines return the
 * pen to style 0 after each styled grid line.
 */
using System;
using SDFInterfaces;
using BasicTypes;

namespace SimView
{
    public class TDrawGridPrimitive : TDrawPrimitive
    {
        /// <summary>
        /// Draws a log-scale X axis one decade at a time. Each decade is the grid width divided by
        /// the zoom range, and within it a tick is placed for each step from 1 to below the log
        /// base, at the fraction LoggN(step, base) of a decade. Grid lines reach argMajorTickStopY,
        /// short ticks reach argMinorTickStopY, and labels sit at argTextYPosition.
        /// </summary>
        protected void DrawLogXAxisGrid(IChart argChart, int argLeft, int argRight, int argTickStartY, int argMinorTickStopY, int argMajorTickStopY, int argTextYPosition, IPlot argPlot, IPainter painter)
        {
            IXAxis xAxis = argPlot.GetProperty_XAxis();
            double zoomRange = MiscUtils.GetValidRange(xAxis.GetProperty_ZoomXRange());
            double minValue = xAxis.GetProperty_XMin() + xAxis.GetProperty_ZoomXOffset();
            double maxValue = xAxis.GetProperty_XMax() + xAxis.GetProperty_ZoomXOffset();
            // Example: a 6000-unit grid zoomed to a range of 3 gives a decadeWidth of 2000.
            int decadeWidth = (int)Math.Round((double)(argRight - argLeft) / zoomRange);
            // The rounded term subtracts minValue from the very sum that defines it, so the term
            // is zero and originX equals argLeft.
            int originX = argLeft - (int)Math.Round((xAxis.GetProperty_XMin() + xAxis.GetProperty_ZoomXOffset() - minValue) * (double)decadeWidth);
            // Sets how many decades are skipped between step-1 labels. A decadeWidth of 300 gives
            // 625/300 = 2, so labels land on decades 0, 3 and 6; any width above 625 gives 0,
            // which labels every decade.
            int labelSkip = 625 / Math.Max(decadeWidth, 1);
            // Holds the right edge of the last drawn label, so zoomed-in labels can keep clear of
            // it.
            int lastTextRight = 0;
            string tickLabel = string.Empty;
            // The bound is inclusive, so one decade past the rounded-down span is also walked;
            // ticks beyond argRight are dropped by the range test below.
            for (int decade = 0; decade <= MiscUtils.RoundDown(maxValue - minValue); ++decade)
            {
                // Marks the start of the next decade, which is the right limit a zoomed-in label
                // must clear.
                int nextDecadeX = originX + decadeWidth * (decade + 1);
                for (int step = 1; step < xAxis.GetProperty_LogScaleBase(); ++step)
                {
                    int tickX = originX + (int)Math.Round((double)decadeWidth * ((double)decade + MiscUtils.LoggN(step, xAxis.GetProperty_LogScaleBase())));
                    // Ticks outside the grid are neither drawn nor labelled.
                    if (tickX >= argLeft && tickX <= argRight)
                    {
                        painter.DoMoveTo(tickX, argTickStartY);
                        // A full grid line is drawn at each decade start, or at every step when
                        // the view spans at most one decade. This needs either the all-plots view
                        // or the plot's X grid turned on, and the plot's grid style applies only
                        // outside the all-plots view.
                        if ((step == 1 || zoomRange <= 1.0) && (argChart.GetProperty_View() == TChartView.eAllPlots || argPlot.GetProperty_XGrid()))
                        {
                            if (argChart.GetProperty_View() != TChartView.eAllPlots)
                                painter.SetPenStyle(argPlot.GetProperty_GridStyle());
                            painter.DoLineTo(tickX, argMajorTickStopY);
                            painter.SetPenStyle(0);
                            // After the grid line the pen goes back to style 0, and the short tick
                            // is drawn again from the tick start.
                            painter.DoMoveTo(tickX, argTickStartY);
                            painter.DoLineTo(tickX, argMinorTickStopY);
                        }
                        else if (argChart.GetProperty_View() == TChartView.eAllPlots || step == 1 || zoomRange <= 1.0 || argPlot.GetProperty_MinorGrid())
                        {
                            painter.DoLineTo(tickX, argMinorTickStopY);
                        }
                        tickLabel = MiscUtils.AxisValToEng(minValue + (double)decade + MiscUtils.LoggN(step, xAxis.GetProperty_LogScaleBase()), minValue, maxValue, xAxis.GetProperty_XScaleMode(), 3, xAxis.GetProperty_LogScaleBase());
                        // Units are added to each tick label in the all-plots view or when axis
                        // titles are hidden; in the single-plot view with titles shown, the title
                        // carries the units instead.
                        if (argChart.GetProperty_View() == TChartView.eAllPlots || !argChart.GetProperty_DocumentOptions().GetProperty_ShowAxisLabels())
                            tickLabel = MiscUtils.AppendUnit(tickLabel, xAxis.GetUnitsString());
                        int textWidth = painter.GetTextWidth(tickLabel);
                        int textX = tickX - textWidth / 2;
                        // A label is drawn for a step-1 tick on a decade that matches labelSkip.
                        // When zoomed to one decade or less, a label is also drawn if it starts
                        // more than 60 units past the previous label and, allowing a 60-unit gap
                        // plus half its own width, ends before the next decade.
                        if ((step == 1 && decade % (labelSkip + 1) == 0) || (zoomRange <= 1.0 && textX > lastTextRight + 60 && textX + textWidth + 60 < nextDecadeX - textWidth / 2))
                        {
                            painter.DoTextOut(textX, argTextYPosition, tickLabel);
                            // Each labelled tick also gets a 60-unit mark from the tick start, and
                            // lastTextRight moves to that label's right edge.
                            painter.DoMoveTo(tickX, argTickStartY);
                            painter.DoLineTo(tickX, argTickStartY + 60);
                            lastTextRight = textX + textWidth;
                        }
                    }
                }
            }
            // The axis title, with units in brackets, is centred on the plot grid one tick-label
            // height past the label row. That height comes from the last label built, which is
            // empty if no tick fell inside the grid.
            if (argChart.GetProperty_View() == TChartView.ePlot && argChart.GetProperty_DocumentOptions().GetProperty_ShowAxisLabels())
            {
                string axisLabel = xAxis.GetProperty_XAxisLabel() + " (" + xAxis.GetUnitsString() + ")";
                painter.DoTextOut(argPlot.GetProperty_GridLeft() + (argPlot.GetProperty_GridRight() - painter.GetTextWidth(axisLabel) - argPlot.GetProperty_GridLeft()) / 2, argTextYPosition + painter.GetTextHeight(tickLabel), axisLabel);
            }
        }
        /// <summary>
        /// Draws a linear X axis by stepping across the grid in argDivWidth units from a start
        /// point shifted by the zoom offset. It keeps the division index i and its scale value
        /// axisValue in step with x. Interior divisions get a tick and an optional grid line,
        /// visible divisions may get a label, and minor ticks fill each division when the plot
        /// enables them.
        /// </summary>
        protected void DrawLinearXAxisGrid(IChart argChart, int argLeft, int argRight, int argTickStartY, int argMinorTickStopY, int argMajorTickStopY, int argTextYPosition, int argDivWidth, IPlot argPlot, IPainter painter)
        {
            IXAxis xAxis = argPlot.GetProperty_XAxis();
            // Sets how many divisions are skipped between labels so that each label field, plus
            // 100 units, fits. A field width of 500 with 200-unit divisions gives 600/200 = 3,
            // which labels every fourth division.
            int mySkipCount = (argChart.GetState_XScaleFieldWidth() + 100) / Math.Max(1, argDivWidth);
            double axisValue = xAxis.GetProperty_XMin() + xAxis.GetProperty_XOffset();
            // The starting x is argLeft moved by the difference between offset and zoom offset,
            // scaled to grid units, so it can fall on either side of argLeft.
            int x = argLeft + (int)Math.Round((xAxis.GetProperty_XOffset() - xAxis.GetProperty_ZoomXOffset()) * (argRight - argLeft) / xAxis.GetProperty_ZoomXRange());
            int i = 0;

            // The local function captures x, i and axisValue, so it always reads the values the
            // loops below have reached.
            void DrawStep()
            {
                // Only divisions strictly between the first and the last get a tick and grid line;
                // index 0 and index XDivisions can be labelled but get no line here.
                if (i > 0 && i < xAxis.GetProperty_XDivisions())
                {
                    painter.DoMoveTo(x, argTickStartY);
                    if (argChart.GetProperty_View() == TChartView.eAllPlots)
                        painter.DoLineTo(x, argMajorTickStopY);
                    else if (argPlot != null && argPlot.GetProperty_XGrid())
                    {
                        painter.SetPenStyle(argPlot.GetProperty_GridStyle());
                        painter.DoLineTo(x, argMajorTickStopY);
                        painter.SetPenStyle(0);
                    }
                    painter.DoMoveTo(x, argTickStartY);
                    painter.DoLineTo(x, argMinorTickStopY);
                }
                // The label range runs from XMin+XOffset across XDivisions divisions of XDivSize,
                // and the precision comes from the plot.
                string tickLabel = MiscUtils.AxisValToEng(axisValue, xAxis.GetProperty_XMin() + xAxis.GetProperty_XOffset(), xAxis.GetProperty_XMin() + xAxis.GetProperty_XOffset() + (double)xAxis.GetProperty_XDivisions() * xAxis.GetProperty_XDivSize(), xAxis.GetProperty_XScaleMode(), argPlot.GetMaxXAxisPrecision(), xAxis.GetProperty_LogScaleBase());
                if (argChart.GetProperty_View() == TChartView.eAllPlots || !argChart.GetProperty_DocumentOptions().GetProperty_ShowAxisLabels())
                    tickLabel = MiscUtils.AppendUnit(tickLabel, xAxis.GetUnitsString());
                // Labels go on divisions whose index is a multiple of mySkipCount+1, counted from
                // the unclipped start, and each labelled division gets a 60-unit mark.
                if (i % (mySkipCount + 1) == 0)
                {
                    painter.DoTextOut(x - painter.GetTextWidth(tickLabel) / 2, argTextYPosition, tickLabel);
                    painter.DoMoveTo(x, argTickStartY);
                    painter.DoLineTo(x, argTickStartY + 60);
                }
                // Minor ticks fill the division to the right of x, except after the last division.
                if (i < xAxis.GetProperty_XDivisions() && argPlot != null && argPlot.GetProperty_MinorGrid())
                    DrawMinorTicks(x, argLeft, argRight, argTickStartY, argMinorTickStopY, argDivWidth, painter);
            }

            // Skips divisions left of the grid while advancing i and axisValue with x, so labels
            // stay aligned. A positive argDivWidth is needed for this loop to end.
            while (x < argLeft)
            {
                x += argDivWidth;
                i++;
                axisValue += xAxis.GetProperty_XDivSize();
            }
            // Draws minor ticks for the division just before the first one drawn, which the main
            // loop does not cover; DrawMinorTicks drops any that fall left of the grid.
            if (argPlot != null && argPlot.GetProperty_MinorGrid())
                DrawMinorTicks(x - argDivWidth, argLeft, argRight, argTickStartY, argMinorTickStopY, argDivWidth, painter);
            while (x <= argRight)
            {
                DrawStep();
                x += argDivWidth;
                i++;
                axisValue += xAxis.GetProperty_XDivSize();
            }
            // The axis title is drawn only in the single-plot view with axis titles shown, and
            // units are bracketed only when they are non-empty.
            if (argChart.GetProperty_View() != TChartView.ePlot || !argChart.GetProperty_DocumentOptions().GetProperty_ShowAxisLabels())
                return;
            string axisLabel = xAxis.GetProperty_XAxisLabel();
            if (!string.IsNullOrEmpty(xAxis.GetUnitsString()))
                axisLabel = axisLabel + " (" + xAxis.GetUnitsString() + ")";
            if (string.IsNullOrEmpty(axisLabel))
                return;
            // The title is centred on the plot grid, 60 units plus one text height past the grid
            // bottom.
            painter.DoTextOut(argPlot.GetProperty_GridLeft() + (argPlot.GetProperty_GridRight() - painter.GetTextWidth(axisLabel) - argPlot.GetProperty_GridLeft()) / 2, argPlot.GetProperty_GridBottom() + 60 + painter.GetTextHeight(axisLabel), axisLabel);
        }

        /// <summary>
        /// Draws four minor ticks at fifths of a division starting at argX, skipping any outside
        /// argLeft to argRight. With a 500-unit division the integer offsets are 100, 200, 300 and
        /// 400.
        /// </summary>
        private void DrawMinorTicks(int argX, int argLeft, int argRight, int argTickStartY, int argMinorTickStopY, int argDivWidth, IPainter painter)
        {
            for (int index = 1; index < 5; ++index)
            {
                int x = argX + index * argDivWidth / 5;
                if (x >= argLeft && x <= argRight)
                {
                    painter.DoMoveTo(x, argTickStartY);
                    painter.DoLineTo(x, argMinorTickStopY);
                }
            }
        }

        /// <summary>
        /// Generic tick and label routine for either axis. For an X axis, y is fixed at
        /// argAxisPosition and ticks run towards lower y by the tick length; for a Y axis, x is
        /// fixed and ticks run towards higher x. Major positions are argStart plus index times
        /// (argStop−argStart)/argMajorDivisions, for index 0 up to argMajorDivisions inclusive, and
        /// each label value is argMinScale plus index times argDivSize.
        /// </summary>
        protected void DrawGridData(int argStart, int argStop, int argAxisPosition, int argMajorTickLength, int argMinorTickLength, int argMajorDivisions, int argMinorDivisions, int argLogBase, TScaleMode argScaleMode, bool isXAxis, bool showMajor, bool showMinor, bool showFirst, IPainter painter, bool showScale, int argPrecision, double argMinScale, double argMaxScale, double argDivSize, bool showUnits, string argUnitStr)
        {
            int x1 = 0;
            int x2 = 0;
            int y1 = 0;
            int y2 = 0;
            if (isXAxis)
                y1 = argAxisPosition;
            else
                x1 = argAxisPosition;
            double majorStep = (double)(argStop - argStart) / (double)argMajorDivisions;
            for (int index = 0; index <= argMajorDivisions; ++index)
            {
                // When showFirst is false, index 0 is dropped entirely, including its label.
                if (showFirst || index != 0)
                {
                    if (isXAxis)
                        y2 = argAxisPosition - argMajorTickLength;
                    else
                        x2 = argAxisPosition + argMajorTickLength;
                    if (showMajor)
                    {
                        if (isXAxis)
                        {
                            x1 = argStart + (int)Math.Round((double)index * majorStep);
                            x2 = x1;
                        }
                        else
                        {
                            y1 = argStart + (int)Math.Round((double)index * majorStep);
                            y2 = y1;
                        }
                        painter.DoMoveTo(x1, y1);
                        painter.DoLineTo(x2, y2);
                        // On an X axis the label gets a 60-unit mark and is centred 60 units past
                        // the tick. On a Y axis it is right-aligned 60 units left of the axis and
                        // centred on the tick.
                        if (showScale)
                        {
                            string scaleLabel = MiscUtils.AxisValToEng(argMinScale + (double)index * argDivSize, argMinScale, argMaxScale, argScaleMode, argPrecision, argLogBase);
                            if (showUnits)
                                scaleLabel = MiscUtils.AppendUnit(scaleLabel, argUnitStr);
                            if (isXAxis)
                            {
                                painter.DoMoveTo(x1, argAxisPosition);
                                painter.DoLineTo(x1, argAxisPosition + 60);
                                painter.DoTextOut(x1 - painter.GetTextWidth(scaleLabel) / 2, y1 + 60, scaleLabel);
                            }
                            else
                                painter.DoTextOut(argAxisPosition - painter.GetTextWidth(scaleLabel) - 60, y1 - painter.GetTextHeight(scaleLabel) / 2, scaleLabel);
                        }
                    }
                    // Minor ticks fill the division before each major index, so index 0 has none.
                    if (showMinor && index != 0)
                    {
                        if (isXAxis)
                            y2 = argAxisPosition - argMinorTickLength;
                        else
                            x2 = argAxisPosition + argMinorTickLength;
                        // Linear mode draws argMinorDivisions−1 ticks. For example, a majorStep of
                        // 400 with 5 minor divisions puts index 2's ticks at argStart+480, 560,
                        // 640 and 720.
                        if (argScaleMode == TScaleMode.eLinear)
                        {
                            for (int minorIndex = 1; minorIndex < argMinorDivisions; ++minorIndex)
                            {
                                if (isXAxis)
                                {
                                    x1 = argStart + (int)Math.Round(majorStep * ((double)(index - 1) + (double)minorIndex / (double)argMinorDivisions));
                                    x2 = x1;
                                }
                                else
                                {
                                    y1 = argStart + (int)Math.Round(majorStep * ((double)(index - 1) + (double)minorIndex / (double)argMinorDivisions));
                                    y2 = y1;
                                }
                                painter.DoMoveTo(x1, y1);
                                painter.DoLineTo(x2, y2);
                            }
                        }
                        else if (argScaleMode == TScaleMode.eLog)
                        {
                            // Log mode draws ticks for 2 up to below argLogBase, at LoggN
                            // fractions of the division.
                            for (int minorIndex = 2; minorIndex < argLogBase; ++minorIndex)
                            {
                                if (isXAxis)
                                {
                                    x1 = argStart + (int)Math.Round(majorStep * ((double)(index - 1) + MiscUtils.LoggN(minorIndex, argLogBase)));
                                    x2 = x1;
                                }
                                else
                                {
                                    y1 = argStart + (int)Math.Round(majorStep * ((double)(index - 1) + MiscUtils.LoggN(minorIndex, argLogBase)));
                                    y2 = y1;
                                }
                                painter.DoMoveTo(x1, y1);
                                painter.DoLineTo(x2, y2);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Picks the Y routine for an axis. Digital plots get one tick per wave field, log axes get
        /// the log routine, and all others go to DrawGridData with YDivisions majors and 5 minors.
        /// Both analogue routes span from the plot's grid bottom to its grid top, and the log route
        /// ignores showFirst and argDivSize.
        /// </summary>
        protected void DrawYGridData(IPlotAxis argAxis, int argAxisPosition, int argMajorTickLength, int argMinorTickLength, bool showMajor, bool showMinor, bool showFirst, IPainter painter, bool showScale, int argPrecision, double argMinScale, double argMaxScale, double argDivSize, bool showUnits, string argUnitStr)
        {
            IPlot parentPlot = argAxis.GetProperty_ParentPlot();
            if (parentPlot.GetProperty_IsDigital())
            {
                DrawDigitalYGridData(argAxis, argAxisPosition, argMajorTickLength, showMajor, painter);
            }
            else if (argAxis.GetProperty_ScaleMode() == TScaleMode.eLog)
            {
                DrawYLogGridData(parentPlot.GetProperty_GridBottom(), parentPlot.GetProperty_GridTop(), argAxisPosition, argMajorTickLength, argMinorTickLength, argAxis.GetProperty_LogScaleBase(), argAxis.GetProperty_ScaleMode(), showMajor, showMinor, painter, showScale, argPrecision, argMinScale, argMaxScale, showUnits, argUnitStr);
            }
            else
            {
                DrawGridData(parentPlot.GetProperty_GridBottom(), parentPlot.GetProperty_GridTop(), argAxisPosition, argMajorTickLength, argMinorTickLength, argAxis.GetProperty_YDivisions(), 5, argAxis.GetProperty_LogScaleBase(), argAxis.GetProperty_ScaleMode(), false, showMajor, showMinor, showFirst, painter, showScale, argPrecision, argMinScale, argMaxScale, argDivSize, showUnits, argUnitStr);
            }
        }
        /// <summary>
        /// Draws one major tick per digital wave field, starting from the grid top and moving
        /// towards higher y in steps of cDigitalWaveFieldHeight.
        /// </summary>
        protected void DrawDigitalYGridData(IPlotAxis argAxis, int argAxisPosition, int argMajorTickLength, bool showMajor, IPainter painter)
        {
            IPlot parentPlot = argAxis.GetProperty_ParentPlot();
            int y = parentPlot.GetProperty_GridTop();
            // The count is the grid height divided by 250, at least 1 but never more than the wave
            // count. A height of 1000 with 3 waves gives min(4, 3) = 3 ticks, and zero waves gives
            // none.
            int lineCount = (int)Math.Floor((double)(parentPlot.GetProperty_GridBottom() - y) / 250.0);
            lineCount = Math.Max(lineCount, 1);
            lineCount = Math.Min(lineCount, argAxis.GetProperty_WaveCount());
            int tickEnd = argAxisPosition + argMajorTickLength;
            if (!showMajor)
                return;
            for (int index = 1; index <= lineCount; ++index)
            {
                painter.DoMoveTo(argAxisPosition, y + index * BasicTypes.Consts.cDigitalWaveFieldHeight);
                painter.DoLineTo(tickEnd, y + index * BasicTypes.Consts.cDigitalWaveFieldHeight);
            }
        }
        /// <summary>
        /// Draws a log Y axis whose argMinScale and argMaxScale are treated as exponents of
        /// argLogBase. Major ticks step by MiscUtils.MagnitudeMultiplier of the exponent span. If
        /// that step is at least 1, they are placed at whole steps of exponent; otherwise the range
        /// is converted to absolute values and stepped through those. Each pass also draws minor
        /// ticks for the interval from the previous value to the current one.
        /// </summary>
        protected void DrawYLogGridData(int argStart, int argStop, int argAxisPosition, int argMajorTickLength, int argMinorTickLength, int argLogBase, TScaleMode argScaleMode, bool showMajor, bool showMinor, IPainter painter, bool showScale, int argPrecision, double argMinScale, double argMaxScale, bool showUnits, string argUnitStr)
        {
            int x1 = argAxisPosition;
            int x2 = argAxisPosition + argMajorTickLength;
            double stepSize = MiscUtils.MagnitudeMultiplier(argMaxScale - argMinScale);
            if (stepSize >= 1.0)
            {
                // The first candidate is the step multiple at or below argMinScale. Values below
                // the minimum are not drawn, but they still become prevScaleVal.
                double currentScaleVal = (double)(int)Math.Floor(argMinScale / stepSize) * stepSize;
                double prevScaleVal = currentScaleVal;
                // Example: with min 0, max 3 and a step of 1, majors fall at 0, 1, 2 and 3. The
                // loop also visits 4, whose major tick is suppressed and whose minor ticks above 3
                // fall outside the range. On the first pass prev equals current, so that minor
                // interval has no width.
                do
                {
                    if (currentScaleVal >= argMinScale)
                    {
                        // Maps the exponent linearly onto the range argStart to argStop.
                        int offset = (int)Math.Round((double)(argStop - argStart) * (currentScaleVal - argMinScale) / (argMaxScale - argMinScale));
                        int y1 = argStart + offset;
                        int y2 = y1;
                        if (showMajor && currentScaleVal <= argMaxScale)
                        {
                            painter.DoMoveTo(x1, y1);
                            painter.DoLineTo(x2, y2);
                            if (showScale)
                            {
                                string scaleLabel = MiscUtils.AxisValToEng(currentScaleVal, argMinScale, argMaxScale, argScaleMode, argPrecision, argLogBase);
                                if (showUnits)
                                    scaleLabel = MiscUtils.AppendUnit(scaleLabel, argUnitStr);
                                painter.DoTextOut(argAxisPosition - painter.GetTextWidth(scaleLabel) - 60, y1 - painter.GetTextHeight(scaleLabel) / 2, scaleLabel);
                            }
                        }
                        // Minor ticks receive absolute values, found by raising the log base to
                        // the previous and current exponents.
                        if (showMinor)
                            DrawYLogMinorGridData(Math.Pow((double)argLogBase, prevScaleVal), Math.Pow((double)argLogBase, currentScaleVal), argStart, argStop, argAxisPosition, argMinorTickLength, argLogBase, painter, argMinScale, argMaxScale);
                    }
                    prevScaleVal = currentScaleVal;
                    currentScaleVal += stepSize;
                } while (currentScaleVal <= argMaxScale + stepSize);
            }
            else
            {
                // Here the exponent span is smaller than one step, so absolute values base^min and
                // base^max are stepped instead. Positions are converted back through LoggY, and
                // labels format the absolute value linearly in base 10.
                double absMin = Math.Pow((double)argLogBase, argMinScale);
                double absMax = Math.Pow((double)argLogBase, argMaxScale);
                stepSize = MiscUtils.MagnitudeMultiplier(absMax - absMin);
                double currentScaleVal = (double)(int)Math.Floor(absMin / stepSize) * stepSize;
                double prevScaleVal = currentScaleVal;
                do
                {
                    if (currentScaleVal >= absMin)
                    {
                        int offset = (int)Math.Round((double)(argStop - argStart) * (MiscUtils.LoggY(currentScaleVal, argLogBase) - argMinScale) / (argMaxScale - argMinScale));
                        int y1 = argStart + offset;
                        int y2 = y1;
                        if (showMajor && currentScaleVal <= absMax)
                        {
                            painter.DoMoveTo(x1, y1);
                            painter.DoLineTo(x2, y2);
                            if (showScale)
                            {
                                string scaleLabel = MiscUtils.AxisValToEng(currentScaleVal, argMinScale, argMaxScale, TScaleMode.eLinear, argPrecision, 10);
                                if (showUnits)
                                    scaleLabel = MiscUtils.AppendUnit(scaleLabel, argUnitStr);
                                painter.DoTextOut(argAxisPosition - painter.GetTextWidth(scaleLabel) - 60, y1 - painter.GetTextHeight(scaleLabel) / 2, scaleLabel);
                            }
                        }
                        if (showMinor)
                            DrawYLogMinorGridData(prevScaleVal, currentScaleVal, argStart, argStop, argAxisPosition, argMinorTickLength, argLogBase, painter, argMinScale, argMaxScale);
                    }
                    prevScaleVal = currentScaleVal;
                    currentScaleVal += stepSize;
                } while (currentScaleVal <= absMax + stepSize);
            }
        }
        /// <summary>
        /// Draws nine minor ticks at tenths of the absolute interval absMin to absMax. Each is
        /// positioned by LoggY in exponent units and drawn only if it lies strictly inside
        /// argMinScale to argMaxScale; for example, 10 to 100 gives the values 19, 28 and so on up
        /// to 91.
        /// </summary>
        protected void DrawYLogMinorGridData(double absMin, double absMax, int argStart, int argStop, int argAxisPosition, int argMinorTickLength, int argLogBase, IPainter painter, double argMinScale, double argMaxScale)
        {
            int x1 = argAxisPosition;
            int x2 = argAxisPosition + argMinorTickLength;
            double step = (absMax - absMin) / 10.0;
            for (int index = 1; index <= 9; ++index)
            {
                double logValue = MiscUtils.LoggY(absMin + step * (double)index, argLogBase);
                if (logValue > argMinScale && logValue < argMaxScale)
                {
                    int offset = (int)Math.Round((double)(argStop - argStart) * (logValue - argMinScale) / (argMaxScale - argMinScale));
                    int y1 = argStart + offset;
                    int y2 = y1;
                    painter.DoMoveTo(x1, y1);
                    painter.DoLineTo(x2, y2);
                }
            }
        }
    }
}
