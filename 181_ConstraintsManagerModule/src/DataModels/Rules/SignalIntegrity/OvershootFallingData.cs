/*
 * Holds a falling-edge overshoot rule as a single maximum voltage value, with RuleType fixed to
 * OvershootFalling.
 */
using ConstraintsManager.Contracts.DataModels.Rules.SignalIntegrity;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.SignalIntegrity;

public class OvershootFallingData : RuleData, IOvershootFallingData
{
    public override RuleType RuleType => RuleType.OvershootFalling;

    public ElectricVoltageValue Maximum { get; set; }
}
