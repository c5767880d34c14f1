/*
 * Rule data for the UndershootFalling rule type: a RuleData subclass whose only added value is a
 * Maximum voltage.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class UndershootFallingData : RuleData, IUndershootFallingData
{
    public override RuleType RuleType => RuleType.UndershootFalling;

    public ElectricVoltageValue Maximum { get; set; }
}
