/*
 * Models an unrouted-net rule with one flag for checking incomplete connections. Its rule type is
 * fixed.
 */
using ConstraintsManager.Contracts.DataModels.Rules.Electrical;
using ConstraintsManager.Contracts.DataModels.Rules;

namespace ConstraintsManager.Module.DataModels.Rules.Electrical;

/// <summary>
/// An unrouted-net rule.
/// </summary>
public class UnRoutedNetData : RuleData, IUnRoutedNetData
{
    public override RuleType RuleType => RuleType.UnRoutedNet;

    public bool ChkForIncompleteConnections { get; set; }
}
