/*
 * X axis that copies its label, units, limits, auto flags, scale mode and log base from the parent
 * chart's options, then sizes its grid from the X limits. Next to the grid it keeps a zoom offset
 * and range. After ResetZoom, the zoom getters report the grid's offset and full span until a zoom
 * offset is set again. CopyPropertiesTo pushes every setting, zoom included, through another
 * axis's IXAxis setters.
 */
using BasicTypes;
using SDFInterfaces;

namespace SimView;

public class TXAxis : TAxis, IXAxis, IAxis, IPrimitive, IObjectInterface
{
	private string xAxisLabel;

	private string xUnits;

	private double xMin;

	private double xMax;

	private double xDivSize;

	private int xDivisions;

	private double xOffset;

	private bool autoXMin;

	private bool autoXMax;

	private bool autoXDiv;

	private bool autoXUnits;

	private bool autoXLabel;

	/// <summary>
	/// Units captured at construction; GetUnitsString returns them while autoXUnits is on.
	/// </summary>
	private string initialUnits;

	private double zoomXOffset;

	/// <summary>
	/// While set, the zoom offset getter reports xOffset instead of zoomXOffset.
	/// </summary>
	private bool isZoomToGrid;

	/// <summary>
	/// Zero means no explicit zoom range, so the getter falls back to the grid span.
	/// </summary>
	private double zoomXRange;

	public string XAxisLabel
	{
		get
		{
			return this.GetProperty_XAxisLabel();
		}
		set
		{
			 this.SetProperty_XAxisLabel(value);
		}
	}

	public string XUnits
	{
		get
		{
			return this.GetProperty_XUnits();
		}
		set
		{
			 this.SetProperty_XUnits(value);
		}
	}

	public double XMin
	{
		get
		{
			return this.GetProperty_XMin();
		}
		set
		{
			 this.SetProperty_XMin(value);
		}
	}

	public double XMax
	{
		get
		{
			return this.GetProperty_XMax();
		}
		set
		{
			 this.SetProperty_XMax(value);
		}
	}

	public double XDivSize
	{
		get
		{
			return this.GetProperty_XDivSize();
		}
		set
		{
			 this.SetProperty_XDivSize(value);
		}
	}

	public int XDivisions
	{
		get
		{
			return this.GetProperty_XDivisions();
		}
		set
		{
			 this.SetProperty_XDivisions(value);
		}
	}

	public double XOffset
	{
		get
		{
			return this.GetProperty_XOffset();
		}
		set
		{
			 this.SetProperty_XOffset(value);
		}
	}

	public bool AutoXMin
	{
		get
		{
			return this.GetProperty_AutoXMin();
		}
		set
		{
			 this.SetProperty_AutoXMin(value);
		}
	}

	public bool AutoXMax
	{
		get
		{
			return this.GetProperty_AutoXMax();
		}
		set
		{
			 this.SetProperty_AutoXMax(value);
		}
	}

	public bool AutoXDiv
	{
		get
		{
			return this.GetProperty_AutoXDiv();
		}
		set
		{
			 this.SetProperty_AutoXDiv(value);
		}
	}

	public bool AutoXUnits
	{
		get
		{
			return this.GetProperty_AutoXUnits();
		}
		set
		{
			 this.SetProperty_AutoXUnits(value);
		}
	}

	public bool AutoXLabel
	{
		get
		{
			return this.GetProperty_AutoXLabel();
		}
		set
		{
			 this.SetProperty_AutoXLabel(value);
		}
	}

	public TScaleMode XScaleMode
	{
		get
		{
			return this.GetProperty_XScaleMode();
		}
		set
		{
			 this.SetProperty_XScaleMode(value);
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

	public double ZoomXOffset
	{
		get
		{
			return this.GetProperty_ZoomXOffset();
		}
		set
		{
			 this.SetProperty_ZoomXOffset(value);
		}
	}

	public double ZoomXRange
	{
		get
		{
			return this.GetProperty_ZoomXRange();
		}
		set
		{
			 this.SetProperty_ZoomXRange(value);
		}
	}

	public TXAxis(IPlot argPlot)
		: base(argPlot)
	{
		// The base constructor already stored the plot and set linear base-10 defaults. These
		// lines retag the axis as an X axis.
		this.axisType = TAxisType.eValueXAxis;
		this.primitiveId = TPrimitiveId.ePrimitive_XAxis;
		IChart iChart = argPlot.GetProperty_ParentChart();
		// Without a parent chart the constructor stops here, leaving strings null, numbers zero
		// and auto flags off.
		if (iChart == null)
		{
			return;
		}
		IChartOptions iChartOptions = iChart.GetProperty_ChartOptions();
		this.xAxisLabel = iChartOptions.GetProperty_XAxisLabel();
		this.xUnits = iChartOptions.GetProperty_XUnits();
		this.xMin = iChartOptions.GetProperty_XMin();
		this.xMax = iChartOptions.GetProperty_XMax();
		this.autoXMin = iChartOptions.GetProperty_AutoXMin();
		this.autoXMax = iChartOptions.GetProperty_AutoXMax();
		this.autoXDiv = iChartOptions.GetProperty_AutoXDiv();
		this.scaleMode = iChartOptions.GetProperty_XScaleMode();
		this.logScaleBase = iChartOptions.GetProperty_LogScaleBase();
		this.autoXUnits = true;
		this.autoXLabel = true;
		this.initialUnits = this.xUnits;
		double yOffset = 0.0;
		double divSize = 0.0;
		int Divisions = 0;
		// Only the division size and count are kept from the grid fit. The offset output is
		// dropped and xOffset starts at 0.
		MiscUtils.GetGridParameters(this.xMin, this.xMax, 10, ref yOffset, ref divSize, ref Divisions, false);
		this.xOffset = 0.0;
		this.xDivSize = divSize;
		this.xDivisions = Divisions;
		// Going through the property also clears isZoomToGrid. The zoom range starts as the full X
		// span, so 0 to 5 gives 5.
		this.ZoomXOffset = 0.0;
		this.zoomXRange = this.xMax - this.xMin;
	}

	public string GetProperty_XAxisLabel()
	{
		return this.xAxisLabel ?? string.Empty;
	}

	public void SetProperty_XAxisLabel(string value)
	{
		this.xAxisLabel = value;
	}

	public string GetProperty_XUnits()
	{
		return this.xUnits ?? string.Empty;
	}

	public void SetProperty_XUnits(string value)
	{
		this.xUnits = value;
	}

	public string GetProperty_InitialXUnits()
	{
		return this.initialUnits ?? string.Empty;
	}

	public void SetProperty_InitialXUnits(string value)
	{
		this.initialUnits = value;
	}

	public double GetProperty_XMin()
	{
		return this.xMin;
	}

	public void SetProperty_XMin(double value)
	{
		this.xMin = value;
	}

	public double GetProperty_XMax()
	{
		return this.xMax;
	}

	public void SetProperty_XMax(double value)
	{
		this.xMax = value;
	}

	public double GetProperty_XDivSize()
	{
		return this.xDivSize;
	}

	public void SetProperty_XDivSize(double value)
	{
		this.xDivSize = value;
	}

	public int GetProperty_XDivisions()
	{
		return this.xDivisions;
	}

	public void SetProperty_XDivisions(int value)
	{
		this.xDivisions = value;
	}

	public double GetProperty_XOffset()
	{
		return this.xOffset;
	}

	public void SetProperty_XOffset(double value)
	{
		this.xOffset = value;
	}

	public bool GetProperty_AutoXMin()
	{
		return this.autoXMin;
	}

	public void SetProperty_AutoXMin(bool value)
	{
		this.autoXMin = value;
	}

	public bool GetProperty_AutoXMax()
	{
		return this.autoXMax;
	}

	public void SetProperty_AutoXMax(bool value)
	{
		this.autoXMax = value;
	}

	public bool GetProperty_AutoXDiv()
	{
		return this.autoXDiv;
	}

	public void SetProperty_AutoXDiv(bool value)
	{
		this.autoXDiv = value;
	}

	public bool GetProperty_AutoXUnits()
	{
		return this.autoXUnits;
	}

	public void SetProperty_AutoXUnits(bool value)
	{
		this.autoXUnits = value;
	}

	public bool GetProperty_AutoXLabel()
	{
		return this.autoXLabel;
	}

	public void SetProperty_AutoXLabel(bool value)
	{
		this.autoXLabel = value;
	}

	/// <summary>
	/// The X scale mode shares the base class's scaleMode field.
	/// </summary>
	public TScaleMode GetProperty_XScaleMode()
	{
		return this.scaleMode;
	}

	public void SetProperty_XScaleMode(TScaleMode value)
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

	public double GetProperty_ZoomXOffset()
	{
		if (this.isZoomToGrid)
		{
			return this.xOffset;
		}
		return this.zoomXOffset;
	}

	/// <summary>
	/// Any explicit zoom offset, even 0, ends zoom-to-grid.
	/// </summary>
	public void SetProperty_ZoomXOffset(double value)
	{
		this.zoomXOffset = value;
		this.isZoomToGrid = false;
	}

	/// <summary>
	/// For example, 10 divisions of 0.5 report a range of 5 when no zoom range is stored.
	/// </summary>
	public double GetProperty_ZoomXRange()
	{
		if (this.zoomXRange == 0.0)
		{
			return (double)this.xDivisions * this.xDivSize;
		}
		return this.zoomXRange;
	}

	public void SetProperty_ZoomXRange(double value)
	{
		this.zoomXRange = value;
	}

	/// <summary>
	/// Picks the time-view X axis id when the parent chart is in time view, otherwise the standard
	/// one.
	/// </summary>
	public override TViewablePrimitiveId GetProperty_ViewablePrimitiveId()
	{
		if (this.ParentPlot.GetProperty_ParentChart().GetProperty_View() == TChartView.eTimeView)
		{
			return TViewablePrimitiveId.eViewablePrimitive_TimeXAxis;
		}
		return TViewablePrimitiveId.eViewablePrimitive_StandardXAxis;
	}

	/// <summary>
	/// Reads through the getters, so the zoom values sent are the effective ones. After ResetZoom
	/// the destination receives the grid span and xOffset, not zeros.
	/// </summary>
	public void CopyPropertiesTo(IXAxis argDest)
	{
		argDest.SetProperty_XAxisLabel(this.XAxisLabel);
		argDest.SetProperty_XUnits(this.XUnits);
		argDest.SetProperty_XMin(this.XMin);
		argDest.SetProperty_XMax(this.XMax);
		argDest.SetProperty_XDivSize(this.XDivSize);
		argDest.SetProperty_XDivisions(this.XDivisions);
		argDest.SetProperty_XOffset(this.XOffset);
		argDest.SetProperty_AutoXMin(this.AutoXMin);
		argDest.SetProperty_AutoXMax(this.AutoXMax);
		argDest.SetProperty_AutoXDiv(this.AutoXDiv);
		argDest.SetProperty_AutoXUnits(this.AutoXUnits);
		argDest.SetProperty_AutoXLabel(this.AutoXLabel);
		argDest.SetProperty_XScaleMode(this.XScaleMode);
		argDest.SetProperty_LogScaleBase(this.LogScaleBase);
		argDest.SetProperty_ZoomXRange(this.ZoomXRange);
		argDest.SetProperty_ZoomXOffset(this.ZoomXOffset);
	}

	/// <summary>
	/// With autoXUnits on, this returns the units captured at construction rather than xUnits.
	/// Neither raw field is null-coalesced here, unlike in the getters.
	/// </summary>
	public string GetUnitsString()
	{
		if (this.autoXUnits)
		{
			return this.initialUnits;
		}
		return this.xUnits;
	}

	/// <summary>
	/// Zeroing both stored zoom values makes the getters fall back to xOffset and the full grid
	/// span.
	/// </summary>
	public void ResetZoom()
	{
		this.isZoomToGrid = true;
		this.zoomXOffset = 0.0;
		this.zoomXRange = 0.0;
	}
}
