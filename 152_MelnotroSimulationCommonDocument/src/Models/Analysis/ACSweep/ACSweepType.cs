/*
 * Enumeration of AC sweep point spacings: Linear, Decade and Octave. Each member's Display
 * attribute gives a resource key for its localized UI label.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep
{
    /// <summary>
    /// Defines the ACTypes a AC analysis can be done.
    /// </summary>
    public enum ACSweepType
    {
        [Display(Name = "AnalysisStep_ACSweep_Type_Linear", ResourceType = typeof(Properties.Resources))]
        Linear,

        [Display(Name = "AnalysisStep_ACSweep_Type_Decade", ResourceType = typeof(Properties.Resources))]
        Decade,

        [Display(Name = "AnalysisStep_ACSweep_Type_Octave", ResourceType = typeof(Properties.Resources))]
        Octave,
    }
}
