using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements
{
	/// <summary>
	/// Plot chart settings for one measurement: where it is drawn, against which X axis, and the
	/// parameters it was measured for.
	/// </summary>
	public class MeasurementPlotInfo
	{
		public MeasurementPlotInfo()
		{
			Parameters = new List<MeasurementPlotInfoParameter>();
		}

		public string ChartId { get; set; }
		public int MeasNum { get; set; }

		public string Name { get; set; }
		public string Units { get; set; }

		public int Plot { get; set; }
		public int Axis { get; set; }
		public uint Color { get; set; }
		public string XAxis { get; set; }

		public List<MeasurementPlotInfoParameter> Parameters { get; }
	}

	/// <summary>
	/// A parameter name and the value a plotted measurement was taken at.
	/// </summary>
	public class MeasurementPlotInfoParameter
	{
		public string Name { get; set; }
		public string Value { get; set; }
	}
}
