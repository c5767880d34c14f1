/*
 * Sweep kinds for parametric sweeps: linear, decade, octave or an explicit list, plus Global and
 * Model. Only the first four carry Display attributes with localized labels.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    /// <summary>
    /// Sweep type
    /// </summary>
    public enum SweepType
    {
        /// <summary>
        /// Linear, Decade and Octave have the values 0 to 2, as in ACSweepType, but the two are
        /// separate types and need an explicit conversion.
        /// </summary>
        [Display(Name = "AnalysisStep_Settings_SweepType_Linear", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Linear,

        [Display(Name = "AnalysisStep_Settings_SweepType_Decade", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Decade,

        [Display(Name = "AnalysisStep_Settings_SweepType_Octave", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Octave,

        [Display(Name = "AnalysisStep_Settings_SweepType_List", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        List,

        // The netlist generator's (289) global and model parameter sweeps, which put their type
        // keyword first.
        Global,
        Model
    }
}
