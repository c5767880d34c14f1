/*
 * Distributions a Monte Carlo run can use: uniform, Gaussian or worst case. Each member is
 * labelled through a Display resource key.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    /// <summary>
    /// MC distribution types
    /// </summary>
    public enum MonteCarloDistributionType
    {
        /// <summary>
        /// Uniform is 0, the value of an unset field.
        /// </summary>
        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Distr_Uniform", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Uniform,

        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Distr_Gauss", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Gauss,

        [Display(Name = "AnalysisStep_Settings_MonteCarlo_Distr_Worst", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Worst
    }
}
