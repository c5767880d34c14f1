/*
 * Integration methods offered in the advanced analysis settings: Trapezoidal, then Gear2 through
 * Gear6. Each member's Display attribute gives a resource key for its localized label.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    /// <summary>
    /// Integration methods
    /// </summary>
    public enum IntegrationMethodType
    {
        /// <summary>
        /// Trapezoidal is 0, so an unset field means trapezoidal.
        /// </summary>
        [Display(Name = "AnalysisStep_Settings_Advanced_IntMethod_Trapezoidal", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Trapezoidal,

        /// <summary>
        /// Gear2 through Gear6 have the values 1 to 5, one below the digit in each name, so that
        /// digit can't be taken from the value directly.
        /// </summary>
        [Display(Name = "AnalysisStep_Settings_Advanced_IntMethod_Gear2", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Gear2,

        [Display(Name = "AnalysisStep_Settings_Advanced_IntMethod_Gear3", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Gear3,

        [Display(Name = "AnalysisStep_Settings_Advanced_IntMethod_Gear4", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Gear4,

        [Display(Name = "AnalysisStep_Settings_Advanced_IntMethod_Gear5", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Gear5,

        [Display(Name = "AnalysisStep_Settings_Advanced_IntMethod_Gear6", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Gear6
    }
}
