using System.Collections.Generic;
using Melnotro.Simulation.Common.DocumentViews.Models.DesignCheckWarnings;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Verification
{
    /// <summary>
    /// Represents a model for the verification step.
    /// </summary>
    public class VerificationModel : ISimulationStep
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VerificationModel"/> class.
        /// </summary>
        public VerificationModel()
        {
            ElectricalWarnings = new List<ElectricalCheckWarning>();
            ComponentWarnings = new List<ComponentCheckWarning>();
            // Status starts Unknown and is set by whoever runs the verification.
            StepStatus = StepStatus.Unknown;
        }
        
        /// <summary>
        /// Gets the step name.
        /// </summary>
        public string StepName => Properties.Resources.VerificationStep_Name;

        public StepStatus StepStatus {get; set;}
            
        /// <summary>
        /// Gets the circuit electrical warnings.
        /// </summary>
        public List<ElectricalCheckWarning> ElectricalWarnings { get; }
        
        /// <summary>
        /// Gets the component warnings.
        /// </summary>
        public List<ComponentCheckWarning> ComponentWarnings { get; }
    }
}
