namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements
{
	/// <summary>
	/// The sensitivity table of one measurement: its chart and the measurement's number.
	/// </summary>
	public class MeasurementSensInfo
	{
		public string ChartId { get; set; }
		public int MeasNum { get; set; }
	}
}
