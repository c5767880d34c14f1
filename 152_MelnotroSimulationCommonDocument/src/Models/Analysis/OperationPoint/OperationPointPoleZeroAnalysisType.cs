/*
 * Choice of what a pole-zero analysis reports: poles (P), zeros (Z) or both (PZ), with localized
 * labels from Display resource keys. Values are 0, 1 and 2, so PZ is its own member and not a flag
 * combination of the other two.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint
{
    /// <summary>
    /// Pole\Zero analysis type
    /// </summary>
    public enum OperationPointPoleZeroAnalysisType
    {
        [Display(Name = "AnalysisStep_PoleZeroAnalysisType_Poles", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        P,

        [Display(Name = "AnalysisStep_PoleZeroAnalysisType_Zeros", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Z,

        [Display(Name = "AnalysisStep_PoleZeroAnalysisType_PolesZeros", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        PZ
    }
}
