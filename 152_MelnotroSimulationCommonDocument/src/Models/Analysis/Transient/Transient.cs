/*
 * Transient analysis settings: time range and step, optional period and point counts, Fourier
 * output and output expressions. Only the output list is created by the constructor; each
 * DefValueString stays null unless set, and CreateAnalysisSetupModel sets all seven.
 */
using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient
{
	public class Transient
	{
		public Transient()
		{
			OutputExpressions = new List<OutputExpression>();
		}

		public DefValueString StartTime { get; set; }

		public DefValueString StopTime { get; set; }

		public DefValueString Step { get; set; }
		public bool UsePeriods { get; set; }

		public DefValueString Periods { get; set; }
		public DefValueString Points { get; set; }

		public bool UIC { get; set; }

		/// <summary>
		/// Getter-only, so callers change the contents of this list and never replace it.
		/// </summary>
		public List<OutputExpression> OutputExpressions { get; }

		public bool Fourier { get; set; }
		public DefValueString FundamentalFrequency { get; set; }
		public DefValueString NumberOfHarmonics { get; set; }
		public bool Smoke { get; set; }
		public bool ShowMeasTableChart { get; set; }
	}
}
