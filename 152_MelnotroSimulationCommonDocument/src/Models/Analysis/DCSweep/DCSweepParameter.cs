namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep
{
	/// <summary>
	/// A parameter of the DC sweep; the first two enabled ones are the primary and secondary sweeps.
	/// </summary>
	public class DCSweepParameter : SweepParameterBase
	{
		public DCSweepParameter(string name, DefValueString from, DefValueString to, DefValueString step)
			: base(name, from, to, step)
		{
		}
	}
}
