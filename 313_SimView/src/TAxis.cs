/*
 * Base for plot axes: holds the owning plot plus an axis type, scale mode and logarithm base,
 * which start as a linear value Y axis in base 10 until a subclass overwrites them.
 */
using BasicTypes;
using SDFInterfaces;

namespace SimView;

public class TAxis : TPrimitive, IAxis, IPrimitive, IObjectInterface
{
	private IPlot parentPlot;

	protected TAxisType axisType;

	protected TScaleMode scaleMode;

	protected int logScaleBase;

	public TAxisType AxisType => axisType;

	public IPlot ParentPlot
	{
		get
		{
			return GetProperty_ParentPlot();
		}
		set
		{
			SetProperty_ParentPlot(value);
		}
	}

	public TAxis(IPlot argPlot)
	{
		parentPlot = argPlot;
		axisType = TAxisType.eValueYAxis;
		scaleMode = TScaleMode.eLinear;
		logScaleBase = 10;
	}

	public IChart GetProperty_ParentChartInterface()
	{
		return ParentPlot.GetProperty_ParentChart();
	}

	public IPlot GetProperty_ParentPlot()
	{
		return parentPlot;
	}

	public void SetProperty_ParentPlot(IPlot value)
	{
		parentPlot = value;
	}
}
