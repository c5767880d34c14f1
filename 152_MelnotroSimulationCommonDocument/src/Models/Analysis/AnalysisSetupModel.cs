/*
 * Groups the operating-point, DC sweep, transient and AC sweep definitions into one simulation
 * step. The four parts are fixed at construction and exposed read-only. The four analysis flags
 * can be changed freely.
 */
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.DCSweep;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint;
using Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Transient;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis
{
	public class AnalysisSetupModel : ISimulationStep
	{
		/// <summary>
		/// The arguments are stored as given, with no null checks;
		/// AnalysisModelsConstructor.CreateAnalysisSetupModel supplies all four.
		/// </summary>
		public AnalysisSetupModel(OperationPoint.OperationPoint operationPoint, DCSweep.DCSweep dcsweep, Transient.Transient transient, ACSweep.ACSweep acsweep)
		{
			this.OperationPoint = operationPoint;
			this.DcSweep = dcsweep;
			this.Transient = transient;
			this.AcSweep = acsweep;
		}

		public string StepName => Resources.AnalysisStep_Name;
		/// <summary>
		/// The status is always Unknown; this step reports no progress of its own.
		/// </summary>
		public StepStatus StepStatus => Models.StepStatus.Unknown;

		public bool TempSweep { get; set; }

		public bool Sweep { get; set; }

		public bool MonteCarlo { get; set; }

		public bool Sensitivity { get; set; }

		public OperationPoint.OperationPoint OperationPoint { get; }
		public Models.Analysis.DCSweep.DCSweep DcSweep { get; }
		public Transient.Transient Transient { get; }
		public ACSweep.ACSweep AcSweep { get; }
	}
}
