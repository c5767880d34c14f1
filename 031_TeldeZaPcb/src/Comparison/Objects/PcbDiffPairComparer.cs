/*
 * Compares differential pairs by name, positive and negative net names (with each net's handle as
 * property metadata) and gather control, after the base properties. When the parent enables it,
 * JSON metadata describes both nets with their handles and their signal and routed lengths in
 * mils.
 */
using TeldeZa.Contracts;
using TeldeZa.Contracts.Serialization;
using TeldeZa.Helpers;
using Newtonsoft.Json;
using RT_PCB;

namespace TeldeZa.Pcb.Comparison.Objects
{
    internal class PcbDiffPairComparer<TObj> : PcbPrimitiveComparer<TObj> where TObj: IPCB_DifferentialPair
    {
        public PcbDiffPairComparer(PcbComparer parent, IComparisonContext context) : base(parent, context) { }
        protected override string GetKind(TObj obj) => "DifferentialPair";
        protected override string GetDisplayKind(TObj obj) => "Diff Pair";
        protected override string GetName(TObj obj) => obj.GetState_Name();
        /// <summary>
        /// Returns false for every differential pair.
        /// </summary>
        protected override bool CompareNetAndLayer { get => false; }
        protected override string GetMetadata(TObj obj1, TObj obj2)
        {
            if (!Parent.AddDiffPairMetadata)
                return null;

            // The target pair is preferred, and the base pair is used only when the target is
            // null, as for a removed pair.
            IPCB_DifferentialPair diffPair = (IPCB_DifferentialPair)obj2 ?? obj1;
            if (diffPair == null)
                return null;

            // A missing net yields a null name and handle and a length of 0. Signal length is read
            // only from nets that implement IPCB_Net2; any other net reports 0.
            PcbDiffPairMetadata meta = new PcbDiffPairMetadata
            {
                NegativeNetName = diffPair.GetState_NegativeNet()?.GetState_Name(),
                PositiveNetName = diffPair.GetState_PositiveNet()?.GetState_Name(),
                NegativeNetHandle = diffPair.GetState_NegativeNet()?.GetHandle(),
                PositiveNetHandle = diffPair.GetState_PositiveNet()?.GetHandle(),
                NegativeNetSignalLength = diffPair.GetState_NegativeNet() is IPCB_Net2 net2n ? MathHelper.CoordToMil(net2n.GetState_SignalLength()) : 0,
                PositiveNetSignalLength = diffPair.GetState_PositiveNet() is IPCB_Net2 net2p ? MathHelper.CoordToMil(net2p.GetState_SignalLength()) : 0,
                NegativeNetRoutedLength = MathHelper.CoordToMil(diffPair.GetState_NegativeNet()?.GetState_RoutedLength() ?? 0),
                PositiveNetRoutedLength = MathHelper.CoordToMil(diffPair.GetState_PositiveNet()?.GetState_RoutedLength() ?? 0)
            };

            return JsonConvert.SerializeObject(meta);
        }

        public override void RegisterProperties()
        {
            base.RegisterProperties();
            RegisterProperty("Name", obj => obj.GetState_Name());
            // The net name is the compared value, and the net handle is kept as that property's
            // metadata.
            RegisterProperty("PositiveNet", obj => obj.GetState_PositiveNet()?.GetState_Name(), getPropertyMetadataFunc: obj => obj.GetState_PositiveNet()?.GetHandle());
            RegisterProperty("NegativeNet", obj => obj.GetState_NegativeNet()?.GetState_Name(), getPropertyMetadataFunc: obj => obj.GetState_NegativeNet()?.GetHandle());
            RegisterProperty("GatherControl", obj => obj.GetState_GatherControl());
        }
    }
}
