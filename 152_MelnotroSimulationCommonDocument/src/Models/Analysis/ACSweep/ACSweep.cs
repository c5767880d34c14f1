using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep
{
	/// <summary>
	/// AC small-signal sweep settings, with the noise and S-parameter analyses that share its
	/// frequency range. The lists start empty, not null; the DefValueString properties stay null
	/// until a caller assigns them.
	/// </summary>
	public class ACSweep
	{
		public ACSweep()
		{
			OutputExpressions = new List<OutputExpression>();
			NoiseSources = new List<string>();
			Nodes = new List<string>();
			SpSources = new List<string>();
			SpPorts = new List<SpPort>();
		}

		public DefValueString StartFrequency { get; set; }
		public DefValueString EndFrequency { get; set; }
		public DefValueString Points { get; set; }
		public ACSweepType Type { get; set; }

		public bool NoiseAnalysis { get; set; }
		public string NoiseSource { get; set; }
		public List<string> NoiseSources { get; set; }
		public string OutputNode { get; set; }
		public string RefNode { get; set; }
		public List<string> Nodes { get; set; }
		public int NoisePointsPerSummary { get; set; }

		public bool SpAnalysis { get; set; }
		public List<string> SpSources { get; set; }
		public List<SpPort> SpPorts { get; set; }

		public List<OutputExpression> OutputExpressions { get; }
		public bool ShowMeasTableChart { get; set; }
	}
}
