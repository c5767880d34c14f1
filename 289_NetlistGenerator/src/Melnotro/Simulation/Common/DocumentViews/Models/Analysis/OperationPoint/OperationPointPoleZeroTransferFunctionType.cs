/*
 * Declares two choices, Vol = 0 and Cur = 1, each labelled through a Resources key. The trailing
 * comma after Cur is legal C# and adds no member.
 */
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint
{
    public enum OperationPointPoleZeroTransferFunctionType
    {
        [Display(Name = nameof(Resources.AnalysisStep_PoleZeroTransferFunctionType_Vol), ResourceType = typeof(Resources))]
        Vol = 0,

        [Display(Name = nameof(Resources.AnalysisStep_PoleZeroTransferFunctionType_Cur), ResourceType = typeof(Resources))]
        Cur = 1,
    }
}
