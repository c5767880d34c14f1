using System.Collections.Generic;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Results
{
    /// <summary>
    /// Represents a model for the simulation results step.
    /// </summary>
    public class SimulationResultsModel : ISimulationStep
    {
        /// <summary>
        /// Gets the step status.
        /// </summary>
        public StepStatus StepStatus => StepStatus.Unknown;
        
        /// <summary>
        /// Gets the step name.
        /// </summary>
        public string StepName => Properties.Resources.ResultsStep_Name;

        /// <summary>
        /// Gets the simulation results.
        /// </summary>
        public List<SimulationResult> Results { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SimulationResultsModel"/> class.
        /// </summary>
        public SimulationResultsModel()
        {
            // The list is created once and never replaced, so callers may hold a reference to it;
            // the step status is fixed at Unknown for this step.
            Results = new List<SimulationResult>();
        }
    }
}
