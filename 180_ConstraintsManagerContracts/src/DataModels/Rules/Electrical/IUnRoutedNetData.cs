namespace ConstraintsManager.Contracts.DataModels.Rules.Electrical;

/// <summary>
/// An unrouted-net rule.
/// </summary>
public interface IUnRoutedNetData : IRuleData
{
    bool ChkForIncompleteConnections { get; }
}
