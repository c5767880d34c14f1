namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep
{
	/// <summary>
	/// One swept parameter: its name and the From/To/Step range. A new parameter starts enabled,
	/// so the first one loaded from the primary settings keys takes part in the sweep.
	/// </summary>
	public abstract class SweepParameterBase
	{
		protected SweepParameterBase(string name, DefValueString from, DefValueString to, DefValueString step)
		{
			Name = name;
			From = from;
			To = to;
			Step = step;
			Enabled = true;
		}

		public string Name { get; set; }
		public bool Enabled { get; set; }

		public DefValueString From { get; set; }
		public DefValueString To { get; set; }
		public DefValueString Step { get; set; }

		/// <summary>
		/// Sets the defaults the range falls back to; the values the user entered stay.
		/// </summary>
		public void SetDefaultValues(string from, string to, string step)
		{
			From.DefaultValue = from;
			To.DefaultValue = to;
			Step.DefaultValue = step;
		}
	}
}
