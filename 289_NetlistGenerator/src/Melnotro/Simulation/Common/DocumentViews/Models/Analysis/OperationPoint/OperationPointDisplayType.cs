/*
 * Declares display choices as bit flags. None is 0 and the others are single powers of two, so
 * they can be combined: Voltage | Current is 5, and all three together is 7. Each flag carries a
 * localized label from Resources.
 */
using System;
using System.ComponentModel.DataAnnotations;
using Melnotro.Simulation.Common.DocumentViews.Properties;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint
{
    /// <summary>
    /// Flags makes ToString list combined members, so 3 prints as "Voltage, Power".
    /// </summary>
    [Flags]
    public enum OperationPointDisplayType
    {
        [Display(Name = nameof(Resources.AnalysisStep_OperationPoint_Display_None), ResourceType = typeof(Resources))]
        None = 0,

        [Display(Name = nameof(Resources.AnalysisStep_OperationPoint_Display_Voltage), ResourceType = typeof(Resources))]
        Voltage = 1,

        [Display(Name = nameof(Resources.AnalysisStep_OperationPoint_Display_Power), ResourceType = typeof(Resources))]
        Power = 2,

        [Display(Name = nameof(Resources.AnalysisStep_OperationPoint_Display_Current), ResourceType = typeof(Resources))]
        Current = 4
    }
}
