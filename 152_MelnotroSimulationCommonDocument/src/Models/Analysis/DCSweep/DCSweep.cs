using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep
{
	/// <summary>
	/// DC sweep settings: the swept parameters, the names that may be swept and the output
	/// expressions. The lists start empty, not null.
	/// </summary>
	public class DCSweep
	{
		public DCSweep()
		{
			Parameters = new List<DCSweepParameter>();
			AvailableParameters = new List<string>();
			OutputExpressions = new List<OutputExpression>();
		}

		public List<DCSweepParameter> Parameters { get; }
		public List<string> AvailableParameters { get; }
		public List<OutputExpression> OutputExpressions { get; }
		public bool ShowMeasTableChart { get; set; }
	}
}
