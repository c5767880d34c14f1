/*
 * A chart wave: it stores its points in a TDataValueList and turns them into plot coordinates
 * using the chart type, scale modes, log base and data types of its parent chart, which it reads
 * again on each query. The Ex accessors return the stored real and imaginary X and Y components,
 * or 0.0 for a component the list does not hold. GetXPlotPoint and GetYPlotPoint underlie the
 * interpolated lookups, bounds, extrema and edge measurements. Every mutator clears xYDataValid so
 * GetState_MinMax rebuilds its cached bounds. Rise and fall time chain GetMinimum, GetMaximum, a
 * 150-bin histogram in CalcBaseTopValue, and 10/50/90% level crossings found by FindXFromY,
 * FindPreXFromY and FindPostXFromY.
 */
using System;
using System.Collections.Generic;
using SDFInterfaces;
using Rt_SimView;
using BasicTypes;

namespace SimView
{
    public class TWave : TPrimitive, IWave, ISimViewWave
    {
        // Slots of the host's wave interfaces no one uses.
        public void DoNotUse_GetProperty_Point_15() { }
        public void DoNotUse_GetDataList_50() { }
        public void DoNotUse_GetDataIndeces_51() { }

        /// <summary>
        /// Source of chart type, scale modes, log base and data types for every plot calculation;
        /// the constructor already reads it, so it must be usable from construction on.
        /// </summary>
        SDFInterfaces.IChart parentChart;
        string name;

        protected string suffix;
        /// <summary>
        /// Holds the point components; which of X real, X imaginary, Y real, Y imaginary and Y
        /// phase exist is fixed by SetIndices, and the Has* flags gate every get and set below.
        /// </summary>
        protected TDataValueList data;
        protected string hint;
        protected string yUnits;
        protected string xUnits;

        /// <summary>
        /// Marks the cached minX..maxY as current; only a recompute over at least one point sets
        /// it, and every setter, InsertPoint and ClearPoints clear it.
        /// </summary>
        private bool xYDataValid;
        /// <summary>
        /// X mode, Y mode and log base used for the last recompute; if any differs on the next
        /// GetState_MinMax call the bounds are rebuilt even while xYDataValid is true.
        /// </summary>
        private BasicTypes.TScaleMode lastXScaleMode;
        private BasicTypes.TScaleMode lastYScaleMode;
        private int lastLogScaleBase;
        /// <summary>
        /// Cached plot-space bounds; after a recompute over an empty wave they keep the sentinels
        /// 1E+20 and -1E+20, so min is above max.
        /// </summary>
        private double minX;
        private double maxX;
        private double minY;
        private double maxY;

        /// <summary>
        /// Primary Y data type handed to MiscUtils.ConvertYNumber; XDataType below is handed to
        /// MiscUtils.ConvertNumber for X plot values.
        /// </summary>
        public TDataType DataType;
        public TDataType XDataType;

        /// <summary>
        /// xUnits is left null here; GetProperty_XUnits maps that to an empty string while the
        /// XUnits property returns it as is.
        /// </summary>
        public TWave(SDFInterfaces.IChart argChart, string argName, bool argXComplexFlag, bool argYComplexFlag)
            : base()
        {
            this.primitiveId = BasicTypes.TPrimitiveId.ePrimitive_Wave;
            this.name = argName;
            this.suffix = "";
            this.data = new TDataValueList();
            this.hint = "";
            this.yUnits = "";
            this.parentChart = argChart;

            this.xYDataValid = false;
            this.lastXScaleMode = BasicTypes.TScaleMode.eLinear;
            this.lastYScaleMode = BasicTypes.TScaleMode.eLinear;
            this.lastLogScaleBase = 10;

            // ParentChart reads the parentChart field, so that field has to be assigned before
            // these two data types are copied from the chart.
            this.DataType = ParentChart.GetProperty_PrimaryYDataType();
            this.XDataType = ParentChart.GetProperty_XDataType();

            // Decides which components the list will hold; until it runs, the Has* checks in the
            // accessors decide nothing useful for this wave.
            SetDataIndeces(argXComplexFlag, argYComplexFlag);
        }

        public IChart GetProperty_ParentChart()
        {
            return parentChart;
        }

        public void SetProperty_ParentChart(IChart value)
        {
            this.parentChart = value;
        }

        public ISimViewChart GetProperty_ParentChartIntf()
        {
            ISimViewChart result;
            // The result is whatever Utils.Supports writes to its out parameter for the parent
            // chart.
            Utils.Supports(this.parentChart, out result);
            return result;
        }

        public string GetProperty_Name()
        {
            // Null fields come back as empty strings here, while the IWave properties further down
            // return the raw field.
            return this.name ?? string.Empty;
        }

        public void SetProperty_Name(string value)
        {
            this.name = value;
        }

        public string GetProperty_YUnits()
        {
            return this.yUnits ?? string.Empty;
        }

        public void SetProperty_YUnits(string value)
        {
            this.yUnits = value;
        }

        public string GetProperty_XUnits()
        {
            return this.xUnits ?? string.Empty;
        }

        public void SetProperty_XUnits(string value)
        {
            this.xUnits = value;
        }

        public string GetProperty_Hint()
        {
            return this.hint ?? string.Empty;
        }

        public virtual void SetProperty_Hint(string value)
        {
            this.hint = value;
        }

        public TDataType GetProperty_DataType()
        {
            return DataType;
        }

        public void SetProperty_DataType(TDataType value)
        {
            DataType = value;
        }

        public TDataType GetProperty_XDataType()
        {
            return XDataType;
        }

        public void SetProperty_XDataType(TDataType value)
        {
            XDataType = value;
        }

        public int GetProperty_PointCount()
        {
            return data.PointCount;
        }

        public float GetProperty_XReal(int index)
        {
            // Narrowing through double to float drops precision beyond float range and digits; the
            // Ex variant keeps the full TDataValue.
            return (float)(double)GetProperty_XRealEx(index);
        }

        public TDataValue GetProperty_XRealEx(int index)
        {
            // A component the list does not hold reads as 0.0 for any index without touching the
            // list, so real-only waves report zero imaginary parts.
            if (data.HasXReal)
            {
                return data.GetXReal(index);
            }
            else
            {
                return 0.0;
            }
        }

        public float GetProperty_XImag(int index)
        {
            return (float)(double)GetProperty_XImagEx(index);
        }

        public TDataValue GetProperty_XImagEx(int index)
        {
            if (data.HasXImag)
            {
                return data.GetXImag(index);
            }
            else
            {
                return 0.0;
            }
        }

        public float GetProperty_XPlot(int index)
        {
            return (float)(double)GetProperty_XPlotEx(index);
        }

        /// <summary>
        /// Uses the chart's current X mode, log base and chart type, so the same index can yield
        /// different plot values after the chart's axes change.
        /// </summary>
        public TDataValue GetProperty_XPlotEx(int index)
        {
            BasicTypes.TScaleMode scaleMode = BasicTypes.TScaleMode.eLinear;
            int logScaleBase = 0;
            // The initial values are only placeholders; GetXScaleMode overwrites both from the
            // chart.
            GetXScaleMode(ref scaleMode, ref logScaleBase);
            return GetXPlotPoint(index, ParentChart.GetProperty_ChartType(), scaleMode, logScaleBase);
        }

        // The scales a wave is drawn on are its chart's: the X axis's mode and log base, the Y mode.
        public void GetXScaleMode(ref BasicTypes.TScaleMode argXScaleMode, ref int argXLogScaleBase)
        {
            argXScaleMode = ParentChart.GetProperty_XScaleMode();
            argXLogScaleBase = ParentChart.GetProperty_LogScaleBase();
        }

        public void GetYScaleMode(ref BasicTypes.TScaleMode argYScaleMode, ref int argYLogScaleBase)
        {
            argYScaleMode = ParentChart.GetProperty_YScaleMode();
            argYLogScaleBase = ParentChart.GetProperty_LogScaleBase();
        }

        public float GetProperty_YReal(int index)
        {
            return (float)(double)GetProperty_YRealEx(index);
        }

        public TDataValue GetProperty_YRealEx(int index)
        {
            if (data.HasYReal)
            {
                return data.GetYReal(index);
            }
            else
            {
                return 0.0;
            }
        }

        public float GetProperty_YImag(int index)
        {
            return (float)(double)GetProperty_YImagEx(index);
        }

        public TDataValue GetProperty_YImagEx(int index)
        {
            if (data.HasYImag)
            {
                return data.GetYImag(index);
            }
            else
            {
                return 0.0;
            }
        }

        public float GetProperty_YPlot(int index)
        {
            return (float)(double)GetProperty_YPlotEx(index);
        }

        public TDataValue GetProperty_YPlotEx(int index)
        {
            // Reads the Y mode and log base straight from the chart, the same values GetYScaleMode
            // would return.
            return GetYPlotPoint(index, ParentChart.GetProperty_ChartType(), ParentChart.GetProperty_YScaleMode(), ParentChart.GetProperty_LogScaleBase());
        }

        public void SetProperty_XReal(int index, float value)
        {
            SetProperty_XRealEx(index, (double)value);
        }

        /// <summary>
        /// A value for a component the wave lacks is dropped, yet the min/max cache is still
        /// invalidated.
        /// </summary>
        public void SetProperty_XRealEx(int index, TDataValue value)
        {
            if (data.HasXReal)
            {
                data.SetXReal(index, value);
            }

            // Any data change can move the plot bounds, so GetState_MinMax must recompute on its
            // next call.
            xYDataValid = false;
        }

        public void SetProperty_XImag(int index, float value)
        {
            SetProperty_XImagEx(index, (double)value);
        }

        public void SetProperty_XImagEx(int index, TDataValue value)
        {
            if (data.HasXImag)
            {
                data.SetXImag(index, value);
            }

            xYDataValid = false;
        }

        public void SetProperty_YReal(int index, float value)
        {
            SetProperty_YRealEx(index, (double)value);
        }

        public void SetProperty_YRealEx(int index, TDataValue value)
        {
            if (data.HasYReal)
            {
                data.SetYReal(index, value);
            }

            xYDataValid = false;
        }

        public void SetProperty_YImag(int index, float value)
        {
            SetProperty_YImagEx(index, (double)value);
        }

        public void SetProperty_YImagEx(int index, TDataValue value)
        {
            if (data.HasYImag)
            {
                data.SetYImag(index, value);
            }

            xYDataValid = false;
        }

        /// <summary>
        /// Linear interpolation in plot space: scans neighbouring point pairs in order and uses the
        /// first segment whose plot-X span MiscUtils.IsBetween accepts. Example: plot points (1,10)
        /// and (3,20) with xValue 2 give 10 + (2-1)/(3-1)*(20-10) = 15. With fewer than two points,
        /// or no matching segment, it returns 0.0, which looks the same as a real zero.
        /// </summary>
        public virtual double GetProperty_YValue(double xValue)
        {
            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode xAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int xAxisLogScaleBase = 0;
            BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int yAxisLogScaleBase = 0;

            this.GetXScaleMode(ref xAxisScaleMode, ref xAxisLogScaleBase);
            this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

            // Stops one short of PointCount so i + 1 is always a valid index.
            for (int i = 0; i < PointCount - 1; i++)
            {
                if (ParentChart.GetProperty_XScaleMode() == BasicTypes.TScaleMode.eLog && (double)XReal(i) == 0)
                {
                    //Log X-scale: Ignore zero X-values as well as interpolated Log values of zero X-values.
                    continue;
                }

                double xPlot1 = GetXPlotPoint(i, chartType, xAxisScaleMode, xAxisLogScaleBase);
                double xPlot2 = GetXPlotPoint(i + 1, chartType, xAxisScaleMode, xAxisLogScaleBase);

                if (MiscUtils.IsBetween(xValue, xPlot1, xPlot2))
                {
                    double x1 = xPlot1;
                    double y1 = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);
                    double x2 = xPlot2;
                    double y2 = GetYPlotPoint(i + 1, chartType, yAxisScaleMode, yAxisLogScaleBase);

                    // A vertical segment would divide by zero, so its first Y is returned instead.
                    if (x1 == x2)
                    {
                        return y1;
                    }
                    else
                    {
                        return y1 + ((xValue - x1) / (x2 - x1) * (y2 - y1));
                    }
                }
            }

            return 0.0;
        }

        /// <summary>
        /// Inverse of GetProperty_YValue: finds the first segment whose plot-Y span contains yValue
        /// and interpolates X. Example: plot points (1,10) and (3,20) with yValue 15 give 1 +
        /// (15-10)/(20-10)*(3-1) = 2. Returns 0.0 when nothing matches.
        /// </summary>
        public double GetProperty_XValue(double yValue)
        {
            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode xAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int xAxisLogScaleBase = 0;
            BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int yAxisLogScaleBase = 0;

            this.GetXScaleMode(ref xAxisScaleMode, ref xAxisLogScaleBase);
            this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

            for (int i = 0; i < PointCount - 1; i++)
            {
                if (ParentChart.GetProperty_YScaleMode() == BasicTypes.TScaleMode.eLog && (double)YReal(i) == 0)
                {
                    //Log Y-scale: Ignore zero Y-values as well as interpolated Log values of zero Y-values.
                    continue;
                }

                double yPlot1 = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);
                double yPlot2 = GetYPlotPoint(i + 1, chartType, yAxisScaleMode, yAxisLogScaleBase);

                if (MiscUtils.IsBetween(yValue, yPlot1, yPlot2))
                {
                    double x1 = GetXPlotPoint(i, chartType, xAxisScaleMode, xAxisLogScaleBase);
                    double y1 = yPlot1;
                    double x2 = GetXPlotPoint(i + 1, chartType, xAxisScaleMode, xAxisLogScaleBase);
                    double y2 = yPlot2;

                    // A flat segment would divide by zero, so its first X is returned.
                    if (y1 == y2)
                    {
                        return x1;
                    }
                    else
                    {
                        return x1 + ((yValue - y1) / (y2 - y1) * (x2 - x1));
                    }
                }

            }

            return 0.0;
        }

        public bool GetProperty_XComplex()
        {
            // A wave counts as complex on an axis exactly when the list holds that axis's
            // imaginary component.
            return (data.HasXImag);
        }

        public bool GetProperty_YComplex()
        {
            return data.HasYImag;
        }

        /// <summary>
        /// The wave's viewable kind depends on the parent chart's kind and chart type. Impedance
        /// charts map to the time variants. Any chart kind not listed maps to eViewablePrimitive_None.
        /// </summary>
        public override TViewablePrimitiveId GetProperty_ViewablePrimitiveId()
        {
            TViewablePrimitiveId baseKind = ParentChart.GetProperty_ViewablePrimitiveId();

            switch (baseKind)
            {
                case TViewablePrimitiveId.eViewablePrimitive_StandardChart:
                    {
                        switch (ParentChart.GetProperty_ChartType())
                        {
                            case TSimViewChartType.eSimViewChartType_Impedance:
                                return TViewablePrimitiveId.eViewablePrimitive_ImpedanceWave;
                            case TSimViewChartType.eSimViewChartType_Polar:
                                return TViewablePrimitiveId.eViewablePrimitive_PolarWave;
                            default:
                                return TViewablePrimitiveId.eViewablePrimitive_StandardWave;
                        }
                    }
                case TViewablePrimitiveId.eViewablePrimitive_BarChart:
                    {
                        switch (ParentChart.GetProperty_ChartType())
                        {
                            case TSimViewChartType.eSimViewChartType_Impedance:
                                return TViewablePrimitiveId.eViewablePrimitive_ImpedanceBarWave;
                            case TSimViewChartType.eSimViewChartType_Polar:
                                return TViewablePrimitiveId.eViewablePrimitive_PolarBarWave;
                            default:
                                return TViewablePrimitiveId.eViewablePrimitive_BarWave;
                        }
                    }
                case TViewablePrimitiveId.eViewablePrimitive_PieChart:
                    {
                        // Pie charts give a pie slice whatever the chart type.
                        return TViewablePrimitiveId.eViewablePrimitive_PieSlice;
                    }
            }

            return TViewablePrimitiveId.eViewablePrimitive_None;
        }

        public string GetProperty_Suffix()
        {
            return this.suffix ?? string.Empty;
        }

        public void SetProperty_Suffix(string value)
        {
            this.suffix = value;
        }

        /// <summary>
        /// On impedance charts the wave is drawn in the plane of its Y value: the X plot is the Y
        /// real part and the X data, mode and base are ignored. Otherwise X real and imaginary go
        /// through MiscUtils.ConvertNumber with XDataType and the given scale.
        /// </summary>
        public double GetXPlotPoint(int index, Rt_SimView.TSimViewChartType chartType, BasicTypes.TScaleMode xScaleMode, int xLogScaleBase)
        {
            if (chartType == Rt_SimView.TSimViewChartType.eSimViewChartType_Impedance)
            {
                return YReal(index);
            }

            return MiscUtils.ConvertNumber(XReal(index), XImag(index), XDataType, xScaleMode, xLogScaleBase);
        }

        public double GetYPlotPoint(int index, Rt_SimView.TSimViewChartType chartType, BasicTypes.TScaleMode yScaleMode, int yLogScaleBase)
        {
            // On impedance charts the Y plot is the Y imaginary part, matching GetXPlotPoint's use
            // of the Y real part.
            if (chartType == Rt_SimView.TSimViewChartType.eSimViewChartType_Impedance)
            {
                return YImag(index);
            }

            // Besides the Y pair, mode and base, the conversion is handed the point's X real, the
            // whole list and the index.
            return MiscUtils.ConvertYNumber(YReal(index), YImag(index), XReal(index), DataType, yScaleMode, data, index, yLogScaleBase);
        }        

        public void GetPlotPoint(int index, Rt_SimView.TSimViewChartType chartType, BasicTypes.TScaleMode xScaleMode, int xLogScaleBase, BasicTypes.TScaleMode yScaleMode, int yLogScaleBase, ref double argXPlot, ref double argYPlot)
        {
            argXPlot = GetXPlotPoint(index, chartType, xScaleMode, xLogScaleBase);
            argYPlot = GetYPlotPoint(index, chartType, yScaleMode, yLogScaleBase);
        }

        /// <summary>
        /// Returns the live list, not a copy; edits made through it leave xYDataValid as is.
        /// </summary>
        public TDataValueList GetDataList()
        {
            return data;
        }

        /// <summary>
        /// Appends by inserting at the current count and returns that index, e.g. a wave with 3
        /// points gets the new point at index 3.
        /// </summary>
        public int AddPoint(double realX, double imagX, double realY, double imagY)
        {
            int index = PointCount;
            InsertPoint(realX, imagX, realY, imagY, index);
            return index;
        }

        public void InsertPoint(double realX, double imagX, double realY, double imagY, int index)
        {
            // realX, imagX, realY, imagY
            // 5,     0,     6,     0     -   Normal
            // 5,     0,     6,     0.5   -   Complex Y
            // 5,     0,     0,     6     -   Impedance Charts
            // 0,     5,     6,     0     -   Polar Charts

            data.InsertPoint(index);
            // Each component write is gated by its Has* flag, so values for components the wave
            // does not hold are discarded.
            SetProperty_XRealEx(index, realX);
            SetProperty_XImagEx(index, imagX);
            SetProperty_YRealEx(index, realY);
            SetProperty_YImagEx(index, imagY);

            // Runs after the Y components are written and uses the raw arguments rather than the
            // stored values.
            SetYPhase(index, realY, imagY);

            // On impedance charts each insert overwrites the hint with this point's complex Y.
            // Example: Name "Z", realY 50, imagY -25 give "Z == 5.000000E+001 + j -2.500000E+001";
            // the decimal separator follows the current culture.
            if (ParentChart.GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_Impedance)
            {
                hint = string.Format("{0} == {1:E6} + j {2:E6}", Name, realY, imagY);
            }

            xYDataValid = false;
        }

        public void ClearPoints()
        {
            data.Clear();
            xYDataValid = false;
        }

        /// <summary>
        /// Resolves the X scale mode and log base from the chart and delegates to the cached
        /// overload.
        /// </summary>
        public void GetState_MinMax(ref double argMinX, ref double argMaxX, ref double argMinY, ref double argMaxY)
        {
            BasicTypes.TScaleMode xScaleMode = BasicTypes.TScaleMode.eLinear;
            int xLogScaleBase = 0;

            this.GetXScaleMode(ref xScaleMode, ref xLogScaleBase);

            GetState_MinMax(ref argMinX, ref argMaxX, ref argMinY, ref argMaxY, xScaleMode, xLogScaleBase);
        }

        /// <summary>
        /// Returns plot-space bounds, recomputing only when the cache is invalid or the X mode, the
        /// chart's Y mode or the given log base differ from the last run. Other chart settings,
        /// such as the chart type or the Y axis log base read during the recompute, are not part of
        /// that comparison.
        /// </summary>
        public virtual void GetState_MinMax(ref double argMinX, ref double argMaxX, ref double argMinY, ref double argMaxY, BasicTypes.TScaleMode argXScaleMode, int argLogScaleBase)
        {
            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();

            if (!xYDataValid
                || argXScaleMode != lastXScaleMode
                || ParentChart.GetProperty_YScaleMode() != lastYScaleMode
                || argLogScaleBase != lastLogScaleBase)
            {
                // Sentinels that any real point replaces; with no points they are what the caller
                // gets.
                minX = 1E+20;
                maxX = -1E+20;
                minY = 1E+20;
                maxY = -1E+20;
                BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
                int yAxisLogScaleBase = 0;

                this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

                for (int i = 0; i < PointCount; i++)
                {
                    double xPlot = GetXPlotPoint(i, chartType, argXScaleMode, argLogScaleBase);
                    minX = Math.Min(minX, xPlot);

                    // In log X mode a point with zero X real still takes part in minX but is kept
                    // out of maxX.
                    if (argXScaleMode != BasicTypes.TScaleMode.eLog || (double)XReal(i) != 0)
                    {
                        //Log X-scale: Ignore zero X-values as well as interpolated Log values of zero X-values.
                        maxX = Math.Max(maxX, xPlot);
                    }

                    double yPlot = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);
                    minY = Math.Min(minY, yPlot);
                    maxY = Math.Max(maxY, yPlot);
                }

                // An empty wave never marks the cache valid, so it is recomputed on every call
                // until points exist.
                if (PointCount > 0)
                {
                    xYDataValid = true;
                }

                lastXScaleMode = argXScaleMode;
                lastYScaleMode = ParentChart.GetProperty_YScaleMode();
                lastLogScaleBase = argLogScaleBase;
            }

            argMinX = minX;
            argMaxX = maxX;

            // Polar charts report a Y minimum of 0 to the caller; the cached minY itself is not
            // changed.
            if (chartType == Rt_SimView.TSimViewChartType.eSimViewChartType_Polar)
            {
                argMinY = 0.0;
            }
            else
            {
                argMinY = minY;
            }
            argMaxY = maxY;
        }

        /// <summary>
        /// Measures edge times inside the window argMin..argMax, whose X and Y limits bound the
        /// search. It finds the lowest and highest points, derives base and top levels, then finds
        /// 10% and 90% crossings on a rising and a falling edge. Example: base 0, top 1, 10%
        /// crossed at x=2 and 90% at x=4 gives a rise time of 2. Any failing stage returns false,
        /// and argRiseTime may already be written when the fall stage fails.
        /// </summary>
        public bool GetRiseFallTime(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argRiseTime, ref double argFallTime)
        {
            BasicTypes.TCoord minValY = new BasicTypes.TCoord();
            if (!GetMinimum(argMin, argMax, ref minValY)) return false;

            BasicTypes.TCoord maxValY = new BasicTypes.TCoord();
            if (!GetMaximum(argMin, argMax, ref maxValY)) return false;

            // Equal extremes (within 1e-30) mean a flat signal with no edge to measure.
            if (Math.Abs(maxValY.Y - minValY.Y) < 0.000000000000000000000000000001)
            {
                return false;
            }

            double baseVal = 0.0;
            double topVal = 0.0;

            // The levels are computed from the window's X limits but from the Y of the found
            // extremes, not the window's Y limits.
            if (!CalcBaseTopValue(argMin.X, minValY.Y, argMax.X, maxValY.Y, ref baseVal, ref topVal))
            {
                return false;
            }

            BasicTypes.TCoord dist = new BasicTypes.TCoord();
            BasicTypes.TCoord mid = new BasicTypes.TCoord();
            BasicTypes.TCoord prox = new BasicTypes.TCoord();

            if (!CalcRiseTime(argMin.X, argMax.X, topVal, baseVal, ref dist, ref mid, ref prox))
            {
                return false;
            }

            argRiseTime = dist.X - prox.X;

            // dist, mid and prox are reused; CalcFallTime overwrites what CalcRiseTime put there.
            if (!CalcFallTime(argMin.X, argMax.X, topVal, baseVal, ref dist, ref mid, ref prox))
            {
                return false;
            }
            argFallTime = prox.X - dist.X;

            return true;
        }

        /// <summary>
        /// Lowest Y plot value among points whose raw X real and Y plot value both lie in the
        /// window; X is tested on raw data, not on plot coordinates. The strict comparison keeps
        /// the first of equal minima. 3.4e+38 acts as "nothing found", so found is false when no
        /// point qualifies.
        /// </summary>
        public virtual bool GetMinimum(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref BasicTypes.TCoord argResult)
        {
            bool found = false;

            if (PointCount == 0)
            {
                return found;
            }

            argResult.X = 0.0;
            argResult.Y = 3.4e+38;

            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int yAxisLogScaleBase = 0;

            this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

            for (int i = 0; i < PointCount; i++)
            {
                double x = XReal(i);
                double y = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);
                if (y < argResult.Y && MiscUtils.IsBetween(x, argMin.X, argMax.X) && MiscUtils.IsBetween(y, argMin.Y, argMax.Y))
                {
                    argResult.X = x;
                    argResult.Y = y;
                }
            }

            if (argResult.Y != 3.4e+38)
            {
                found = true;
            }

            // On polar charts a window that includes 0 in Y turns the minimum Y into 0, while X
            // stays that of the lowest point found.
            if (found && chartType == Rt_SimView.TSimViewChartType.eSimViewChartType_Polar)
            {
                if (MiscUtils.IsBetween(0.0, argMin.Y, argMax.Y))
                {
                    argResult.Y = 0.0;
                }
            }

            return found;
        }


        /// <summary>
        /// Mirror of GetMinimum for the highest Y plot value, with -3.4e+38 as the "nothing found"
        /// sentinel and no polar adjustment.
        /// </summary>
        public bool GetMaximum(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref BasicTypes.TCoord argResult)
        {
            bool found = false;

            if (PointCount == 0)
            {
                return found;
            }

            argResult.X = 0.0;
            argResult.Y = -3.4e+38;

            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int yAxisLogScaleBase = 0;

            this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

            for (int i = 0; i < PointCount; i++)
            {
                double x = XReal(i);
                double y = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);
                if (y > argResult.Y && MiscUtils.IsBetween(x, argMin.X, argMax.X) && MiscUtils.IsBetween(y, argMin.Y, argMax.Y))
                {
                    argResult.X = x;
                    argResult.Y = y;
                }
            }

            if (argResult.Y != -3.4e+38)
            {
                found = true;
            }

            return found;
        }

        /// <summary>
        /// Same level detection as the first half of GetRiseFallTime, returning only the base and
        /// top levels.
        /// </summary>
        public bool GetLineValues(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argBaseVal, ref double argTopVal)
        {
            BasicTypes.TCoord minValY = new BasicTypes.TCoord();
            if (!GetMinimum(argMin, argMax, ref minValY)) return false;

            BasicTypes.TCoord maxValY = new BasicTypes.TCoord();
            if (!GetMaximum(argMin, argMax, ref maxValY)) return false;

            if (Math.Abs(maxValY.Y - minValY.Y) < 0.000000000000000000000000000001)
            {
                return false;
            }

            return CalcBaseTopValue(argMin.X, minValY.Y, argMax.X, maxValY.Y, ref argBaseVal, ref argTopVal);
        }

        public bool GetTopLine(BasicTypes.TCoord argMin, BasicTypes.TCoord argMax, ref double argResult)
        {
            return false;
        }

        // If direction == 1 then foward, else backwards
        // If found a peak then result is in argResult
        public bool GetNextPeak(int currentDataPoint, int argDirection, ref BasicTypes.TCoord argResult)
        {
            if (PointCount == 0)
            {
                return false;
            }

            BasicTypes.TCoord xPoint;
            xPoint.X = XReal(currentDataPoint);
            xPoint.Y = YReal(currentDataPoint);

            double tempDouble;
            double currentPointY;
            double nextPointY;

            if (argDirection > 0)
            {
                for (int i = currentDataPoint + 1; i < PointCount - 1; i++)
                {
                    tempDouble = XReal(i);
                    currentPointY = YReal(i);

                    double prevYCurrent = YReal(i - 1);
                    nextPointY = YReal(i + 1);

                    if ((prevYCurrent < currentPointY) && (currentPointY > nextPointY))
                    {
                        argResult.X = tempDouble;
                        argResult.Y = currentPointY;
                        return true;
                    }
                }
            }
            else
            {
                for (int i = currentDataPoint - 1; i >= 1; i--)
                {
                    tempDouble = XReal(i);
                    currentPointY = YReal(i);

                    double prevYCurrent = YReal(i - 1);
                    nextPointY = YReal(i + 1);

                    if ((prevYCurrent < currentPointY) && (currentPointY > nextPointY))
                    {
                        argResult.X = tempDouble;
                        argResult.Y = currentPointY;
                        return true;
                    }
                }
            }

            return false;
        }

        // If direction == 1 then foward, else backwards
        // If found a trough then result is in argResult
        public bool GetNextTrough(int currentDataPoint, int argDirection, ref BasicTypes.TCoord argResult)
        {
            if (PointCount == 0)
            {
                return false;
            }

            BasicTypes.TCoord xPoint;
            xPoint.X = XReal(currentDataPoint);
            xPoint.Y = YReal(currentDataPoint);

            double tempDouble;
            double currentPointY;
            double nextPointY;

            if (argDirection > 0)
            {
                for (int i = currentDataPoint + 1; i < PointCount - 1; i++)
                {
                    tempDouble = XReal(i);
                    currentPointY = YReal(i);

                    double prevYCurrent = YReal(i - 1);
                    nextPointY = YReal(i + 1);

                    if ((prevYCurrent > currentPointY) && (currentPointY < nextPointY))
                    {
                        argResult.X = tempDouble;
                        argResult.Y = currentPointY;
                        return true;
                    }
                }
            }
            else
            {
                for (int i = currentDataPoint - 1; i >= 1; i--)
                {
                    tempDouble = XReal(i);
                    currentPointY = YReal(i);

                    double prevYCurrent = YReal(i - 1);
                    nextPointY = YReal(i + 1);

                    if ((prevYCurrent > currentPointY) && (currentPointY < nextPointY))
                    {
                        argResult.X = tempDouble;
                        argResult.Y = currentPointY;
                        return true;
                    }               
                 }
            }

            return false;
        }


        // Sets the phase below the specified index in degrees
        public void SetYPhase(int argIndex, double argReal, double argImaginary)
        {
            // Phase is only stored when the list holds a Y phase component. The earlier phase
            // handed to MiscUtils.GetPhaseInRadians is that of point PointCount-2, which is the
            // point just before argIndex when appending, but still the second-to-last point for an
            // insert elsewhere. The only or first point gets 0.0.
            if (data.HasYPhase)
            {
                if (PointCount > 1)
                {
                    double prevPhase = data.GetYPhase(PointCount - 2);
                    double phase = MiscUtils.GetPhaseInRadians(argReal, argImaginary, prevPhase);
                    data.SetYPhase(argIndex, phase);
                }
                else
                {
                    data.SetYPhase(argIndex, 0.0);
                }
            }
        }

        // Set the real,img flags.
        public void SetDataIndeces(bool argXComplexFlag, bool argYComplexFlag)
        {
            // Called from the constructor before any point exists; its flags decide which
            // components the Has* checks report.
            data.SetIndices(argXComplexFlag, argYComplexFlag);
        }

        #region IWave Members

        /// <summary>
        /// The IWave properties wrap the GetProperty_ methods; Name, Suffix, Hint, YUnits and
        /// XUnits return the raw fields, so they can be null where the getters give empty strings.
        /// </summary>
        public SDFInterfaces.IChart ParentChart { get { return GetProperty_ParentChart(); } set { SetProperty_ParentChart(value); } }

        public string Name { get { return name; } set { name = value; } }

        public string Suffix { get { return suffix; } set { suffix = value; } }

        public string Hint { get { return hint; } set { hint = value; } }

        public string YUnits { get { return yUnits; } set { yUnits = value; } }

        public string XUnits { get { return xUnits; } set { xUnits = value; } }

        public bool XComplex { get { return GetProperty_XComplex(); } }

        public bool YComplex { get { return GetProperty_YComplex(); } }

        public int PointCount { get { return GetProperty_PointCount(); } }

        /// <summary>
        /// Shorthand accessors used throughout the measurement code; they carry the 0.0 fallback
        /// for missing components.
        /// </summary>
        public TDataValue XReal(int index) { return GetProperty_XRealEx(index); }

        public TDataValue XImag(int index) { return GetProperty_XImagEx(index); }

        public TDataValue XPlot(int index) { return GetProperty_XPlotEx(index); }

        public TDataValue YReal(int index) { return GetProperty_YRealEx(index); }

        public TDataValue YImag(int index) { return GetProperty_YImagEx(index); }

        public TDataValue YPlot(int index) { return GetProperty_YPlotEx(index); }

        public double YValue(double xValue) { return GetProperty_YValue(xValue); }

        #endregion

        /// <summary>
        /// Estimates the base and top levels of a pulse from a histogram of Y plot values in 150
        /// equal bins. startIndex is the first point with X real at or above argMinX, endIndex the
        /// last with X real at or below argMaxX; if either is missing there is no data in range and
        /// it returns false.
        /// </summary>
        private bool CalcBaseTopValue(double argMinX, double argMinY, double argMaxX, double argMaxY, ref double argBaseVal, ref double argTopVal)
        {
            int startIndex = -1;
            for (int i = 0; i < PointCount; i++)
            {
                if ((double)XReal(i) >= argMinX)
                {
                    startIndex = i;
                    break;
                }
            }

            int endIndex = -1;
            for (int i = PointCount - 1; i >= 0; i--)
            {
                if ((double)XReal(i) <= argMaxX)
                {
                    endIndex = i;
                    break;
                }
            }

            if ((startIndex == -1) || (endIndex == -1))
            {
                return false;
            }

            double min = 0.0;
            double max = 0.0;
            double avg = 0.0;

            // When the X range covers every point, the caller's extremes serve directly; otherwise
            // the whole wave's cached Y bounds are used and the X outputs are discarded into avg.
            if ((startIndex == 0) && (endIndex == PointCount - 1))
            {
                // We do a shortcut when the values passed in includes all of the data
                // This makes the GetRiseFallTime function faster
                min = argMinY;
                max = argMaxY;
            }
            else
            {
                GetState_MinMax(ref avg, ref avg, ref min, ref max);
            }

            double rangeOfData = Math.Abs(max - min);
            // Bin width is the Y range over 150, e.g. a range of 0 to 3 gives 0.02 per bin.
            double sliceSize = rangeOfData / 150.0;

            THistogram histo = new THistogram();

            for (int i = 0; i < 150; i++)
            {
                histo[i] = new List<object>();
            }

            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int yAxisLogScaleBase = 0;

            this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

            for (int i = startIndex; i <= endIndex; i++)
            {
                double yPlot = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);
                if (MiscUtils.IsBetween(yPlot, argMinY, argMaxY))
                {
                    // Bins are measured from argMinY and rounded, then clamped to 0..149. Example:
                    // y 1.5, argMinY 0, width 0.02 gives bin 75.
                    int sliceIndex = (int)Math.Round((yPlot - argMinY) / sliceSize);
                    sliceIndex = Math.Min(149, sliceIndex);
                    sliceIndex = Math.Max(0, sliceIndex);

                    histo[sliceIndex].Add(yPlot);
                }
            }

            // Search limits are measured from min. In the full-range case with range 0 to 3 they
            // are 0, 75 and 149, the last clamped down from round(3/0.02) = 150.
            int minIndex = Math.Abs((int)Math.Round((argMinY - min) / sliceSize));
            int midIndex = Math.Abs((int)Math.Round(((argMinY + argMaxY) / 2.0 - min) / sliceSize));
            int maxIndex = Math.Min(149, Math.Abs((int)Math.Round((argMaxY - min) / sliceSize)));

            int baseCount = 0;
            int topCount = 0;
            int baseSlice = 0;
            int topSlice = 0;

            // Base is the fullest bin below the middle; the strict comparison keeps the lowest of
            // equally full bins.
            for (int i = minIndex; i < midIndex; i++)
            {
                if (histo[i].Count > baseCount)
                {
                    baseCount = histo[i].Count;
                    baseSlice = i;
                }
            }

            // Top is the fullest bin from the top down to the middle, so the middle bin belongs to
            // the top side and ties keep the highest bin.
            for (int i = maxIndex; i >= midIndex; i--)
            {
                if (histo[i].Count > topCount)
                {
                    topCount = histo[i].Count;
                    topSlice = i;
                }
            }

            if ((baseCount == 0) && (topCount == 0))
            {
                return false;
            }

            // An empty half falls back to the window's Y limit for that level.
            if (baseCount == 0)
            {
                argBaseVal = argMinY;
            }
            else
            {
                // The level is the mean of the samples in the winning bin, via MiscUtils.Average.
                argBaseVal = MiscUtils.Average(histo[baseSlice]);
            }

            if (topCount == 0)
            {
                argTopVal = argMaxY;
            }
            else
            {
                argTopVal = MiscUtils.Average(histo[topSlice]);
            }

            double peakToPeak = Math.Abs(argTopVal - argBaseVal);
            // Identical levels give no amplitude, so there is nothing to measure.
            if (peakToPeak == 0.0)
            {
                return false;
            }

            // Swaps the levels when the top sits near zero (under 10% of the swing) with a
            // negative base, or when both are negative and the top is closer to zero. Example:
            // base -5, top -0.2 gives a swing of 4.8 and |-0.2/4.8| ≈ 0.04 < 0.1, so top becomes
            // -5 and base -0.2.
            if (((Math.Abs(argTopVal / peakToPeak)) < 0.1 && (argBaseVal < 0))
                || (argTopVal < 0 && argBaseVal < 0 && Math.Abs(argTopVal) < Math.Abs(argBaseVal)))
            {
                double temp = argTopVal;
                argTopVal = argBaseVal;
                argBaseVal = temp;
            }

            return true;
        }

        /// <summary>
        /// Sets the 10%, 50% and 90% levels from the base, e.g. base 0, top 2 gives 0.2, 1 and 1.8.
        /// FindXFromY supplies the first and last 50% crossings. At each, it searches back for the
        /// 10% level and forward for the 90% level, and accepts them only if the 10% X comes before
        /// the 90% X. The first crossing is tried before the last.
        /// </summary>
        private bool CalcRiseTime(double argMinX, double argMaxX, double argTopVal, double argBaseVal,
                                    ref BasicTypes.TCoord dist, ref BasicTypes.TCoord mid, ref BasicTypes.TCoord prox)
        {
            // After the swap in CalcBaseTopValue the amplitude can be negative, so the levels then
            // step downward.
            double amplitude = argTopVal - argBaseVal;

            if (Math.Abs(amplitude) <= 1e-30)
            {
                return false;
            }

            prox.Y = argBaseVal + 0.1 * amplitude;
            mid.Y = argBaseVal + 0.5 * amplitude;
            dist.Y = argBaseVal + 0.9 * amplitude;
            double xrMid = 0.0;
            double xfMid = 0.0;
            int indexRMid = 0;
            int indexFMid = 0;

            if (!FindXFromY(argMinX, argMaxX, mid.Y, ref xrMid, ref xfMid, ref indexRMid, ref indexFMid))
            {
                return false;
            }

            double xrProx = 0.0;
            int indexRProx = 0;
            double xrDist = 0.0;
            int indexRDist = 0;

            // First of all, check the rising edge
            if (FindPreXFromY(xrMid, mid.Y, indexRMid, argMinX, dist.Y, prox.Y, ref xrProx, ref indexRProx)
                && FindPostXFromY(xrMid, mid.Y, indexRMid, argMaxX, prox.Y, dist.Y, ref xrDist, ref indexRDist)
                && xrProx < xrDist)
            {
                prox.X = xrProx;
                mid.X = xrMid;
                dist.X = xrDist;
                return true;
            }

            double xfProx = 0.0;
            int indexFProx = 0;
            double xfDist = 0.0;
            int indexFDist = 0;

            //Now try with the falling edge
            if (FindPreXFromY(xfMid, mid.Y, indexFMid, argMinX, dist.Y, prox.Y, ref xfProx, ref indexFProx)
                && FindPostXFromY(xfMid, mid.Y, indexFMid, argMaxX, prox.Y, dist.Y, ref xfDist, ref indexFDist)
                && xfProx < xfDist)
            {
                prox.X = xfProx;
                mid.X = xfMid;
                dist.X = xfDist;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Uses the same 10/50/90% levels and mid crossings as CalcRiseTime but searches forward
        /// for the 10% level and back for the 90% level. It accepts a pair only if the 10% X lies
        /// after the 90% X, so GetRiseFallTime's prox minus dist comes out positive.
        /// </summary>
        private bool CalcFallTime(double argMinX, double argMaxX, double argTopVal, double argBaseVal,
                                    ref BasicTypes.TCoord dist, ref BasicTypes.TCoord mid, ref BasicTypes.TCoord prox)
        {
            double amplitude = argTopVal - argBaseVal;

            if (Math.Abs(amplitude) <= 1e-30)
            {
                return false;
            }

            prox.Y = argBaseVal + 0.1 * amplitude;
            mid.Y = argBaseVal + 0.5 * amplitude;
            dist.Y = argBaseVal + 0.9 * amplitude;
            double xrMid = 0.0;
            double xfMid = 0.0;
            int indexRMid = 0;
            int indexFMid = 0;

            if (!FindXFromY(argMinX, argMaxX, mid.Y, ref xrMid, ref xfMid, ref indexRMid, ref indexFMid))
            {
                return false;
            }

            double xrProx = 0.0;
            int indexRProx = 0;
            double xrDist = 0.0;
            int indexRDist = 0;

            // First of all, check the rising edge
            if (FindPostXFromY(xrMid, mid.Y, indexRMid, argMaxX, dist.Y, prox.Y, ref xrProx, ref indexRProx)
                && FindPreXFromY(xrMid, mid.Y, indexRMid, argMinX, prox.Y, dist.Y, ref xrDist, ref indexRDist)
                && xrProx > xrDist)
            {
                prox.X = xrProx;
                mid.X = xrMid;
                dist.X = xrDist;
                return true;
            }

            double xfProx = 0.0;
            int indexFProx = 0;
            double xfDist = 0.0;
            int indexFDist = 0;

            //Now try with the falling edge
            if (FindPostXFromY(xfMid, mid.Y, indexFMid, argMaxX, dist.Y, prox.Y, ref xfProx, ref indexFProx)
                && FindPreXFromY(xfMid, mid.Y, indexFMid, argMinX, prox.Y, dist.Y, ref xfDist, ref indexFDist)
                && xfProx > xfDist)
            {
                prox.X = xfProx;
                mid.X = xfMid;
                dist.X = xfDist;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Finds the first and last crossings of argYVal over the whole wave. Forward, the first
        /// point on the other side of the level from point 0 sets indexR: the point itself on an
        /// exact hit, otherwise the one before. Backward from the last point, the first point
        /// across from it sets indexF. Example: Y 0,0,2,2,0,0 with level 1 gives indexR 1 and
        /// indexF 3. Needs at least two points.
        /// </summary>
        private bool FindXFromY(double argMinX, double argMaxX, double argYVal,
                                ref double xrVal, ref double xfVal, ref int indexR, ref int indexF)
        {
            indexR = -1;
            indexF = -1;

            int start = 0;
            int end = PointCount - 1;

            if (start >= end)
            {
                return false;
            }


            //Find the first element after half the amplitude (rising edge)
            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int yAxisLogScaleBase = 0;

            this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

            double yPoint = GetYPlotPoint(start, chartType, yAxisScaleMode, yAxisLogScaleBase);
            bool wasSmaller = argYVal < yPoint;

            for (int i = start + 1; i <= end; i++)
            {
                yPoint = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);
                if ((argYVal < yPoint && !wasSmaller) || (argYVal >= yPoint && wasSmaller))
                {
                    if (yPoint == argYVal)
                    {
                        indexR = i;
                        break;
                    }
                    else
                    {
                        indexR = i - 1;
                        break;
                    }
                }
            }

            if (indexR < 0)
            {
                return false;
            }

            // The crossing X comes from MiscUtils.XLinInterpol over the bracketing pair, using raw
            // X real and Y plot values.
            double x1 = XReal(indexR + 1);
            double y1 = GetYPlotPoint(indexR + 1, chartType, yAxisScaleMode, yAxisLogScaleBase);
            double x2 = XReal(indexR);
            double y2 = GetYPlotPoint(indexR, chartType, yAxisScaleMode, yAxisLogScaleBase);

            xrVal = MiscUtils.XLinInterpol(argYVal, x1, y1, x2, y2);

            yPoint = GetYPlotPoint(end, chartType, yAxisScaleMode, yAxisLogScaleBase);
            wasSmaller = argYVal < yPoint;

            // The backward scan stops above indexR, so the last crossing can never lie before the
            // first.
            for (int i = end - 1; i >= indexR + 1; i--)
            {
                yPoint = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);
                if ((!wasSmaller && argYVal < yPoint) || (wasSmaller && argYVal >= yPoint))
                {
                    indexF = i;
                    break;
                }
            }

            // With only one crossing, the last crossing is the first one.
            if (indexF < 0)
            {
                indexF = indexR;
                xfVal = xrVal;
            }
            else
            {
                x1 = XReal(indexF + 1);
                y1 = GetYPlotPoint(indexF + 1, chartType, yAxisScaleMode, yAxisLogScaleBase);
                x2 = XReal(indexF);
                y2 = GetYPlotPoint(indexF, chartType, yAxisScaleMode, yAxisLogScaleBase);

                xfVal = MiscUtils.XLinInterpol(argYVal, x1, y1, x2, y2);
            }

            return true;
        }

        /// <summary>
        /// Walks back from indexStart to the first index where
        /// MiscUtils.ChangeLessGreater(wasSmaller, yPre, y) holds, then interpolates X for yPre
        /// between that point and the next.
        /// </summary>
        private bool FindPreXFromY(double xStart, double yStart, int indexStart,
                                    double xMin, double yBound, double yPre, ref double xPre, ref int indexPre)
        {
            if (indexStart >= PointCount || indexStart < 0)
            {
                return false;
            }

            //Find the point where yPre is closest to y (leaving the empty area)
            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int yAxisLogScaleBase = 0;

            this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

            double x;
            double y;
            bool wasSmaller = yPre < yStart;
            bool wasSmallerBounds = yStart < yBound;
            bool hasReachedLimit = false;
            bool indexFound = false;

            for (int i = indexStart; i >= 0; i--)
            {
                x = XReal(i);
                y = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);

                if (MiscUtils.ChangeLessGreater(wasSmaller, yPre, y))
                {
                    indexFound = true;
                    indexPre = i;
                }

                // One point left of xMin is tolerated, so a match there can still be taken; a
                // second such point ends the search with no result.
                if (x < xMin)
                {
                    if (hasReachedLimit)
                    {
                        // The value has no solution
                        indexFound = false;
                        break;
                    }
                    else
                    {
                        // We found the first one
                        hasReachedLimit = true;
                    }
                }

                if (MiscUtils.ChangeLessGreater(wasSmallerBounds, yStart, yBound))
                {
                    indexFound = false;
                    break;
                }

                if (indexFound)
                {
                    break;
                }
            }

            if (!indexFound)
            {
                // One of the break lines has been reached
                return false;
            }

            x = XReal(indexPre + 1);
            y = GetYPlotPoint(indexPre + 1, chartType, yAxisScaleMode, yAxisLogScaleBase);
            double prevX = XReal(indexPre);
            double prevY = GetYPlotPoint(indexPre, chartType, yAxisScaleMode, yAxisLogScaleBase);

            xPre = MiscUtils.XLinInterpol(yPre, x, y, prevX, prevY);
            // The interpolated crossing can still fall left of xMin when the match was on the
            // tolerated point.
            if (xPre < xMin)
            {
                // The resulting value out of bounds; no solution
                return false;
            }

            return true;
        }

        /// <summary>
        /// Forward counterpart of FindPreXFromY, starting one after indexStart; indexStart must
        /// leave at least one point after it.
        /// </summary>
        private bool FindPostXFromY(double xStart, double yStart, int indexStart,
                                    double xMax, double yBound, double yPost, ref double xPost, ref int indexPost)
        {
            if (indexStart < 0 || indexStart >= (PointCount - 1))
            {
                return false;
            }

            //Find the point where yPre is closest to y (leaving the empty area)
            Rt_SimView.TSimViewChartType chartType = ParentChart.GetProperty_ChartType();
            BasicTypes.TScaleMode yAxisScaleMode = BasicTypes.TScaleMode.eLinear;
            int yAxisLogScaleBase = 0;

            this.GetYScaleMode(ref yAxisScaleMode, ref yAxisLogScaleBase);

            double x;
            double y;
            bool wasSmaller = yPost < yStart;
            bool wasSmallerBounds = yStart < yBound;
            bool hasReachedLimit = false;
            bool indexFound = false;

            for (int i = indexStart + 1; i < PointCount; i++)
            {
                x = XReal(i);
                y = GetYPlotPoint(i, chartType, yAxisScaleMode, yAxisLogScaleBase);

                if (MiscUtils.ChangeLessGreater(wasSmaller, yPost, y))
                {
                    indexFound = true;
                    // An exact hit keeps this index, otherwise the previous one, so the
                    // interpolation pair brackets yPost.
                    if (yPost == y)
                    {
                        indexPost = i;
                    }
                    else
                    {
                        indexPost = i - 1;
                    }
                }

                // As in FindPreXFromY, the first point beyond xMax is tolerated once and a second
                // one ends the search.
                if (x > xMax)
                {
                    if (hasReachedLimit)
                    {
                        // The value has no solution
                        indexFound = false;
                        break;
                    }
                    else
                    {
                        // We found the first one
                        hasReachedLimit = true;
                    }
                }

                if (MiscUtils.ChangeLessGreater(wasSmallerBounds, yStart, yBound))
                {
                    indexFound = false;
                    break;
                }

                if (indexFound)
                {
                    break;
                }
            }

            if (!indexFound)
            {
                // One of the break lines has been reached
                return false;
            }

            x = XReal(indexPost + 1);
            y = GetYPlotPoint(indexPost + 1, chartType, yAxisScaleMode, yAxisLogScaleBase);
            double prevX = XReal(indexPost);
            double prevY = GetYPlotPoint(indexPost, chartType, yAxisScaleMode, yAxisLogScaleBase);

            xPost = MiscUtils.XLinInterpol(yPost, x, y, prevX, prevY);
            // Rejects an interpolated crossing beyond xMax, which can happen when the match was on
            // the tolerated point.
            if (xPost > xMax)
            {
                return false;
            }

            return true;
        }
    }
}
