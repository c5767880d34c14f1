/*
 * Models a stub-length rule holding one length value, with its rule type fixed as StubLength.
 */
using ConstraintsManager.Contracts.DataModels.Rules.HighSpeed;
using ConstraintsManager.Contracts.DataModels.Rules;
using Melnotro.Data.Dimensional;

namespace ConstraintsManager.Module.DataModels.Rules.HighSpeed;

/// <summary>
/// A stub-length rule.
/// </summary>
public class StubLengthData : RuleData, IStubLengthData
{
    public override RuleType RuleType => RuleType.StubLength;

    public LengthValue Length { get; set; }
}
