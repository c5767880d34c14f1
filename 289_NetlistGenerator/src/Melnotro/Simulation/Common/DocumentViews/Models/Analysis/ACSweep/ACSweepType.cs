/*
 * Lists three AC sweep spacings, Linear, Decade and Octave, numbered 0 to 2. Each Display
 * attribute names a property of Resources through nameof, so a renamed resource key fails to
 * compile here.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.ACSweep
{
    public enum ACSweepType
    {
        [Display(Name = nameof(Resources.AnalysisStep_ACSweep_Type_Linear), ResourceType = typeof(Resources))]
        Linear = 0,

        [Display(Name = nameof(Resources.AnalysisStep_ACSweep_Type_Decade), ResourceType = typeof(Resources))]
        Decade = 1,

        [Display(Name = nameof(Resources.AnalysisStep_ACSweep_Type_Octave), ResourceType = typeof(Resources))]
        Octave = 2
    }
}
