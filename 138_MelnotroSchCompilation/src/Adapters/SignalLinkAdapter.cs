/*
 * Connects a driver node to a target node within one document. SignalAdapter.CreateJoins creates
 * these and files them under its driver or target list; the driver and target can be the same
 * node. Signal and numeric range queries are forwarded to the two nodes, while the string range
 * and min/max members always throw.
 */
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

#nullable enable
namespace Melnotro.Sch.Compilation.Adapters
{
  public class SignalLinkAdapter : BaseAdapter, ISignalLink, IDMObject
  {
    private readonly SignalNodeAdapter driverNode;
    private readonly SignalNodeAdapter targetNode;
    private readonly DocumentAdapter document;

    public SignalLinkAdapter(
      Layer3Id id,
      SignalNodeAdapter driverNode,
      SignalNodeAdapter targetNode,
      DocumentAdapter document)
      : base(id)
    {
      this.driverNode = driverNode;
      this.targetNode = targetNode;
      this.document = document;
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eSignalLink;

    /// <summary>
    /// There is no per-link text, so the descriptor is just the object kind string.
    /// </summary>
    public override string DM_LongDescriptorString() => this.DM_ObjectKindString();

    public override IDocument? DM_OwnerDocument() => this.document;

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSignalLink;

    public ISignalNode? DM_DriverNode() => this.driverNode;

    public ISignalNode? DM_TargetNode() => this.targetNode;

    /// <summary>
    /// The signals are read from the nodes on each call, not stored in the link.
    /// </summary>
    public ISignal? DM_DriverSignal() => this.driverNode.DM_Signal();

    public string? DM_DriverNodeRange1() => throw ExceptionUtils.CreateInvalidOperationException("DM_DriverNodeRange1", (object) this);

    public string? DM_DriverNodeRange2() => throw ExceptionUtils.CreateInvalidOperationException("DM_DriverNodeRange2", (object) this);

    /// <summary>
    /// The numeric ranges come straight from the driver node, and the target counterparts below
    /// come from the target node.
    /// </summary>
    public int DM_DriverNodeRangeValue1() => this.driverNode.DM_RangeValue1();

    public int DM_DriverNodeRangeValue2() => this.driverNode.DM_RangeValue2();

    public ISignal? DM_TargetSignal() => this.targetNode.DM_Signal();

    public string? DM_TargetNodeRange1() => throw ExceptionUtils.CreateInvalidOperationException("DM_TargetNodeRange1", (object) this);

    public string? DM_TargetNodeRange2() => throw ExceptionUtils.CreateInvalidOperationException("DM_TargetNodeRange2", (object) this);

    public int DM_TargetNodeRangeValue1() => this.targetNode.DM_RangeValue1();

    public int DM_TargetNodeRangeValue2() => this.targetNode.DM_RangeValue2();

    /// <summary>
    /// Range limits are not supported by links: these four members always throw.
    /// </summary>
    public int DM_DriverRangeMax() => throw ExceptionUtils.CreateInvalidOperationException("DM_DriverRangeMax", (object) this);

    public int DM_DriverRangeMin() => throw ExceptionUtils.CreateInvalidOperationException("DM_DriverRangeMin", (object) this);

    public int DM_TargetRangeMax() => throw ExceptionUtils.CreateInvalidOperationException("DM_TargetRangeMax", (object) this);

    public int DM_TargetRangeMin() => throw ExceptionUtils.CreateInvalidOperationException("DM_TargetRangeMin", (object) this);
  }
}
