/*
 * Adapts a single harness connection point as a net item for the design data model. Net line
 * adapters and signal adapters attach themselves through the two Add methods after construction,
 * and the first of each becomes the item's logical owner net and harness logical net. A net index
 * comes from an injected provider keyed by GetObjectIdForNetIndex, or from the base class when no
 * provider is set. Most interface members return fixed defaults, and subclasses override the
 * virtual ones to supply real data.
 */
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public abstract partial class NetItemAdapter : DMObjectAdapter, IDDMNetItem, INetItem
    {
        /// <summary>
        /// The document and physical designator are read through this owner, so it must be non-null
        /// before DM_OwnerDocument is called.
        /// </summary>
        protected DMObjectAdapter OwnerObject { get; }
        /// <summary>
        /// Filled only through AddSignalAdapter, with no duplicate check. Only the first entry is
        /// exposed, by DM_OwnerHarnessNetLogical.
        /// </summary>
        private List<SignalAdapterBase> SignalAdapters { get; }
        /// <summary>
        /// Filled by NetWireAdapter's constructor for each wire that lists this item. Only the
        /// first entry is exposed, by DM_OwnerNetLogical.
        /// </summary>
        private List<NetLineAdapter> NetLineAdapters { get; }
        /// <summary>
        /// Stays null until SetNetsIndicesProvider is called. While it is null, DM_NetIndex_SubNet
        /// falls back to the base implementation.
        /// </summary>
        private Func<Layer2Id, int> NetsIndicesProvider { get; set; }

        protected NetItemAdapter(Guid id, Layer2Id layer2Id, DMObjectAdapter ownerObject) : base(id, layer2Id)
        {
            OwnerObject = ownerObject;
            SignalAdapters = new List<SignalAdapterBase>();
            NetLineAdapters = new List<NetLineAdapter>();
        }

        public void AddSignalAdapter(SignalAdapterBase signalAdapter)
        {
            SignalAdapters.Add(signalAdapter);
        }

        public void AddNetLineAdapter(NetLineAdapter netLineAdapter)
        {
            NetLineAdapters.Add(netLineAdapter);
        }

        /// <summary>
        /// This is the key passed to the index provider and to NetIndexCollector.AssignIndexTo in
        /// NetLineAdapter.AssignNetIndices. The base returns Layer2Id.Empty, so subclasses override
        /// it to get distinct indices.
        /// </summary>
        public virtual Layer2Id GetObjectIdForNetIndex()
        {
            return Layer2Id.Empty;
        }

        public void SetNetsIndicesProvider(Func<Layer2Id, int> netsIndicesProvider)
        {
            NetsIndicesProvider = netsIndicesProvider;
        }

        public override string DM_LongDescriptorString()
        {
            return ObjectsDescriptorsUtils.GetNetItemDescriptor(

                DM_Id(),
                DM_ObjectKindString());
        }
        
        public override int DM_NetIndex_SubNet()
        {
            // If the provider maps this item's key to 3, the result is 3. With no provider, the
            // base value is returned.
            return NetsIndicesProvider?.Invoke(GetObjectIdForNetIndex()) ?? base.DM_NetIndex_SubNet();
        }

        public override IDocument DM_OwnerDocument()
        {
            return OwnerObject.DM_OwnerDocument();
        }

        /// <summary>
        /// Returns the first wire adapter that registered this item, or null if none has.
        /// </summary>
        public INet DM_OwnerNetLogical()
        {
            return NetLineAdapters.FirstOrDefault();
        }

        public INet DM_OwnerNetPhysical()
        {
            return null;
        }

        public virtual string DM_Id()
        {
            return Id.ToString();
        }

        public virtual IPart DM_Part()
        {
            return null;
        }
        
        public virtual int DM_PartID()
        {
            return 0;
        }

        public virtual string DM_PinName()
        {
            return null;
        }

        public bool DM_IsHidden()
        {
            return false;
        }

        public virtual string DM_PhysicalPartDesignator()
        {
            // A designator comes only from a PartAdapter owner. For any other owner the result is
            // an empty string, not null.
            return OwnerObject is PartAdapter partAdapter ? partAdapter.DM_LogicalDesignator() : string.Empty;
        }

        public string DM_PartSwapId()
        {
            return null;
        }

        public string DM_PinSwapId()
        {
            return null;
        }

        public int DM_PinPackageLength()
        {
            return 0;
        }

        public virtual string DM_UniqueIdName()
        {
            return null;
        }

        public double DM_PinPropagationDelay()
        {
            return 0.0;
        }
        
        public virtual string DM_DefaultSearchID()
        {
            // With the default DM_Part returning null, the comparison with true fails, so only
            // items whose part reports a wire termination get a search id.
            if (DM_Part()?.DM_IsWireTermination() != true)
            {
                return string.Empty;
            }
            return DM_LongDescriptorString();
        }

        public INet DM_OwnerHarnessNetLogical()
        {
            // Returns the first signal adapter added, or null when none was added.
            return SignalAdapters.FirstOrDefault();
        }

        public INet DM_OwnerHarnessNetPhysical()
        {
            return null;
        }

        public string TextId { get; set; }
    }
    
}
