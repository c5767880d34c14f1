/*
 * Declares four sweep spacings, Linear, Decade, Octave and List, numbered 0 to 3. The first three
 * share names and numbers with ACSweepType. List is the one member beyond them, and each member
 * takes its label from Resources.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.Settings
{
    public enum SweepType
    {
        [Display(Name = nameof(Resources.AnalysisStep_Settings_SweepType_Linear), ResourceType = typeof(Resources))]
        Linear = 0,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_SweepType_Decade), ResourceType = typeof(Resources))]
        Decade = 1,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_SweepType_Octave), ResourceType = typeof(Resources))]
        Octave = 2,

        [Display(Name = nameof(Resources.AnalysisStep_Settings_SweepType_List), ResourceType = typeof(Resources))]
        List = 3
    }
}
