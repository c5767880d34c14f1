/*
 * A device group's enable flag, type and deviation. Copy clones the deviation, which must be
 * non-null, so the copy can be edited separately.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class SensitivityGroup
	{
		public bool Enabled { get; set; }
		public SensitivityGroupType Type { get; set; }
		public DefValueString Deviation { get; set; }

		public SensitivityGroup Copy()
		{
			return new SensitivityGroup
			{
				Enabled = Enabled,
				Type = Type,
				Deviation = Deviation.Copy()
			};
		}
	}
}
