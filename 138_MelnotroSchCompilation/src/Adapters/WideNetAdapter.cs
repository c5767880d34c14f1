/*
 * Exposes one slice of a bus as a net. Width, kind, prefix, range values and the ids of the
 * sub-signals come from a shared WideSignalContext, and INetsProvider turns each sub-signal id
 * into a net adapter on demand. The protected copy constructor hands the same context and provider
 * on to the new adapter.
 */
using System.Collections.Immutable;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.SignalCreator.Model;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class WideNetAdapter : NetAdapter
    {
        private readonly WideSignalContext signalContext;
        private readonly INetsProvider netsProvider;

        public WideNetAdapter(Layer3Id id, SignalInfo signal, ISignalOwnerDocumentProvider ownerDocumentProvider, WideSignalContext signalContext, INetsProvider netsProvider)
            : base(id, signal, ownerDocumentProvider)
        {
            this.signalContext = signalContext;
            this.netsProvider = netsProvider;
        }

        protected WideNetAdapter(Layer3Id id, WideNetAdapter wideNet)
            : base(id, wideNet)
        {
            signalContext = wideNet.signalContext;
            netsProvider = wideNet.netsProvider;
        }

        public override string DM_LongDescriptorString()
        {
            // With an inferred slice, the result reads "Bus Slice " plus the full net name plus "
            // (Inferred)".
            string inferred = DM_IsInferredObject() ? " (Inferred)" : string.Empty;
            return "Bus Slice " + DM_FullNetName() + inferred;
        }

        public override INet DM_SubWires(int argIndex)
        {
            // Low-value-first buses map argIndex straight to SubSignalsIds. Any other kind reads
            // the list from the end: with 8 sub-signals, argIndex 0 gives SubSignalsIds[7] and
            // argIndex 7 gives SubSignalsIds[0]. Valid argIndex runs from 0 to DM_SubWireCount() -
            // 1.
            int subWireIndex = signalContext.Kind == Rt_Util.TBusKind.eBusKindLowValueFirst ? argIndex : signalContext.SubSignalsIds.Count - argIndex - 1;
            return netsProvider.GetNetAdapter(signalContext.SubSignalsIds[subWireIndex], Signal);
        }

        public override int DM_SubWireCount() => signalContext.SubSignalsIds.Count;

        public override string DM_BusRange1() => NetBaseAdapterUtils.GetBusRangeValue1(signalContext).ToString();

        public override string DM_BusRange2() => NetBaseAdapterUtils.GetBusRangeValue2(signalContext).ToString();

        /// <summary>
        /// The integer form of DM_BusRange1. Both come from the same NetBaseAdapterUtils call on
        /// the context.
        /// </summary>
        public override int DM_BusRangeValue1() => NetBaseAdapterUtils.GetBusRangeValue1(signalContext);

        public override int DM_BusRangeValue2() => NetBaseAdapterUtils.GetBusRangeValue2(signalContext);

        public override int DM_BusWidth() => signalContext.Width;

        public override Rt_Util.TBusKind DM_BusKind() => signalContext.Kind;

        public override bool DM_IsBusSection() => true;

        public override bool DM_IsBusMember() => true;

        public override bool DM_RangeDefinedByValue() => true;

        public override string DM_BusPrefix() => signalContext.Prefix;
    }
}
