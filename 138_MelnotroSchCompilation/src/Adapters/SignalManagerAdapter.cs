/*
 * Builds the signal view of one schematic document on first use and serves it through indexed
 * getters. The constructor only wires two Lazy lists. The signal list is built from the document's
 * nets and ports. The sub-net list is built by flattening each finished signal's SubNets, so the
 * first sub-net request also forces signal collection. Signals are keyed by the Id of the net they
 * came from, and bus signals absorb the nodes of their member signals. Any signal left with fewer
 * than two nodes is dropped before joins are created on the rest.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;
using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters;

public class SignalManagerAdapter : BaseAdapter, ISignalManager
{
    private readonly DocumentAdapter document;
    /// <summary>
    /// Reading this list first reads the signal list, because CollectSubNets walks the finished
    /// signals.
    /// </summary>
    private readonly Lazy<IReadOnlyList<SignalSubNetAdapter>> subNets;
    private readonly Lazy<IReadOnlyList<SignalAdapter>> signals;

    public SignalManagerAdapter(Layer3Id id, DocumentAdapter document)
        : base(id)
    {
        this.document = document;
        subNets = new Lazy<IReadOnlyList<SignalSubNetAdapter>>(CollectSubNets);
        signals = new Lazy<IReadOnlyList<SignalAdapter>>(CollectSignals);
    }

    private IReadOnlyList<SignalSubNetAdapter> CollectSubNets()
    {
        var res = new List<SignalSubNetAdapter>();
        foreach (var signal in signals.Value)
        {
            res.AddRange(signal.SubNets.Value);
        }

        return res;
    }

    private IReadOnlyList<SignalAdapter> CollectSignals()
    {
        // Holds one SignalAdapter per net Id; both passes below reuse an existing entry, so a net
        // reached through its name and again through a port yields a single signal.
        Dictionary<Layer3Id, SignalAdapter> signalsMap = new Dictionary<Layer3Id, SignalAdapter>();
        foreach (NetAdapter net in UDMUtils.GetObjectAdapters<NetAdapter>(document.DM_NetCount(), document.DM_Nets))
        {
            string signalName = net.DM_FullNetName();
            // A net with no full name produces no signal, and none of its items become nodes.
            if (string.IsNullOrEmpty(signalName))
            {
                continue;
            }

            // A leading "Net" is stripped only when the signal's pin name is non-empty; for
            // example "NetU1_5" becomes "U1_5", while the same name on a signal with an empty pin
            // name is kept whole.
            if (signalName.StartsWith("Net", StringComparison.OrdinalIgnoreCase) &&
                net.Signal.FullNameInfo.PinName.Length > 0)
            {
                signalName = signalName.Substring(3);
            }

            if (!signalsMap.TryGetValue(net.Id, out var signalAdapter))
            {
                signalAdapter = new SignalAdapter(Layer3Id.Create(), signalName, document, net);
                signalsMap.Add(net.Id, signalAdapter);
            }

            // Every net item of the net becomes a node of that signal.
            foreach (var netItem in UDMUtils.GetObjectAdapters<NetItemAdapter>(net.DM_AllNetItemCount(),
                         net.DM_AllNetItems))
            {
                var node = new SignalNodeAdapter(Layer3Id.Create(), netItem, signalAdapter, document);
                signalAdapter.AddNode(node);
            }
        }

        // In the second pass, ports whose physical owner net is not a NetAdapter are skipped.
        foreach (var port in UDMUtils.GetObjectAdapters<NetItemPortAdapter>(document.DM_PortCount(), document.DM_Ports))
        {
            var net = port.DM_OwnerNetPhysical() as NetAdapter;
            if (net == null)
            {
                continue;
            }

            // The port descriptor names the signal only when no signal exists for that net yet;
            // otherwise the name from the first pass stays.
            string signalName = port.DM_ShortDescriptorString();
            if (!signalsMap.TryGetValue(net.Id, out var signalAdapter))
            {
                signalAdapter = new SignalAdapter(Layer3Id.Create(), signalName, document, net);
                signalsMap.Add(net.Id, signalAdapter);
            }

            signalAdapter.AddNode(new SignalNodeAdapter(Layer3Id.Create(), port, signalAdapter, document));
            // Each port also brings in every pin of its owner net as a node.
            foreach (var pin in UDMUtils.GetObjectAdapters<NetItemPinAdapter>(net.DM_PinCount(), net.DM_Pins))
            {
                signalAdapter.AddNode(new SignalNodeAdapter(Layer3Id.Create(), pin, signalAdapter, document));
            }
        }

        // Removals are collected here and applied after the loop, because a Dictionary cannot be
        // modified while it is being enumerated.
        List<Layer3Id> removeSignals = new List<Layer3Id>();
        foreach ((Layer3Id signalId, SignalAdapter signalAdapter) in signalsMap)
        {
            if (signalAdapter.IsBusSignal())
            {
                foreach (var innerSignalName in signalAdapter.GetSignals())
                {
                    bool found = false;
                    SignalAdapter innerSignal = null;
                    // A linear, case-insensitive search on DM_Prefix; the first match in
                    // enumeration order is taken.
                    foreach (SignalAdapter signal in signalsMap.Values)
                    {
                        found = string.Equals(signal.DM_Prefix(), innerSignalName, StringComparison.OrdinalIgnoreCase);
                        if (found)
                        {
                            innerSignal = signal;
                            break;
                        }
                    }

                    if (found)
                    {
                        // The matched member signal is always dropped. Its nodes are copied into
                        // the bus only when the bus has no nodes or its first node is not a sheet
                        // entry.
                        removeSignals.Add(innerSignal!.Id);
                        if (signalAdapter.Nodes.Count <= 0 ||
                            signalAdapter.Nodes.First().DM_ObjectKind() != TWorkspaceObjectId.eIdSheetEntry)
                        {
                            foreach (var node in innerSignal.Nodes)
                            {
                                signalAdapter.AddNode(node);
                            }
                        }
                    }
                }
            }

            // The node count is checked after merging, so a bus kept alive by absorbed nodes
            // survives. An Id listed twice in removeSignals does no harm, because Remove on a
            // missing key just returns false.
            if (signalAdapter.Nodes.Count < 2)
            {
                removeSignals.Add(signalId);
            }
        }

        foreach (var removeSignalId in removeSignals)
        {
            signalsMap.Remove(removeSignalId);
        }

        foreach (var signal in signalsMap.Values)
        {
            // Joins are created only for surviving signals, after all node merging is done.
            signal.CreateJoins();
        }

        return signalsMap.Values.ToList();
    }

    internal override IDMObjectType ObjectType() => IDMObjectType.eSignalManager;

    public override string DM_LongDescriptorString() => DM_ObjectKindString();

    public override IDocument DM_OwnerDocument() => document;

    public override TWorkspaceObjectId DM_ObjectKind() => TWorkspaceObjectId.eIdSignalManager;

    /// <summary>
    /// The index must be below DM_SubNetCount; an out-of-range index throws from the list indexer.
    /// </summary>
    public ISubNet DM_SubNets(int argIndex) => subNets.Value[argIndex];
    /// <summary>
    /// Instances, instance kinds and entity ports are not provided here; these members throw the
    /// exception built by ExceptionUtils rather than return a value.
    /// </summary>
    public IInstance DM_Instances(int argIndex) =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_Instances), this);

    public IInstance DM_InstanceKinds(int argIndex) =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_InstanceKinds), this);

    public ISignal DM_Signals(int argIndex) => signals.Value[argIndex];

    public IEntityPort DM_EntityPorts(int argIndex) =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_EntityPorts), this);

    public int DM_SubNetCount() => subNets.Value.Count;

    public int DM_InstanceCount() =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_InstanceCount), this);

    public int DM_InstanceKindCount() =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_InstanceKindCount), this);

    public int DM_SignalCount() => signals.Value.Count;

    public int DM_EntityPortCount() =>
        throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_EntityPortCount), this);
}
