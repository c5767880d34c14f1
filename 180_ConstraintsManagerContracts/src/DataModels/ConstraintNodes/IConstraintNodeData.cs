namespace ConstraintsManager.Contracts.DataModels.ConstraintNodes;

/// <summary>
/// A pin of an xNet or pin pair: its component and pin and its from-to role and order.
/// </summary>
public interface IConstraintNodeData
{
    string Designator { get; }
    bool IsDiscreteComponent { get; }
    string PinUniqueId { get; }
    string ComponentUniqueId { get; }
    int FromToRole { get; }
    int FromToOrderId { get; }
    int FromToIndex { get; }
}
