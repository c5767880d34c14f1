/*
 * Holds an impedance rule as a minimum and a maximum resistance value, each stored exactly as set,
 * with RuleType fixed to MaxMinImpedance.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class MaxMinImpedanceData : RuleData, IMaxMinImpedanceData
{
    public override RuleType RuleType => RuleType.MaxMinImpedance;

    public ElectricResistanceValue Minimum { get; set; }
    public ElectricResistanceValue Maximum { get; set; }
}
