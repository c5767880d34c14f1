/*
 * Declares three choices, P, Z and PZ, numbered 0 to 2. Each has a Display attribute whose Name is
 * checked at compile time against a Resources property.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint
{
    public enum OperationPointPoleZeroAnalysisType
    {
        [Display(Name = nameof(Resources.AnalysisStep_PoleZeroAnalysisType_Poles), ResourceType = typeof(Resources))]
        P = 0,

        [Display(Name = nameof(Resources.AnalysisStep_PoleZeroAnalysisType_Zeros), ResourceType = typeof(Resources))]
        Z = 1,

        [Display(Name = nameof(Resources.AnalysisStep_PoleZeroAnalysisType_PolesZeros), ResourceType = typeof(Resources))]
        PZ = 2
    }
}
