using ConstraintsManager.Contracts.DataModels.ConstraintNodes;
using RT_SchConstraintsManager;

namespace ConstraintsManager.Module.DataModels.ConstraintNodes;

/// <summary>
/// A node of a net or xNet: a component (discrete) or one of its pins, with its from-to role,
/// order id and index when it is read from the schematic.
/// </summary>
public class ConstraintNodeData : IConstraintNodeData
{
    public ConstraintNodeData(string designator, bool isDiscreteComponent, string pinUniqueId, string componentUniqueId,
        TConstraintFromToRole fromToRole = default, int fromToOrderId = 0, int fromToIndex = 0)
    {
        Designator = designator;
        IsDiscreteComponent = isDiscreteComponent;
        PinUniqueId = pinUniqueId;
        ComponentUniqueId = componentUniqueId;
        FromToRole = (int)fromToRole;
        FromToOrderId = fromToOrderId;
        FromToIndex = fromToIndex;
    }

    public string Designator { get; }
    public bool IsDiscreteComponent { get; }
    public string PinUniqueId { get; }
    public string ComponentUniqueId { get; }
    public int FromToRole { get; }
    public int FromToOrderId { get; }
    public int FromToIndex { get; }

    public override string ToString() => Designator;
}
