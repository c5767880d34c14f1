/*
 * Groups of parameters a sensitivity analysis can vary: resistors, capacitors, inductors,
 * transistors, DC sources and global parameters. The Display attributes name resource keys for
 * their localized labels.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    /// <summary>
    /// Tolerance parameters groups 
    /// </summary>
    public enum SensitivityGroupType
    {
        /// <summary>
        /// Resistor is 0, so an unset field means resistors.
        /// </summary>
        [Display(Name = "AnalysisStep_Settings_Sensitivity_Group_Resistor", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Resistor,

        [Display(Name = "AnalysisStep_Settings_Sensitivity_Group_Capacitor", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Capacitor,

        [Display(Name = "AnalysisStep_Settings_Sensitivity_Group_Inductor", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Inductor,

        [Display(Name = "AnalysisStep_Settings_Sensitivity_Group_Transistor", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Transistor,

        [Display(Name = "AnalysisStep_Settings_Sensitivity_Group_DcSource", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        DcSource,

        /// <summary>
        /// Values 0 to 4 match ToleranceParameterType member for member, but value 5 is
        /// GlobalParameter here and DigitalTp there, so a cast between the two enums maps one onto
        /// the other.
        /// </summary>
        [Display(Name = "AnalysisStep_Settings_Sensitivity_Group_GlobalParameter", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        GlobalParameter
    }
}
