/*
 * Presents one element of a bus as a net, adding bus position, prefix and parent lookup to
 * NetAdapter from a SubSignalContext. The inferred flag is worked out once from the signal and
 * carried over by the copy constructor. The parent wide net is fetched from the INetsProvider by
 * the context's wide signal id.
 */
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class SubNetAdapter : NetAdapter
{
    private readonly SubSignalContext signalContext;
    private readonly INetsProvider netsProvider;
    /// <summary>
    /// Null until DM_IsInferredObject first runs.
    /// </summary>
    private bool? isInferred;

    public SubNetAdapter(Layer3Id id, SignalInfo signal, ISignalOwnerDocumentProvider ownerDocumentProvider, SubSignalContext signalContext, INetsProvider netsProvider) : base(id, signal, ownerDocumentProvider)
    {
        this.signalContext = signalContext;
        this.netsProvider = netsProvider;
    }

    protected SubNetAdapter(Layer3Id id, SubNetAdapter subNet) : base(id, subNet)
    {
        signalContext = subNet.signalContext;
        netsProvider = subNet.netsProvider;
        // Copies the cached flag, so the copy does not recompute it.
        isInferred = subNet.isInferred;
    }

    public override bool DM_IsInferredObject()
    {
        if (!isInferred.HasValue)
        {
            isInferred = UDMUtils.IsInferredSignal(Signal);
        }

        return isInferred.Value;
    }

    public override string DM_LongDescriptorString()
    {
        string inferred = DM_IsInferredObject() ? " (Inferred)" : string.Empty;
        // For example, index 3, prefix "D" and an inferred signal give "Element[3]: D (Inferred)".
        return $"Element[{DM_BusIndex()}]: {DM_BusPrefix()}{inferred}";
    }

    public override int DM_ImageIndex() => 34;

    public override int DM_BusIndex() => signalContext.Index;

    public override bool DM_IsBusElement() => true;

    public override bool DM_IsBusMember() => true;

    public override string DM_BusPrefix() => signalContext.BusSignalPrefix;

    public override INet DM_BusSectionParent() => netsProvider.GetNetAdapter(signalContext.WideSignalId, Signal);
}
