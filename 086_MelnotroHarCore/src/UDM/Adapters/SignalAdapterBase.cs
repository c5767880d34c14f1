/*
 * Represents a harness signal as a workspace net whose only members are pin net items. The
 * constructor links the signal back into each pin adapter, and the pin list answers most net
 * queries: indices, counts, ordering and the sub-net index. Every other net item category (power
 * objects, ports, lines, splices and so on) reports as empty. The class is partial and its
 * net-name members are virtual, so derived classes can supply a real name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using Rt_UnifiedDataModel;
using Melnotro.Sch.Base.UDM;
using Melnotro.Sch.Base.UDM.ExtraObjects;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public partial class SignalAdapterBase : DMObjectAdapter, IDDMNet, global::RT_Workspace.INet
    {
        /// <summary>
        /// Stored as given. Its order decides which pin is "first" for the sub-net index and for
        /// Compare.
        /// </summary>
        private IReadOnlyList<NetItemAdapter> PinAdapters { get; }
        protected global::RT_Workspace.IDocument OwnerDocument { get; }

        public SignalAdapterBase(Guid id, Layer2Id layer2Id, IReadOnlyList<NetItemAdapter> pinAdapters, global::RT_Workspace.IDocument ownerDocument) : base(id, layer2Id)
        {
            PinAdapters = pinAdapters;
            PinAdapters.ForEach(pinAdapter =>
            {
                // Back-link so that each pin can reach the signals it belongs to.
                pinAdapter.AddSignalAdapter(this);
            });
            OwnerDocument = ownerDocument;
        }

        public void AssignNetIndices(NetIndexCollector netIndexCollector)
        {
            // Requests one index per pin's object id; an empty pin list assigns none.
            foreach (var pinAdapter in PinAdapters)
                netIndexCollector.AssignIndexTo(pinAdapter.GetObjectIdForNetIndex());
        }

        private NetItemAdapter GetFirstOrDefaultNetItemAdapter() => PinAdapters.FirstOrDefault();

        public override string DM_LongDescriptorString() => ObjectsDescriptorsUtils.GetNetDescriptor(DM_FullNetName());

        public override global::RT_Workspace.IDocument DM_OwnerDocument() => OwnerDocument;
        
        /// <summary>
        /// Takes the first pin's sub-net index, or falls back to the base implementation when there
        /// are no pins.
        /// </summary>
        public override int DM_NetIndex_SubNet() => GetFirstOrDefaultNetItemAdapter()?.DM_NetIndex_SubNet() ?? base.DM_NetIndex_SubNet();

        public override global::RT_Workspace.TWorkspaceObjectId DM_ObjectKind() => global::RT_Workspace.TWorkspaceObjectId.eIdNet;

        public override int MemberCount() => DM_PinCount();

        /// <summary>
        /// The as cast returns null for a pin that isn't an IDDMObject.
        /// </summary>
        public override IDDMObject GetMemberObject(int index) => DM_Pins(index) as IDDMObject;

        protected override int Compare(DMObjectAdapter obj)
        {
            // Any non-signal object compares as 1.
            if (!(obj is SignalAdapterBase other))
                return 1;

            // Orders by pin count first; for example, 3 pins against 2 gives 1.
            var res = DM_PinCount() - other.DM_PinCount();
            if (res != 0)
                return res;

            // Equal counts fall through to comparing first pins. When this signal has no pins the
            // result is -1, even against another signal with no pins.
            res = GetFirstOrDefaultNetItemAdapter()?.CompareTo(other.GetFirstOrDefaultNetItemAdapter()) ?? -1;
            return res;
        }

        protected override string GetDesignator() => DM_FullNetName();
        /// <summary>
        /// A net has no single position, so Point.Empty is used.
        /// </summary>
        protected override Point GetLocation() => Point.Empty;

        /// <summary>
        /// All net items and pins are the same list. An index outside it is handled by the list's
        /// own indexer.
        /// </summary>
        public global::RT_Workspace.INetItem DM_AllNetItems(int index) => PinAdapters[index];
        /// <summary>
        /// Every category other than pins is empty: its item accessors return null and its counts
        /// return 0.
        /// </summary>
        public global::RT_Workspace.INetItem DM_RemovedNetItems(int index) => null;
        public global::RT_Workspace.INetItem DM_Pins(int index) => PinAdapters[index];
        public global::RT_Workspace.INetItem DM_PowerObjects(int index) => null;
        public global::RT_Workspace.INetItem DM_Ports(int index) => null;
        public global::RT_Workspace.INetItem DM_SheetEntrys(int index) => null;
        public global::RT_Workspace.ILine DM_Lines(int index) => null;
        public global::RT_Workspace.ISplice DM_Splices(int index) => null;
        public global::RT_Workspace.IInlineSplice DM_InlineSplices(int index) => null;
        public global::RT_Workspace.INoConnect DM_NoConnects(int index) => null;
        public int DM_AllNetItemCount() => PinAdapters.Count;
        public int DM_RemovedNetItemCount() => 0;
        public int DM_PinCount() => PinAdapters.Count;
        public int DM_PowerObjectCount() => 0;
        public int DM_PortCount() => 0;
        public int DM_SheetEntryCount() => 0;
        public int DM_LineCount() => 0;
        public int DM_SpliceCount() => 0;
        public int DM_InlineSpliceCount() => 0;
        public int DM_NoConnectCount() => 0;
        /// <summary>
        /// Default name for signals that don't override it.
        /// </summary>
        public virtual string DM_FullNetName() => "N00000";
        public bool DM_IsBusElement() => false;
        public bool DM_IsBusSection() => false;
        public bool DM_IsBusMember() => false;
        public global::RT_Workspace.INetItem DM_RemovedHarnessEntries(int index) => null;
        public int DM_RemovedHarnessEntryCount() => 0;
        public uint DM_NetColor() => 0;
        public bool DM_IsPowerOrGroundNet() => false;
        public virtual string OverrideNetName { get; set; }

        /// <summary>
        /// The signal's net holds only pins, no schematic wire.
        /// </summary>
        public string WireSchHandle() => string.Empty;
    }
}
