/*
 * Represents one named signal inside a document, backed by a NetAdapter, together with the signal
 * nodes that name it and the links between those nodes. The caller adds nodes through AddNode and
 * then calls CreateJoins, which derives driver and target links from the node list as it stands at
 * that moment. The name is parsed once by BusSignals to answer bus queries such as range bounds
 * and width. Sub-nets are built lazily from the connection links in the net's signal objects.
 * Several interface members always throw.
 */
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.SignalCreator.Model;
using Rt_Util;
using RT_SchDataModel;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

#nullable enable
namespace Melnotro.Sch.Compilation.Adapters
{
  public class SignalAdapter : BaseAdapter, ISignal, IDMObject
  {
    public NetAdapter Net { get; }

    /// <summary>
    /// Filled on first access from the ConnectionLink entries of Net.Signal.Objects, each of which
    /// gets a fresh Layer3Id.
    /// </summary>
    public Lazy<IReadOnlyList<SignalSubNetAdapter>> SubNets { get; }

    public IReadOnlyList<SignalNodeAdapter> Nodes => this.nodes;

    private readonly string name;
    private readonly DocumentAdapter document;
    private readonly List<SignalNodeAdapter> nodes;
    /// <summary>
    /// Mirrors the ids in nodes so that AddNode can detect a repeated id without scanning the list.
    /// </summary>
    private readonly HashSet<Layer3Id> nodesIds;
    private readonly List<SignalLinkAdapter> driverLinks;
    private readonly List<SignalLinkAdapter> targetLinks;
    /// <summary>
    /// Parsed from the signal name at construction; the range, width and bus-signal queries all
    /// read from it.
    /// </summary>
    private readonly BusSignals busSignal;

    public SignalAdapter(Layer3Id id, string name, DocumentAdapter document, NetAdapter net)
      : base(id)
    {
      this.name = name;
      this.document = document;
      this.nodes = new List<SignalNodeAdapter>();
      this.nodesIds = new HashSet<Layer3Id>();
      this.driverLinks = new List<SignalLinkAdapter>();
      this.targetLinks = new List<SignalLinkAdapter>();
      this.busSignal = BusSignals.Create(name);
      this.Net = net;
      this.SubNets = new Lazy<IReadOnlyList<SignalSubNetAdapter>>(new Func<IReadOnlyList<SignalSubNetAdapter>>(this.CollectSubNets));
    }

    /// <summary>
    /// Objects that are not ConnectionLink are skipped, so the result can be empty.
    /// </summary>
    private IReadOnlyList<SignalSubNetAdapter> CollectSubNets()
    {
      List<SignalSubNetAdapter> signalSubNetAdapterList = new List<SignalSubNetAdapter>();
      foreach (ObjectInfo objectInfo in this.Net.Signal.Objects)
      {
        ConnectionLink connectionLink = objectInfo.Value as ConnectionLink;
        if (connectionLink != null)
          signalSubNetAdapterList.Add(new SignalSubNetAdapter(Layer3Id.Create(), connectionLink, objectInfo.HierarchyPath, this));
      }
      return signalSubNetAdapterList;
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eSignal;

    /// <summary>
    /// When a node with the same id is already present, the old entry is removed and the new one is
    /// appended. The replaced node therefore moves to the end of the list, which changes which node
    /// Nodes.First returns in CreateJoins.
    /// </summary>
    public void AddNode(SignalNodeAdapter node)
    {
      if (!this.nodesIds.Add(node.Id))
        this.nodes.RemoveAt(this.nodes.FindIndex(n => n.Id.Equals(node.Id)));
      this.nodes.Add(node);
    }

    public bool IsBusSignal() => this.busSignal.IsBusSignalsLabel();

    public IEnumerable<string> GetSignals() => this.busSignal.GetSignals();

    /// <summary>
    /// Each call appends to the link lists without clearing them, so it should run once, after all
    /// nodes are added. Example: with nodes [A driver, B port], A gets the self link A→A in
    /// driverLinks, and A→B goes to targetLinks and also to driverLinks because B is a port. The
    /// port loop then adds a further A→B driver link.
    /// </summary>
    public void CreateJoins()
    {
      foreach (SignalNodeAdapter node in this.Nodes)
      {
        if (node.DM_IsDriver())
        {
          this.driverLinks.Add(new SignalLinkAdapter(Layer3Id.Create(), node, node, this.document));
          foreach (SignalNodeAdapter b in this.nodes)
          {
            if (b != node)
            {
              SignalLinkAdapter signalLinkAdapter = new SignalLinkAdapter(Layer3Id.Create(), node, b, this.document);
              // A link to another node is also treated as a driver link when the target is a port,
              // or when the two nodes differ in signal or in either range bound; otherwise it is
              // recorded only as a target link.
              if (b.DM_ObjectKind() == TWorkspaceObjectId.eIdPort || node.DM_Signal() != b.DM_Signal() || node.DM_Range1() != b.DM_Range1() || node.DM_Range2() != b.DM_Range2())
                this.driverLinks.Add(signalLinkAdapter);
              this.targetLinks.Add(signalLinkAdapter);
            }
          }
        }
      }
      // Each sheet-entry node gets a target link pointing to the first node. Nodes.First is
      // evaluated only when some node matched, so the list is non-empty there, and the first node
      // may be the sheet entry itself.
      foreach (SignalNodeAdapter signalNodeAdapter in this.Nodes.Where<SignalNodeAdapter>(n => n.DM_ObjectKind() == TWorkspaceObjectId.eIdSheetEntry))
        this.targetLinks.Add(new SignalLinkAdapter(Layer3Id.Create(), signalNodeAdapter, this.Nodes.First<SignalNodeAdapter>(), this.document));
      // Each port node gets a driver link from the first node.
      foreach (SignalNodeAdapter signalNodeAdapter in this.Nodes.Where<SignalNodeAdapter>(n => n.DM_ObjectKind() == TWorkspaceObjectId.eIdPort))
        this.driverLinks.Add(new SignalLinkAdapter(Layer3Id.Create(), this.Nodes.First<SignalNodeAdapter>(), signalNodeAdapter, this.document));
    }

    public override string DM_LongDescriptorString() => this.name;

    public override IDocument? DM_OwnerDocument() => this.document;

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSignal;

    public ISignalNode? DM_Namers(int argIndex) => this.nodes[argIndex];

    public ISubNet? DM_SubNets(int argIndex) => this.SubNets.Value[argIndex];

    public ISignalLink? DM_DriverLinks(int argIndex) => this.driverLinks[argIndex];

    public ISignalLink? DM_TargetLinks(int argIndex) => this.targetLinks[argIndex];

    public int DM_NamerCount() => this.nodes.Count;

    public int DM_SubNetCount() => this.SubNets.Value.Count;

    public int DM_DriverLinkCount() => this.driverLinks.Count;

    public int DM_TargetLinkCount() => this.targetLinks.Count;

    /// <summary>
    /// These bit-level, bus-kind, range-limit and power members are not supported by this adapter
    /// and always throw.
    /// </summary>
    public ISignalNode? DM_DriverBits(int argBitNo, int argIndex) => throw ExceptionUtils.CreateInvalidOperationException("DM_DriverBits", (object) this);

    public ISignalNode? DM_TargetBits(int argBitNo, int argIndex) => throw ExceptionUtils.CreateInvalidOperationException("DM_TargetBits", (object) this);

    public int DM_DriverBitCount(int argBitNo) => throw ExceptionUtils.CreateInvalidOperationException("DM_DriverBitCount", (object) this);

    public int DM_TargetBitCount(int argBitNo) => throw ExceptionUtils.CreateInvalidOperationException("DM_TargetBitCount", (object) this);

    public string? DM_Prefix() => this.name;

    /// <summary>
    /// Text forms of the parsed first and last bus indexes; the numeric forms follow.
    /// </summary>
    public string? DM_Range1() => this.busSignal.FirstSignalIdx.ToString();

    public string? DM_Range2() => this.busSignal.LastSignalIdx.ToString();

    public int DM_RangeValue1() => this.busSignal.FirstSignalIdx;

    public int DM_RangeValue2() => this.busSignal.LastSignalIdx;

    public TBusKind DM_BusKind() => throw ExceptionUtils.CreateInvalidOperationException("DM_BusKind", (object) this);

    /// <summary>
    /// The number of bus signals, with a minimum of 1: a count of 0 (e.g. a plain, non-bus name)
    /// gives 1, and a count of 8 gives 8.
    /// </summary>
    public int DM_Width()
    {
      int signalCount = this.busSignal.Count();
      return signalCount > 0 ? signalCount : 1;
    }

    public int DM_RangeMax() => throw ExceptionUtils.CreateInvalidOperationException("DM_RangeMax", (object) this);

    public int DM_RangeMin() => throw ExceptionUtils.CreateInvalidOperationException("DM_RangeMin", (object) this);

    public ISignalNode? DM_PrimaryNode() => throw ExceptionUtils.CreateInvalidOperationException("DM_PrimaryNode", (object) this);

    public ISignalNode? DM_PowerNode() => throw ExceptionUtils.CreateInvalidOperationException("DM_PowerNode", (object) this);

    public string? DM_PowerName() => throw ExceptionUtils.CreateInvalidOperationException("DM_PowerName", (object) this);
  }
}
