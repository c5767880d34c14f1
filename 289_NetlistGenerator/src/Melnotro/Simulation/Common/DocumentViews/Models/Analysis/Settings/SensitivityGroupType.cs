/*
 * Declares six component groups numbered 0 to 5, each labelled through a Resources key. The enum
 * has no Flags attribute, so a value stands for exactly one group.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    public enum SensitivityGroupType
    {
        [Display(Name = nameof(Resources.AnalysisStep_Settings_Sensitivity_Group_Resistor), ResourceType = typeof(Resources))]
        Resistor = 0,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Sensitivity_Group_Capacitor), ResourceType = typeof(Resources))]
        Capacitor = 1,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Sensitivity_Group_Inductor), ResourceType = typeof(Resources))]
        Inductor = 2,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Sensitivity_Group_Transistor), ResourceType = typeof(Resources))]
        Transistor = 3,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_Sensitivity_Group_DcSource), ResourceType = typeof(Resources))]
        DcSource = 4,

        /// <summary>
        /// GlobalParameter takes value 5, where ToleranceParameterType puts DigitalTp. The two
        /// enums agree only for values 0 to 4, so casting between them by number is exact only in
        /// that range.
        /// </summary>
        [Display(Name = nameof(Resources.AnalysisStep_Settings_Sensitivity_Group_GlobalParameter), ResourceType = typeof(Resources))]
        GlobalParameter = 5
    }
}
