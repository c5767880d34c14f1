/*
 * Describes one SPICE option. DefaultValue holds an int, bool or string depending on the option
 * kind. ValuesList is null when the option has no values list.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class SpiceOptionInfo
	{
		public string Name { get; set; }
		public string Description { get; set; }
		public object DefaultValue { get; set; }
		public string[] ValuesList { get; set; }
	}
}
