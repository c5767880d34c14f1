/*
 * Plain data describing how one measurement's histogram is charted: its chart, plot, axis, color
 * and bin count.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Measurements
{
	public class MeasurementHistoInfo
	{
		public string ChartId { get; set; }
		public int MeasNum { get; set; }

		public string Name { get; set; }
		public string Units { get; set; }

		public int Plot { get; set; }
		public int Axis { get; set; }
		public uint Color { get; set; }

		public int BinsNumber { get; set; }
	}
}
