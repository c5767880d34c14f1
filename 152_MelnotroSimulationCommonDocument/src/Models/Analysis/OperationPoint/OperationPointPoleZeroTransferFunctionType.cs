/*
 * Two transfer function kinds for pole-zero analysis, Vol and Cur, each labelled in the UI through
 * a Display resource key; Vol is 0 and so is the default.
 */
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint
{
    /// <summary>
    /// Pole\Zero transfer function type
    /// </summary>
    public enum OperationPointPoleZeroTransferFunctionType
    {
        [Display(Name = "AnalysisStep_PoleZeroTransferFunctionType_Vol", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Vol,

        [Display(Name = "AnalysisStep_PoleZeroTransferFunctionType_Cur", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Cur
    }
}
