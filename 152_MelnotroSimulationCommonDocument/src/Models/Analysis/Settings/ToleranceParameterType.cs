/*
 * Physical quantity kinds a Monte Carlo tolerance applies to: resistor, capacitor, inductor,
 * transistor, DC source and DigitalTp. Display attributes give resource keys for their localized
 * labels.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    /// <summary>
    /// Tolerance physical quantity types
    /// </summary>
    public enum ToleranceParameterType
    {
        /// <summary>
        /// Values 0 to 4 match SensitivityGroupType member for member.
        /// </summary>
        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Tolarance_Resistor", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Resistor,

        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Tolarance_Capacitor", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Capacitor,

        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Tolarance_Inductor", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Inductor,

        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Tolarance_Transistor", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Transistor,

        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Tolarance_DcSource", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        DcSource,

        /// <summary>
        /// DigitalTp is 5, the value that SensitivityGroupType gives to GlobalParameter, so casting
        /// between the two enums turns one into the other.
        /// </summary>
        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Tolarance_DigitalTp", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        DigitalTp
    }
}
