/*
 * Models a net-antennae rule holding one tolerance as a length value. Its type is fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Manufacturing;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.Manufacturing;

/// <summary>
/// A net-antennae rule.
/// </summary>
public class NetAntennaeData : RuleData, INetAntennaeData
{
    public override RuleType RuleType => RuleType.NetAntennae;

    public LengthValue Tolerance { get; set; }
}
