/*
 * Represents one constraint node: a pin, or a whole component when the pin id is empty. It also
 * carries the node's mutable from-to placement as an index, a role and an order id. The short
 * constructor and ResetFromToDefinitionDetails both put the placement into the same unused state.
 * The owning container's UpdateConstraintNode is the caller that changes the placement through the
 * setters and then mirrors it into the constraints data.
 */
using System;
using RT_SchConstraintsManager;

namespace Melnotro.Sch.Compilation.Adapters.Constraints;

public class ConstraintNodeAdapter : ISchConstraintNode
{
    /// <summary>
    /// Sentinel for both the from-to index and the order id. An index equal to it means the node
    /// takes no part in any from-to definition.
    /// </summary>
    private const int UnusedInFromToDefinitionIndex = -1;

    /// <summary>
    /// Starts the node outside any from-to definition: index -1, role 0 and order id -1.
    /// </summary>
    public ConstraintNodeAdapter(
        Guid objectId,
        string designator,
        string pinUniqueId,
        string componentUniqueId,
        ConstraintNodesContainerAdapter ownerContainerAdapter)
        : this(
            objectId,
            designator,
            pinUniqueId,
            componentUniqueId,
            ownerContainerAdapter,
            UnusedInFromToDefinitionIndex,
            (TConstraintFromToRole)0,
            UnusedInFromToDefinitionIndex)
    {
    }
    
    public ConstraintNodeAdapter(
        Guid objectId,
        string designator,
        string pinUniqueId,
        string componentUniqueId,
        ConstraintNodesContainerAdapter ownerContainerAdapter,
        int fromToIndex,
        TConstraintFromToRole fromToRole,
        int fromToOrderId)
    {
        ObjectId = objectId;
        this.designator = designator;
        this.pinUniqueId = pinUniqueId;
        this.componentUniqueId = componentUniqueId;
        this.ownerContainerAdapter = ownerContainerAdapter;
        this.fromToIndex = fromToIndex;
        this.fromToRole = fromToRole;
        this.fromToOrderId = fromToOrderId;
    }

    public string GetDesignator()
    {
        return designator;
    }

    public bool IsDiscreteComponent()
    {
        // An empty pin id, for example "", marks a node that stands for the whole component rather
        // than one of its pins.
        return pinUniqueId.Length == 0;
    }

    public string GetPinUniqueId()
    {
        return pinUniqueId;
    }

    public string GetComponentUniqueId()
    {
        return componentUniqueId;
    }

    public bool IsUsedInFromToDefinition()
    {
        // Only the index is checked. A node with index 2 counts as used whatever its role or order
        // id holds.
        return fromToIndex != UnusedInFromToDefinitionIndex;
    }

    public int GetFromToIndex()
    {
        return fromToIndex;
    }

    public void SetFromToIndex(int newFromToIndex)
    {
        fromToIndex = newFromToIndex;
    }

    public TConstraintFromToRole GetFromToRole()
    {
        return fromToRole;
    }
    
    public void SetFromToRole(TConstraintFromToRole newFromToRole)
    {
        fromToRole = newFromToRole;
    }

    public int GetFromToOrderId()
    {
        return fromToOrderId;
    }

    public void SetFromToOrderId(int newFromToOrderId)
    {
        fromToOrderId = newFromToOrderId;
    }

    /// <summary>
    /// Restores exactly the values the short constructor sets, so IsUsedInFromToDefinition returns
    /// false again.
    /// </summary>
    public void ResetFromToDefinitionDetails()
    {
        fromToIndex = UnusedInFromToDefinitionIndex;
        fromToRole = 0;
        fromToOrderId = UnusedInFromToDefinitionIndex;
    }
    
    public Guid ObjectId { get; }
    
    private readonly string designator;
    private readonly string pinUniqueId;
    private readonly string componentUniqueId;
    private readonly ConstraintNodesContainerAdapter ownerContainerAdapter;
    
    /// <summary>
    /// Unlike the identity fields, these three change after construction through the setters above.
    /// </summary>
    private int fromToIndex;
    private TConstraintFromToRole fromToRole;
    private int fromToOrderId;
}
