/*
 * Declares three distribution choices, Uniform, Gauss and Worst, numbered 0 to 2. Each is paired
 * with a localized display name taken from Resources through a compile-checked nameof key.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    public enum MonteCarloDistributionType
    {
        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Distr_Uniform), ResourceType = typeof(Resources))]
        Uniform = 0,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Distr_Gauss), ResourceType = typeof(Resources))]
        Gauss = 1,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_MonteCarlo_Distr_Worst), ResourceType = typeof(Resources))]
        Worst = 2
    }
}
