/*
 * Declares six tolerance targets numbered 0 to 5, each labelled through a Resources key. The keys
 * are written exactly as the Resources property names are spelled, because nameof resolves them at
 * compile time.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    public enum ToleranceParameterType
    {
        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Tolarance_Resistor), ResourceType = typeof(Resources))]
        Resistor = 0,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Tolarance_Capacitor), ResourceType = typeof(Resources))]
        Capacitor = 1,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Tolarance_Inductor), ResourceType = typeof(Resources))]
        Inductor = 2,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Tolarance_Transistor), ResourceType = typeof(Resources))]
        Transistor = 3,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Tolarance_DcSource), ResourceType = typeof(Resources))]
        DcSource = 4,

        /// <summary>
        /// DigitalTp, at 5, is the only member with no counterpart in SensitivityGroupType, which
        /// uses 5 for GlobalParameter.
        /// </summary>
        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Tolarance_DigitalTp), ResourceType = typeof(Resources))]
        DigitalTp = 5
    }
}
