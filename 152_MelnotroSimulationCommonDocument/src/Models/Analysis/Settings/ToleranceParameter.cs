/*
 * Tolerance settings for one parameter type. Copy reuses the same RelativePercentValue rather than
 * building a new one.
 */
using Melnotro.Data.Dimensional;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class ToleranceParameter
	{
		public bool Enabled { get; set; }
		public ToleranceParameterType Type { get; set; }
		public RelativePercentValue Value { get; set; }

		public ToleranceParameter Copy()
		{
			return new ToleranceParameter
			{
				Enabled = Enabled,
				Type = Type,
				Value = Value
			};
		}
	}
}
