/*
 * Y axis that owns a list of plotted waves and keeps a grid of yDivisions steps of yDivSize
 * centred on -yOffset, so the visible range is -yOffset ± yDivisions/2 × size. Adding or removing
 * a wave also makes the parent plot update its X axis, and may refit the grid to the waves' data.
 * The autoYMin, autoYMax and autoYDiv flags decide, for each limit, whether a refit takes the data
 * value or keeps the current grid. In log mode each wave's Y extremes pass through ConvertYNumber
 * before the MiscUtils grid helpers choose offset, size and count.
 */
using System;
using BasicTypes;
using SDFInterfaces;

namespace SimView;

public class TPlotAxis : TAxis, IPlotAxis, IAxis, IPrimitive, IObjectInterface
{
	private TPlottedWaveList waves;

	private string units;

	private string axisLabel;

	private int yDivisions;

	private double yDivSize;

	/// <summary>
	/// Negated centre of the visible Y range.
	/// </summary>
	private double yOffset;

	/// <summary>
	/// When set, GetUnitsString derives units from the waves instead of returning units.
	/// </summary>
	private bool autoUnits;

	/// <summary>
	/// Each auto flag chooses whether a rescale refits that limit, or the division count, from wave
	/// data or keeps it from the current grid.
	/// </summary>
	private bool autoYMin;

	private bool autoYMax;

	private bool autoYDiv;

	public TScaleMode ScaleMode
	{
		get
		{
			return this.GetProperty_ScaleMode();
		}
		set
		{
			 this.SetProperty_ScaleMode(value);
		}
	}

	public int LogScaleBase
	{
		get
		{
			return this.GetProperty_LogScaleBase();
		}
		set
		{
			 this.SetProperty_LogScaleBase(value);
		}
	}

	public int WaveCount
	{
		get
		{
			return this.GetProperty_WaveCount();
		}
	}

	public IPlottedWave Waves(int index)
	{
		return this.GetProperty_Wave(index);
	}

	public string Units
	{
		get
		{
			return this.GetProperty_Units();
		}
		set
		{
			this.SetProperty_Units(value);
		}
	}

	public string AxisLabel
	{
		get
		{
			return this.GetProperty_AxisLabel();
		}
		set
		{
			 this.SetProperty_AxisLabel(value);
		}
	}

	public int YDivisions
	{
		get
		{
			return this.GetProperty_YDivisions();
		}
		set
		{
			 this.SetProperty_YDivisions(value);
		}
	}

	public double YDivSize
	{
		get
		{
			return this.GetProperty_YDivSize();
		}
		set
		{
			 this.SetProperty_YDivSize(value);
		}
	}

	public double YOffset
	{
		get
		{
			return this.GetProperty_YOffset();
		}
		set
		{
			 this.SetProperty_YOffset(value);
		}
	}

	public bool AutoUnits
	{
		get
		{
			return this.GetProperty_AutoUnits();
		}
		set
		{
			 this.SetProperty_AutoUnits(value);
		}
	}

	public bool AutoYMin
	{
		get
		{
			return this.GetProperty_AutoYMin();
		}
		set
		{
			 this.SetProperty_AutoYMin(value);
		}
	}

	public bool AutoYMax
	{
		get
		{
			return this.GetProperty_AutoYMax();
		}
		set
		{
			 this.SetProperty_AutoYMax(value);
		}
	}

	public bool AutoYDiv
	{
		get
		{
			return this.GetProperty_AutoYDiv();
		}
		set
		{
			 this.SetProperty_AutoYDiv(value);
		}
	}

	/// <summary>
	/// The default grid is 8 divisions of 0.125 with yOffset = -(1 - 4 × 0.125) = -0.5, so the
	/// visible range is 0.5 ± 0.5, from 0 to 1.
	/// </summary>
	public TPlotAxis(IPlot argPlot)
		: base(argPlot)
	{
		this.primitiveId = TPrimitiveId.ePrimitive_YAxis;
		this.waves = new TPlottedWaveList();
		this.axisLabel = "";
		this.units = "";
		this.yDivisions = 8;
		this.yDivSize = 1.0 / (double)this.yDivisions;
		this.yOffset = -1.0 * (1.0 - ((double)this.yDivisions / 2.0) * this.yDivSize);
		this.autoYMin = true;
		this.autoYMax = true;
		this.autoYDiv = true;
		this.autoUnits = true;
	}

	public int GetProperty_WaveCount()
	{
		return this.waves.Count;
	}

	protected IPlottedWave GetProperty_Wave(int index)
	{
		Utils.Supports<IPlottedWave>(this.waves[index], out IPlottedWave plottedWave);
		return plottedWave;
	}

	public IPlottedWave GetProperty_WaveInterface(int index)
	{
		return this.Waves(index);
	}

	public string GetProperty_Units()
	{
		return this.units ?? string.Empty;
	}

	public void SetProperty_Units(string value)
	{
		this.units = value;
	}

	public string GetProperty_AxisLabel()
	{
		return this.axisLabel ?? string.Empty;
	}

	public void SetProperty_AxisLabel(string value)
	{
		this.axisLabel = value;
	}

	public int GetProperty_YDivisions()
	{
		return this.yDivisions;
	}

	public void SetProperty_YDivisions(int value)
	{
		this.yDivisions = value;
	}

	public double GetProperty_YDivSize()
	{
		return this.yDivSize;
	}

	public void SetProperty_YDivSize(double value)
	{
		this.yDivSize = value;
	}

	public double GetProperty_YOffset()
	{
		return this.yOffset;
	}

	public void SetProperty_YOffset(double value)
	{
		this.yOffset = value;
	}

	public bool GetProperty_AutoUnits()
	{
		return this.autoUnits;
	}

	public void SetProperty_AutoUnits(bool value)
	{
		this.autoUnits = value;
	}

	public bool GetProperty_AutoYMin()
	{
		return this.autoYMin;
	}

	public void SetProperty_AutoYMin(bool value)
	{
		this.autoYMin = value;
	}

	public bool GetProperty_AutoYMax()
	{
		return this.autoYMax;
	}

	public void SetProperty_AutoYMax(bool value)
	{
		this.autoYMax = value;
	}

	public bool GetProperty_AutoYDiv()
	{
		return this.autoYDiv;
	}

	public void SetProperty_AutoYDiv(bool value)
	{
		this.autoYDiv = value;
	}

	/// <summary>
	/// Picks the time-view Y axis id when the parent chart is in time view, otherwise the standard
	/// one.
	/// </summary>
	public override TViewablePrimitiveId GetProperty_ViewablePrimitiveId()
	{
		if (this.ParentPlot.GetProperty_ParentChart().GetProperty_View() == TChartView.eTimeView)
		{
			return TViewablePrimitiveId.eViewablePrimitive_TimeYAxis;
		}
		return TViewablePrimitiveId.eViewablePrimitive_StandardYAxis;
	}

	/// <summary>
	/// Appends the wave and returns its index, which is the count taken before the insert.
	/// </summary>
	public int AddWave(IPlottedWave argWave)
	{
		int waveCount = this.waves.Count;
		this.InsertWave(this.waves.Count, argWave);
		return waveCount;
	}

	/// <summary>
	/// A digital wave marks the plot digital only when it is now the sole wave. A parsed
	/// non-digital wave clears the flag, and any other wave leaves it alone. The X axis update runs
	/// for every inserted wave.
	/// </summary>
	public void InsertWave(int argWaveIndex, IPlottedWave argWave)
	{
		this.waves.Insert(argWaveIndex, argWave);
		if (argWave.IsDigital())
		{
			if (this.waves.Count == 1)
			{
				this.ParentPlot.SetProperty_IsDigital(true);
			}
		}
		else if (argWave.IsParsed())
		{
			this.ParentPlot.SetProperty_IsDigital(false);
		}
		this.ParentPlot.UpdateXAxis(argWave, null);
	}

	/// <summary>
	/// An out-of-range index is ignored. The X axis update and the view manager notices for the
	/// wave and its label all run before Delete, while the wave can still be read at that index.
	/// </summary>
	public void RemoveWave(int argWaveIndex)
	{
		if (argWaveIndex >= 0 && argWaveIndex < this.waves.Count)
		{
			this.ParentPlot.UpdateXAxis(null, this.waves[argWaveIndex]);
			this.ParentPlot.GetProperty_ParentChart().GetProperty_Parent().GetProperty_ViewManager()
				.DestroyingPrimitive((IPrimitive)this.waves[argWaveIndex]);
			this.ParentPlot.GetProperty_ParentChart().GetProperty_Parent().GetProperty_ViewManager()
				.DestroyingPrimitive((IPrimitive)this.waves[argWaveIndex].GetProperty_WaveLabel());
			this.waves.Delete(argWaveIndex);
		}
	}

	public int IndexOfWave(IPlottedWave argWave)
	{
		return this.waves.IndexOf(argWave);
	}

	/// <summary>
	/// With no waves this returns before touching the grid or the auto flags. The ±1E+20 sentinels
	/// narrow to the union of all waves' Y ranges. Windows are invalidated only when offset, size
	/// or count actually changed, and all three auto flags are switched on either way.
	/// </summary>
	public void InitAxis()
	{
		if (this.waves.Count == 0)
		{
			return;
		}
		double yMin = 1E+20;
		double yMax = -1E+20;
		IXAxis iXAxis = this.ParentPlot.GetProperty_XAxis();
		for (int i = 0; i < this.waves.Count; i++)
		{
			IPlottedWave plottedWave = this.waves[i];
			double xMin = 0.0;
			double xMax = 0.0;
			double waveYMin = 0.0;
			double waveYMax = 0.0;
			plottedWave.GetState_MinMax(ref xMin, ref xMax, ref waveYMin, ref waveYMax, iXAxis.GetProperty_XScaleMode(), iXAxis.GetProperty_LogScaleBase());
			if (this.scaleMode == TScaleMode.eLog)
			{
				waveYMin = (double)MiscUtils.ConvertYNumber((TDataValue)waveYMin, (TDataValue)0.0, (TDataValue)0.0, Rt_SimView.TDataType.eNone, this.scaleMode, null, 0, this.logScaleBase);
				waveYMax = (double)MiscUtils.ConvertYNumber((TDataValue)waveYMax, (TDataValue)0.0, (TDataValue)0.0, Rt_SimView.TDataType.eNone, this.scaleMode, null, 0, this.logScaleBase);
			}
			yMin = Math.Min(waveYMin, yMin);
			yMax = Math.Max(waveYMax, yMax);
		}
		double yOffset = 0.0;
		double divSize = 0.0;
		int Divisions = 0;
		if (this.scaleMode == TScaleMode.eLog)
		{
			MiscUtils.GetLogGridParameters(yMin, yMax, this.logScaleBase, ref yOffset, ref divSize, ref Divisions);
		}
		else
		{
			MiscUtils.GetGridParameters(yMin, yMax, 10, ref yOffset, ref divSize, ref Divisions, true);
		}
		double fitYOffset = MiscUtils.GetFitYOffset(yOffset, yMin, yMax, divSize, Divisions);
		if (this.yOffset != fitYOffset || this.yDivSize != divSize || this.yDivisions != Divisions)
		{
			this.yOffset = fitYOffset;
			this.yDivSize = divSize;
			this.yDivisions = Divisions;
			this.ParentPlot.GetProperty_ParentChart().GetProperty_Parent().GetProperty_ViewManager()
				.InvalidateWindows();
		}
		this.autoYMin = true;
		this.autoYMax = true;
		this.autoYDiv = true;
	}

	public int AddWave(IPlottedWave argWave, bool argRescaleFlag)
	{
		int waveCount = this.waves.Count;
		this.InsertWave(this.waves.Count, argWave, argRescaleFlag);
		return waveCount;
	}

	/// <summary>
	/// A second or later wave triggers RescaleAxis only when argRescaleFlag is set and an auto flag
	/// is on. A first wave that has points gets a full InitAxis whatever the flag says. A first
	/// wave without points leaves the grid alone.
	/// </summary>
	public void InsertWave(int argWaveIndex, IPlottedWave argWave, bool argRescaleFlag)
	{
		this.InsertWave(argWaveIndex, argWave);
		if (this.waves.Count > 1)
		{
			if ((this.autoYMin || this.autoYMax || this.autoYDiv) && argRescaleFlag)
			{
				this.RescaleAxis();
			}
		}
		else if (argWave.GetProperty_PointCount() > 0)
		{
			this.InitAxis();
		}
	}

	/// <summary>
	/// Takes the size from the range and pins the grid top at argMax. For example, with argMin 0,
	/// argMax 8 and 4 divisions of valid size 2, yOffset = -(8 - 4/2 × 2) = -4, which gives 4 ± 4.
	/// </summary>
	public void ScaleChange(double argMin, double argMax, int argDiv)
	{
		this.yDivisions = argDiv;
		this.yDivSize = (argMax - argMin) / MiscUtils.GetValidDivisions(this.yDivisions);
		this.yOffset = -1.0 * (argMax - this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize));
	}

	/// <summary>
	/// Refits the grid to the Y extremes the waves have between X values argMin and argMax. It
	/// returns unchanged when there are no waves or none reports an extreme in that window.
	/// </summary>
	public void RescaleToXLimits(double argMin, double argMax)
	{
		double yMin = -1.0 * this.yOffset - this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize);
		double yMax = -1.0 * this.yOffset + this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize);
		int divisionCount = 0;
		if (!GetYLimitsForXLimits(argMin, argMax, ref yMin, ref yMax, ref divisionCount))
		{
			return;
		}
		if (!this.autoYMin)
		{
			yMin = -1.0 * this.yOffset - this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize);
		}
		if (!this.autoYMax)
		{
			yMax = -1.0 * this.yOffset + this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize);
		}
		// A kept edge can cross a refitted one. In that case both edges are refitted from the data
		// and both auto flags are switched on.
		if (yMax < yMin)
		{
			GetYLimitsForXLimits(argMin, argMax, ref yMin, ref yMax, ref divisionCount);
			this.autoYMin = true;
			this.autoYMax = true;
		}
		SetAxisValues(yMin, yMax, divisionCount);
	}

	/// <summary>
	/// The flags and yDivSize are stored first because SetAxisValues reads them: with autoYDiv off,
	/// argDivSize decides the division count.
	/// </summary>
	public void ManualScaleChange(double argMin, double argMax, double argDivSize, bool argAutoMinFlag, bool argAutoMaxFlag, bool argAutoDivFlag)
	{
		this.autoYMin = argAutoMinFlag;
		this.autoYMax = argAutoMaxFlag;
		this.autoYDiv = argAutoDivFlag;
		this.yDivSize = argDivSize;
		DoRescaleAxis(argMin, argMax);
	}

	public void GetScaleDetails(ref double argMin, ref double argMax)
	{
		double halfRange = this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize);
		argMin = -1.0 * this.yOffset - halfRange;
		argMax = -1.0 * this.yOffset + halfRange;
	}

	/// <summary>
	/// Fits a grid to the union of every wave's Y range. The current edges stand in for any limit
	/// whose auto flag is off, and the current count stands in when autoYDiv is off. With no waves
	/// the result is 0 to 1 in 8 divisions.
	/// </summary>
	public void GetYLimits(ref double argMin, ref double argMax, ref int argDiv)
	{
		argMin = 1E+20;
		argMax = -1E+20;
		if (this.waves.Count == 0)
		{
			argMin = 0.0;
			argMax = 1.0;
			argDiv = 8;
			return;
		}
		double yMin = 0.0;
		IXAxis iXAxis = this.ParentPlot.GetProperty_XAxis();
		for (int i = 0; i < this.waves.Count; i++)
		{
			double xMin = 0.0;
			double xMax = 0.0;
			double yMax = 0.0;
			this.waves[i].GetState_MinMax(ref xMin, ref xMax, ref yMin, ref yMax, iXAxis.GetProperty_XScaleMode(), iXAxis.GetProperty_LogScaleBase());
			if (this.ScaleMode == TScaleMode.eLog)
			{
				yMin = (double)MiscUtils.ConvertYNumber((TDataValue)yMin, (TDataValue)0.0, (TDataValue)0.0, Rt_SimView.TDataType.eNone, this.scaleMode, null, 0, this.logScaleBase);
				yMax = (double)MiscUtils.ConvertYNumber((TDataValue)yMax, (TDataValue)0.0, (TDataValue)0.0, Rt_SimView.TDataType.eNone, this.scaleMode, null, 0, this.logScaleBase);
			}
			if (i == 0)
			{
				argMin = yMin;
				argMax = yMax;
			}
			else
			{
				argMin = Math.Min(argMin, yMin);
				argMax = Math.Max(argMax, yMax);
			}
		}
		double divSize = 0.0;
		if (this.ScaleMode == TScaleMode.eLog)
		{
			MiscUtils.GetLogGridParameters(argMin, argMax, this.LogScaleBase, ref yMin, ref divSize, ref argDiv);
		}
		else
		{
			MiscUtils.GetGridParameters(argMin, argMax, 10, ref yMin, ref divSize, ref argDiv, true);
		}
		double fitYOffset = MiscUtils.GetFitYOffset(yMin, argMin, argMax, divSize, argDiv);
		yMin = (double)argDiv / 2.0 * MiscUtils.GetValidDivSize(divSize);
		if (this.autoYMin)
		{
			argMin = -1.0 * fitYOffset - yMin;
		}
		else
		{
			argMin = -1.0 * this.yOffset - this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize);
		}
		if (this.autoYMax)
		{
			argMax = -1.0 * fitYOffset + yMin;
		}
		else
		{
			argMax = -1.0 * this.yOffset + this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize);
		}
		if (!this.autoYDiv)
		{
			argDiv = this.yDivisions;
		}
	}

	/// <summary>
	/// Passes the current visible edges as the fixed limits, so edges whose auto flag is off stay
	/// where they are.
	/// </summary>
	public void RescaleAxis()
	{
		DoRescaleAxis(-1.0 * this.yOffset - this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize), -1.0 * this.yOffset + this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize));
	}

	/// <summary>
	/// Matches by reference and removes only the first match, rescaling when any auto flag is on.
	/// Returns false when the wave is not on this axis.
	/// </summary>
	public bool RemoveWaveIfOwned(IPlottedWave argWave)
	{
		for (int i = 0; i < this.waves.Count; i++)
		{
			if (this.waves[i] == argWave)
			{
				RemoveWave(i);
				if (this.autoYMin || this.autoYMax || this.autoYDiv)
				{
					RescaleAxis();
				}
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The copy shares this axis's parent plot. Its replica waves go through the one-argument
	/// AddWave, which never rescales, so the copied grid survives; each add still runs the
	/// digital-flag and X axis updates on that shared plot.
	/// </summary>
	public IPlotAxis Replicate()
	{
		TPlotAxis copy = new TPlotAxis(this.ParentPlot)
		{
			YDivisions = this.yDivisions,
			YDivSize = this.yDivSize,
			YOffset = this.yOffset,
			AutoYMin = this.autoYMin,
			AutoYMax = this.autoYMax,
			AutoYDiv = this.autoYDiv,
			AxisLabel = this.axisLabel,
			Units = this.Units,
			ScaleMode = this.scaleMode,
			LogScaleBase = this.logScaleBase
		};
		for (int i = 0; i < this.waves.Count; i++)
		{
			copy.AddWave(this.waves[i].Replicate());
		}
		return copy;
	}

	/// <summary>
	/// Builds the caption from wave names joined by ", " when asked, then the axis label (after " :
	/// " when names precede it), then any units in parentheses. For example, waves a and b, label Y
	/// and units V give "a, b : Y (V)".
	/// </summary>
	public string GetLabelString(bool argShowWavesFlag, IPlottedWave argWave)
	{
		string label = "";
		if (argShowWavesFlag)
		{
			for (int i = 0; i < this.waves.Count; i++)
			{
				if (i == 0)
				{
					label = this.waves[i].GetProperty_Name();
					continue;
				}
				label = label + ", " + this.waves[i].GetProperty_Name();
			}
		}
		if (argShowWavesFlag && !string.IsNullOrEmpty(this.axisLabel))
		{
			label = label + " : " + this.axisLabel;
		}
		else
		{
			label += this.axisLabel;
		}
		string unitsString = GetUnitsString(argWave);
		if (!string.IsNullOrEmpty(unitsString))
		{
			label = label + " (" + unitsString + ")";
		}
		return label;
	}

	/// <summary>
	/// With autoUnits on, a listed wave equal to argWave yields its own units. Otherwise the waves
	/// must agree, so "", "V" gives "V" while "V", "" gives "". With autoUnits off the stored units
	/// are returned.
	/// </summary>
	public string GetUnitsString(IPlottedWave argWave)
	{
		if (this.autoUnits)
		{
			string commonUnits = "";
			for (int i = 0; i < this.waves.Count; i++)
			{
				if (Utils.Supports<IPlottedWave>(this.waves[i], out IPlottedWave plottedWave) && plottedWave == argWave)
				{
					return MiscUtils.GetUnitStr(plottedWave.GetProperty_YUnits(), plottedWave.GetProperty_DataType());
				}
			}
			for (int i = 0; i < this.waves.Count; i++)
			{
				string unitStr = MiscUtils.GetUnitStr(this.waves[i].GetProperty_YUnits(), this.waves[i].GetProperty_DataType());
				if (!string.IsNullOrEmpty(commonUnits) && commonUnits != unitStr)
				{
					return "";
				}
				commonUnits = unitStr;
			}
			return commonUnits;
		}
		return this.Units;
	}

	public TScaleMode GetProperty_ScaleMode()
	{
		return this.scaleMode;
	}

	public void SetProperty_ScaleMode(TScaleMode value)
	{
		this.scaleMode = value;
	}

	public int GetProperty_LogScaleBase()
	{
		return this.logScaleBase;
	}

	public void SetProperty_LogScaleBase(int value)
	{
		this.logScaleBase = value;
	}

	/// <summary>
	/// Refits against all data, and the fixed edges replace the fitted ones whose auto flag is off.
	/// If the edges cross, the fit is redone and auto min and max are switched on before
	/// SetAxisValues applies the result.
	/// </summary>
	private void DoRescaleAxis(double argFixedMin, double argFixedMax)
	{
		double min = 0.0;
		double max = 0.0;
		int divisionCount = 0;
		GetYLimits(ref min, ref max, ref divisionCount);
		if (!this.autoYMin)
		{
			min = argFixedMin;
		}
		if (!this.autoYMax)
		{
			max = argFixedMax;
		}
		if (max < min)
		{
			GetYLimits(ref min, ref max, ref divisionCount);
			this.autoYMin = true;
			this.autoYMax = true;
		}
		SetAxisValues(min, max, divisionCount);
	}

	/// <summary>
	/// Returns true when any wave reports an extreme inside the X window, which the TCoord bounds
	/// carry in X with ±1E+20 in Y. The extremes go through the same fit as GetYLimits and come
	/// back as -fitYOffset ± half span. With no waves the result is 0 to 1 in 8 divisions,
	/// returning false.
	/// </summary>
	private bool GetYLimitsForXLimits(double argXMin, double argXMax, ref double argYMin, ref double argYMax, ref int argDiv)
	{
		bool anyFound = false;
		argYMin = 1E+20;
		argYMax = -1E+20;
		if (this.waves.Count == 0)
		{
			argYMin = 0.0;
			argYMax = 1.0;
			argDiv = 8;
			return false;
		}
		TCoord min = new TCoord { X = argXMin, Y = 1E+20 };
		TCoord max = new TCoord { X = argXMax, Y = -1E+20 };
		for (int i = 0; i < this.waves.Count; i++)
		{
			TCoord minPoint = default(TCoord);
			TCoord maxPoint = default(TCoord);
			anyFound |= this.waves[i].GetMinimum(min, max, ref minPoint);
			anyFound |= this.waves[i].GetMaximum(min, max, ref maxPoint);
			if (ScaleMode == TScaleMode.eLog)
			{
				minPoint.Y = (double)MiscUtils.ConvertYNumber((TDataValue)minPoint.Y, (TDataValue)0.0, (TDataValue)0.0, Rt_SimView.TDataType.eNone, ScaleMode, null, 0, LogScaleBase);
				maxPoint.Y = (double)MiscUtils.ConvertYNumber((TDataValue)maxPoint.Y, (TDataValue)0.0, (TDataValue)0.0, Rt_SimView.TDataType.eNone, ScaleMode, null, 0, LogScaleBase);
			}
			if (i == 0)
			{
				argYMin = minPoint.Y;
				argYMax = maxPoint.Y;
			}
			else
			{
				argYMin = Math.Min(argYMin, minPoint.Y);
				argYMax = Math.Max(argYMax, maxPoint.Y);
			}
		}
		double gridOffset = 0.0;
		double divSize = 0.0;
		if (this.scaleMode == TScaleMode.eLog)
		{
			MiscUtils.GetLogGridParameters(argYMin, argYMax, LogScaleBase, ref gridOffset, ref divSize, ref argDiv);
		}
		else
		{
			MiscUtils.GetGridParameters(argYMin, argYMax, 10, ref gridOffset, ref divSize, ref argDiv, true);
		}
		double fitYOffset = MiscUtils.GetFitYOffset(gridOffset, argYMin, argYMax, divSize, argDiv);
		gridOffset = (double)argDiv / 2.0 * MiscUtils.GetValidDivSize(divSize);
		argYMin = -1.0 * fitYOffset - gridOffset;
		argYMax = -1.0 * fitYOffset + gridOffset;
		return anyFound;
	}

	/// <summary>
	/// With autoYDiv off the count comes from the kept yDivSize, rounded up to even: for 0 to 10
	/// with valid size 1.5, ceil(6.67) = 7 becomes 8. Above 12 divisions the axis uses 12 equal
	/// divisions and turns autoYDiv on.
	/// </summary>
	private void SetAxisValues(double argYMin, double argYMax, int argYDiv)
	{
		if (!this.autoYDiv)
		{
			argYDiv = (int)Math.Ceiling((argYMax - argYMin) / MiscUtils.GetValidDivSize(this.yDivSize));
			if (argYDiv % 2 == 1)
			{
				argYDiv++;
			}
			if (argYDiv > 12)
			{
				this.autoYDiv = true;
				this.yDivSize = (argYMax - argYMin) / 12.0;
				this.yDivisions = 12;
			}
			else
			{
				this.yDivisions = argYDiv;
			}
		}
		else
		{
			this.yDivSize = (argYMax - argYMin) / MiscUtils.GetValidDivisions(argYDiv);
			this.yDivisions = argYDiv;
		}
		// The top is pinned to argYMax, so a kept size can push the bottom below argYMin. For
		// example, 8 × 1.5 = 12 over 0 to 10 shows -2 to 10.
		this.yOffset = -1.0 * (argYMax - this.yDivisions / 2.0 * MiscUtils.GetValidDivSize(this.yDivSize));
	}
}
