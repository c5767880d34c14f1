/*
 * Concrete net line for a harness wire. At construction it registers itself as the logical owner
 * net of each pin, splice, inline splice, no-connect and wire-break adapter it receives. It then
 * fills ItemAdapters with those five lists in a fixed order. That order sets the flat numbering in
 * DM_AllNetItems and decides which item supplies the net index. Typed accessors index into each
 * kind directly. Endpoint connection ids are read from the underlying HarnessWire.
 */
using RT_SchDataModel;
using RT_Workspace;
using System;
using System.Collections.Generic;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Geometry;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public class NetWireAdapter : NetLineAdapter
    {
        private IReadOnlyList<PinAdapter> PinAdapters { get; }
        private IReadOnlyList<SpliceAdapter> SpliceAdapters { get; }
        private IReadOnlyList<InlineSpliceAdapter> InlineSpliceAdapters { get; }
        private IReadOnlyList<NoConnectAdapter> NoConnectAdapters { get; }
        /// <summary>
        /// Wire breaks have no dedicated accessor or count here, so they are reachable only through
        /// DM_AllNetItems and DM_AllNetItemCount.
        /// </summary>
        private IReadOnlyList<WireBreakAdapter> WireBreakAdapters { get; }
        
        
        public NetWireAdapter(Guid id, HarnessLine line, IReadOnlyList<NetLineSegmentAdapter> segmentAdapters, DocumentAdapter ownerDocument, IReadOnlyList<PinAdapter> pinAdapters, IReadOnlyList<SpliceAdapter> spliceAdapters, IReadOnlyList<InlineSpliceAdapter> inlineSpliceAdapters, IReadOnlyList<NoConnectAdapter> noConnectAdapters, IReadOnlyList<WireBreakAdapter> wireBreakAdapters) : base(id, line, segmentAdapters, ownerDocument)
        {
            PinAdapters = pinAdapters;
            
            // Registration happens during construction, before ItemAdapters is assigned. An item's
            // DM_OwnerNetLogical returns the first registered wire, so when several wires share an
            // item, the wire constructed first wins.
            PinAdapters.ForEach(pinAdapter => pinAdapter.AddNetLineAdapter(this));
            
            SpliceAdapters = spliceAdapters;
            
            SpliceAdapters.ForEach(spliceAdapter => spliceAdapter.AddNetLineAdapter(this));
            
            InlineSpliceAdapters = inlineSpliceAdapters;
            
            InlineSpliceAdapters.ForEach(inlineSpliceAdapter => inlineSpliceAdapter.AddNetLineAdapter(this));
            
            NoConnectAdapters = noConnectAdapters;
            
            NoConnectAdapters.ForEach(noConnectAdapter => noConnectAdapter.AddNetLineAdapter(this));
            
            WireBreakAdapters = wireBreakAdapters;
            
            WireBreakAdapters.ForEach(wireBreakAdapter => wireBreakAdapter.AddNetLineAdapter(this));
            
            // The stored lists are the same instances passed in. With 2 pins and 1 splice,
            // DM_AllNetItems(2) returns the splice, and the first pin decides DM_NetIndex_SubNet.
            ItemAdapters = new List<IReadOnlyList<NetItemAdapter>>
            {
                PinAdapters,
                SpliceAdapters,
                InlineSpliceAdapters,
                NoConnectAdapters,
                WireBreakAdapters
            };
            
        }

        public Layer2Id EndJunction1ConnectedObjectId
        {
            // This requires Line to be a HarnessWire. Otherwise the as cast gives null and reading
            // the property throws.
            get => (Line as HarnessWire).EndJunction1ConnectedObjectId;
        }

        public Layer2Id EndJunction2ConnectedObjectId
        {
            get => (Line as HarnessWire).EndJunction2ConnectedObjectId;
        }

        public override int DM_ImageIndex()
        {
            return Images.Consts.cImageIndexNet;
        }

        public override string DM_ShortDescriptorString()
        {
            return DM_FullNetName();
        }

        public override string DM_LongDescriptorString()
        {
            return ObjectsDescriptorsUtils.GetNetDescriptor(DM_FullNetName());
        }

        /// <summary>
        /// These typed accessors index one kind directly, with no range handling, unlike the
        /// null-returning DM_AllNetItems.
        /// </summary>
        public override INetItem DM_Pins(int index)
        {
            return PinAdapters[index];
        }

        public override ISplice DM_Splices(int index)
        {
            return SpliceAdapters[index];
        }

        public override IInlineSplice DM_InlineSplices(int index)
        {
            return InlineSpliceAdapters[index];
        }

        public override INoConnect DM_NoConnects(int index)
        {
            return NoConnectAdapters[index];
        }

        public override int DM_PinCount()
        {
            return PinAdapters.Count;
        }

        public override int DM_SpliceCount()
        {
            return SpliceAdapters.Count;
        }

        public override int DM_InlineSpliceCount()
        {
            return InlineSpliceAdapters.Count;
        }

        public override int DM_NoConnectCount()
        {
            return NoConnectAdapters.Count;
        }
    }
}
