/*
 * One option's current value next to its shared descriptor. Copy is shallow: Info and Value are
 * the same objects.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class SpiceOption
	{
		public SpiceOptionInfo Info { get; set; }
		public object Value { get; set; }

		public SpiceOption Copy()
		{
			return new SpiceOption { Info = Info, Value = Value };
		}
	}
}
