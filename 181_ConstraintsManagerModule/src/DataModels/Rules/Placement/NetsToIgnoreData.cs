using ConstraintsManager.Contracts.DataModels.Rules.Placement;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Placement;

/// <summary>
/// A nets-to-ignore rule: it holds nothing beyond what every rule holds.
/// </summary>
public class NetsToIgnoreData : RuleData, INetsToIgnoreData
{
    public override RuleType RuleType => RuleType.NetsToIgnore;

}
