/*
 * A named parameter for sensitivity analysis. It starts enabled, with an empty deviation that
 * falls back to "1m". Copy keeps the flag and clones the deviation.
 */
namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
	public class SensitivityParameter
	{
		public SensitivityParameter(string name)
		{
			Enabled = true;
			Name = name;
			Deviation = new DefValueString(string.Empty, "1m");
		}

		public bool Enabled { get; set; }
		public string Name { get; set; }
		public DefValueString Deviation { get; set; }

		public SensitivityParameter Copy()
		{
			return new SensitivityParameter(Name)
			{
				Enabled = Enabled,
				Deviation = Deviation.Copy()
			};
		}
	}
}
