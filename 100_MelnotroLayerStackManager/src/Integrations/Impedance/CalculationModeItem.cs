/*
 * Pairs a TLCalculationMode value with the display text shown for it.
 */
using System.ComponentModel;
using Melnotro.ComponentModel;
using Melnotro.ImpedanceCalculator;

namespace Melnotro.LayerStackManager.Integrations.Impedance;

public struct CalculationModeItem
{
    public TLCalculationMode Value { get; set; }
    public string DisplayName { get; set; }
}
