/*
 * Bit flags choosing which operating-point quantities are shown: voltage, power, current, or any
 * mix. Each member carries a Display resource key for its label.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Melnotro.Simulation.Common.DocumentViews.Models.Analysis.OperationPoint
{
    /// <summary>
    /// Enumeration that represents the kinds of display types
    /// </summary>
    [Flags]
    public enum OperationPointDisplayType
    {
        /// <summary>
        /// None is 0, so it holds when no bit is set; combinations such as Voltage | Current = 5
        /// are also valid values.
        /// </summary>
        [Display(Name = "AnalysisStep_OperationPoint_Display_None", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        None = 0,

        [Display(Name = "AnalysisStep_OperationPoint_Display_Voltage", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Voltage = 1,

        [Display(Name = "AnalysisStep_OperationPoint_Display_Power", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Power = 2,

        /// <summary>
        /// Members are powers of two, so each bit can be set or tested on its own.
        /// </summary>
        [Display(Name = "AnalysisStep_OperationPoint_Display_Current", ResourceType = typeof(Melnotro.Simulation.Common.DocumentViews.Properties.Resources))]
        Current = 4
    }
}
