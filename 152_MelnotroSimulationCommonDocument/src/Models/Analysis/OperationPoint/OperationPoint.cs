/*
 * Settings for the operating-point analysis, including its transfer-function and pole-zero
 * options. The two lists start empty. The single-string fields stay null unless set, and
 * CreateAnalysisSetupModel fills RefNode, InputRef and OutputRef with "0".
 */
using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint
{
	public class OperationPoint
	{
		public OperationPoint()
		{
			Sources = new List<string>();
			Nodes = new List<string>();
		}

		public OperationPointDisplayType DisplayType { get; set; }
		public bool TransferFunction { get; set; }
		public string Source { get; set; }
		public List<string> Sources { get; set; }
		public string RefNode { get; set; }
		public List<string> Nodes { get; set; }
		public bool PoleZeroAnalysis { get; set; }
		public string Input { get; set; }
		public string Output { get; set; }
		public string InputRef { get; set; }
		public string OutputRef { get; set; }

		public OperationPointPoleZeroAnalysisType AnalysisType { get; set; }
		public OperationPointPoleZeroTransferFunctionType TransferFunctionType { get; set; }
	}
}
