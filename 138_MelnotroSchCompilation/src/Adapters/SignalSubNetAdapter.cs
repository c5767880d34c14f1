/*
 * Represents one connected piece of a signal: the items that share a connection link and a
 * hierarchy path. Its lines and nodes are filtered on first use, from the parent signal's net
 * lines and from the signal's nodes, each by those same two tests. The kind-specific node getters
 * filter the node list by the IDMObjectType that SignalNodeAdapter assigns. One signal is
 * reported, the owning one, and no signal links.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters;

public class SignalSubNetAdapter : BaseAdapter, ISubNet
{
    private readonly SignalAdapter signal;
    /// <summary>
    /// Both lists are built on first access and then kept, so nodes added to the signal afterwards
    /// are not seen.
    /// </summary>
    private readonly Lazy<IReadOnlyList<LineAdapter>> lines;

    private readonly Lazy<IDMObjectsList> nodes;

    public ConnectionLink ConnectionLink { get; }

    public HierarchyPath HierarchyPath { get; }

    public SignalSubNetAdapter(Layer3Id id,
        ConnectionLink connectionLink,
        HierarchyPath hierarchyPath,
        SignalAdapter signal) : base(id)
    {
        ConnectionLink = connectionLink;
        HierarchyPath = hierarchyPath;
        this.signal = signal;

        lines = new Lazy<IReadOnlyList<LineAdapter>>(CollectLines);
        nodes = new Lazy<IDMObjectsList>(CollectNodes);
    }

    private IReadOnlyList<LineAdapter> CollectLines()
    {
        List<LineAdapter> lines = new List<LineAdapter>();
        foreach (var line in UDMUtils.GetObjectAdapters<LineAdapter>(signal.Net.DM_LineCount(), signal.Net.DM_Lines))
        {
            // The cast to IdentifiableObject throws InvalidCastException if a line's connection is
            // of another type. A line is kept only when its connection id is in the link and its
            // hierarchy path matches.
            if (ConnectionLink.Contains(((IdentifiableObject)line.Connection).Id) && HierarchyPath.Equals(line.HierarchyPath))
            {
                lines.Add(line);
            }
        }

        return lines;
    }

    private IDMObjectsList CollectNodes()
    {
        IDMObjectsList nodes = new IDMObjectsList();
        foreach (var signalNode in signal.Nodes)
        {
            var connectionId = UDMUtils.GetConnectionId(signalNode.NetItem.Info.Value);
            // Nodes without a connection id are excluded before the link lookup.
            if (connectionId != Layer2Id.Empty && ConnectionLink.Contains(connectionId) &&
                HierarchyPath.Equals(signalNode.NetItem.HierarchyPath))
            {
                nodes.Add(signalNode);
            }
        }

        return nodes;
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eSubNet;

    public override string DM_LongDescriptorString() => DM_ObjectKindString();

    public override IDocument DM_OwnerDocument() => signal.DM_OwnerDocument();

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSubNet;

    public ILine DM_Lines(int argIndex) => lines.Value[argIndex];
    /// <summary>
    /// Signal links are not modelled: any index gives null and the count is 0.
    /// </summary>
    public ISignalLink DM_SignalLinks(int argIndex) => null;

    /// <summary>
    /// Any index returns the owning signal, matching the DM_SignalCount of 1.
    /// </summary>
    public ISignal DM_Signals(int argIndex) => signal;

    public ISignalNode DM_Nodes(int argIndex) => nodes.Value.Get<SignalNodeAdapter>(argIndex);

    /// <summary>
    /// Each kind-specific getter and its count pass the same IDMObjectType, the value
    /// SignalNodeAdapter.ObjectType derives from the net item's adapter type; a node whose item
    /// type gets eLast matches none of these kinds.
    /// </summary>
    public ISignalNode DM_PinNodes(int argIndex) => nodes.Value.Get<SignalNodeAdapter>(argIndex, IDMObjectType.eSignalNodePin);

    public ISignalNode DM_PowerObjectNodes(int argIndex) => nodes.Value.Get<SignalNodeAdapter>(argIndex, IDMObjectType.eSignalNodePowerObject);

    public ISignalNode DM_PortNodes(int argIndex) => nodes.Value.Get<SignalNodeAdapter>(argIndex, IDMObjectType.eSignalNodePort);

    public ISignalNode DM_NetLabelNodes(int argIndex) => nodes.Value.Get<SignalNodeAdapter>(argIndex, IDMObjectType.eSignalNodeLabel);

    public ISignalNode DM_SheetEntryNodes(int argIndex) => nodes.Value.Get<SignalNodeAdapter>(argIndex, IDMObjectType.eSignalNodeSheetEntry);

    public ISignalNode DM_CrossSheetNodes(int argIndex) => nodes.Value.Get<SignalNodeAdapter>(argIndex, IDMObjectType.eSignalNodeCrossSheet);
    public int DM_LineCount() => lines.Value.Count;

    public int DM_SignalLinkCount() => 0;

    public int DM_SignalCount() => 1;

    public int DM_NodeCount() => nodes.Value.Count();

    public int DM_PinNodeCount() => nodes.Value.Count(IDMObjectType.eSignalNodePin);

    public int DM_PowerObjectNodeCount() => nodes.Value.Count(IDMObjectType.eSignalNodePowerObject);

    public int DM_PortNodeCount() => nodes.Value.Count(IDMObjectType.eSignalNodePort);

    public int DM_NetLabelNodeCount() => nodes.Value.Count(IDMObjectType.eSignalNodeLabel);

    public int DM_SheetEntryNodeCount() => nodes.Value.Count(IDMObjectType.eSignalNodeSheetEntry);

    public int DM_CrossSheetNodeCount() => nodes.Value.Count(IDMObjectType.eSignalNodeCrossSheet);

    public INet DM_Net() => signal.Net;
}
