using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// An un-connected pin rule: it holds nothing beyond what every rule holds.
/// </summary>
public class UnConnectedPinData : RuleData, IUnConnectedPinData
{
    public override RuleType RuleType => RuleType.UnConnectedPin;

}
