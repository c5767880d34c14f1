/*
 * Exposes a harness line as a net whose lines are segment adapters and whose items are grouped
 * item adapters. A subclass must fill ItemAdapters. Item lookup, counting, net-index assignment
 * and the net index itself all walk those groups in order, treating them as one flat sequence.
 * Designator and part-id annotation state lives in a PartAnnotationOptions object that is created
 * on first use. AsPart builds and caches a component adapter that wraps the line as a wire.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Har.Core.UDM.ExtraObjects;
using Melnotro.Har.Core.Utils;
using Melnotro.Har.WiringDiagram.Design;
using Melnotro.Sch.Base.UDM.ExtraObjects;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.UDM.AdaptersUtils;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Util;

namespace Melnotro.Har.Core.UDM.Adapters
{
    public abstract partial class NetLineAdapter : DMObjectAdapter, IDDMNet, INet
    {
        /// <summary>
        /// Backing field for the lazy property below. Every annotation getter and setter goes
        /// through that property, so values persist for the life of the adapter.
        /// </summary>
        private PartAnnotationOptions partAnnotationOptions;
        /// <summary>
        /// Cache for AsPart, so the wrapping component is created once per adapter.
        /// </summary>
        private FlattenedComponentAdapter partAdapter;

        public PartAnnotationOptions PartAnnotationOptions => partAnnotationOptions ??= CreatePartAnnotationOptions();

        protected HarnessLine Line { get; }
        private DocumentAdapter OwnerDocument { get; }
        private IReadOnlyList<NetLineSegmentAdapter> SegmentAdapters { get; }
        /// <summary>
        /// These are groups of item adapters, one list per item kind. The base never assigns this,
        /// so a subclass must set it before AssignNetIndices, DM_AllNetItems, DM_AllNetItemCount or
        /// DM_NetIndex_SubNet is used. Groups may be empty.
        /// </summary>
        protected IReadOnlyList<IReadOnlyList<NetItemAdapter>> ItemAdapters { get; set; }

        public NetLineAdapter(Guid id, HarnessLine line, IReadOnlyList<NetLineSegmentAdapter> segmentAdapters, DocumentAdapter ownerDocument) : base(id, line.Id)
        {
            Line = line;
            OwnerDocument = ownerDocument;
            SegmentAdapters = segmentAdapters;
        }

        public IPart AsPart()
        {
            if (partAdapter != null)
            {
                return partAdapter;
            }
            
            // The as cast yields null when Line is not a HarnessWire, and that value is passed to
            // the bridge as is.
            var harnessComponentBridgeToWiringWire = new HarnessComponentBridgeToWiringWire(
                Line as HarnessWire,
                OwnerDocument.Document);
            
            // The part gets a new Guid and no pin adapters. Because the result is cached, later
            // calls return this same instance.
            return partAdapter = new FlattenedComponentAdapter(
                Guid.NewGuid(), 
                harnessComponentBridgeToWiringWire, 
                AdapterUtils.EmptyPinAdapters, 
                OwnerDocument);
        }

        public void AssignNetIndices(NetIndexCollector netIndexCollector)
        {
            // Flattens the groups in order and hands every item's net-index key to the collector.
            // Items that share a key are passed once each.
            foreach (var netItemAdapters in ItemAdapters.SelectMany(particularAdapters => particularAdapters))
            {
                netIndexCollector.AssignIndexTo(netItemAdapters.GetObjectIdForNetIndex());
            }
        }

        private NetItemAdapter GetFirstOrDefaultNetItemAdapter()
        {
            // Skips empty groups. For groups [], [s1, s2], [p] the result is s1. It returns null
            // when all groups are empty.
            foreach (var particularAdapters in ItemAdapters)
            {
                var adapter = particularAdapters.FirstOrDefault();
                if (adapter != null)
                {
                    return adapter;
                }
            }

            return null;
        }

        protected override IReadOnlyList<ParameterAdapterBase> CollectParameterAdapters()
        {
            return ParameterInfoAdaptersBuilder.Build(HarnessParametersUtils.GetEvaluatedParametersFromObject(Line.Parameters, Line, OwnerDocument.ProjectAdapter), this);
        }

        public override IDocument DM_OwnerDocument()
        {
            return OwnerDocument;
        }

        public override int DM_NetIndex_SubNet()
        {
            // The net takes the index of its first item. It falls back to the base value when
            // there are no items.
            return GetFirstOrDefaultNetItemAdapter()?.DM_NetIndex_SubNet() ?? base.DM_NetIndex_SubNet();
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdNet;
        }

        public override ISchDataObject GetSourceObject()
        {
            return Line.DataObject;
        }

        /// <summary>
        /// Maps a flat index onto the groups. For group sizes 2, 1 and 3 and index 3: group one
        /// fails (3 &lt; 2), group two fails (3 &lt; 3), and group three matches, giving its
        /// element 0. An index past the total returns null instead of throwing.
        /// </summary>
        public INetItem DM_AllNetItems(int index)
        {
            var prevItemsCount = 0;
            foreach (var particularAdapters in  ItemAdapters)
            {
                var adaptersCount = particularAdapters.Count;
                if (index < prevItemsCount + adaptersCount)
                {
                    return particularAdapters[index - prevItemsCount];
                }
                prevItemsCount += adaptersCount;
            }
            return null;
        }

        public INetItem DM_RemovedNetItems(int index)
        {
            return null;
        }

        public virtual INetItem DM_Pins(int index)
        {
            return null;
        }

        public INetItem DM_PowerObjects(int index)
        {
            return null;
        }

        public INetItem DM_Ports(int index)
        {
            return null;
        }

        public INetItem DM_SheetEntrys(int index)
        {
            return null;
        }

        public ILine DM_Lines(int index)
        {
            // Unlike DM_AllNetItems, this does no range handling, so an out-of-range index is left
            // to the list indexer.
            return SegmentAdapters[index];
        }

        public virtual ISplice DM_Splices(int index)
        {
            return null;
        }

        public virtual IInlineSplice DM_InlineSplices(int index)
        {
            return null;
        }

        public virtual INoConnect DM_NoConnects(int index)
        {
            return null;
        }

        public int DM_AllNetItemCount()
        {
            // Equals the number of flat indices that DM_AllNetItems can resolve.
            return ItemAdapters.Sum(particularAdapters => particularAdapters.Count);
        }

        public int DM_RemovedNetItemCount()
        {
            return 0;
        }

        public virtual int DM_PinCount()
        {
            return 0;
        }

        public int DM_PowerObjectCount()
        {
            return 0;
        }

        public int DM_PortCount()
        {
            return 0;
        }

        public int DM_SheetEntryCount()
        {
            return 0;
        }

        public int DM_LineCount()
        {
            return SegmentAdapters.Count;
        }

        public virtual int DM_SpliceCount()
        {
            return 0;
        }

        public virtual int DM_InlineSpliceCount()
        {
            return 0;
        }

        public virtual int DM_NoConnectCount()
        {
            return 0;
        }

        public string DM_FullNetName()
        {
            return Line.Name;
        }

        public INetItem DM_RemovedHarnessEntries(int index)
        {
            return null;
        }

        public int DM_RemovedHarnessEntryCount()
        {
            return 0;
        }

        public  uint DM_NetColor()
        {
            return 0x20000000;
        }

        public int DM_DesignatorLocationX()
        {
            return Line.DesignatorLocation.X;
        }

        public int DM_DesignatorLocationY()
        {
            return Line.DesignatorLocation.Y;
        }

        public bool DM_IsPowerOrGroundNet()
        {
            return false;
        }

        public string OverrideNetName { get; set; }

        /// <summary>
        /// Gives the same value as the SchHandle property below.
        /// </summary>
        public string WireSchHandle()
        {
            return Line.GetUniqueId();
        }

        private PartAnnotationOptions CreatePartAnnotationOptions()
        {
            return new PartAnnotationOptions
            {
                HasDesignatorRecord = false,
                DesignatorLocked = false
            };
        }

        public string GetSchHandle()
        {
            return DM_SchHandle();
        }

        public string GetLogicalDesignator()
        {
            return Line.Name;
        }

        public bool IsDesignatorLocked()
        {
            return PartAnnotationOptions.DesignatorLocked;
        }

        public void SetDesignatorLocked(bool locked)
        {
            PartAnnotationOptions.DesignatorLocked = locked;
        }

        public string GetNewDesignator()
        {
            return PartAnnotationOptions.NewDesignator;
        }

        public void SetNewDesignator(string designator)
        {
            PartAnnotationOptions.NewDesignator = designator;
        }

        public string GetOldDesignator()
        {
            return PartAnnotationOptions.OldDesignator;
        }

        public void SetOldDesignator(string designator)
        {
            PartAnnotationOptions.OldDesignator = designator;
        }

        /// <summary>
        /// The part count, part id and part-id lock are fixed and do not read the annotation
        /// options, so SetPartIdLocked has nothing to store.
        /// </summary>
        public int GetMaxPartCount()
        {
            return 1;
        }

        public int GetPartId()
        {
            return 1;
        }

        public bool IsPartIdLocked()
        {
            return true;
        }

        public void SetPartIdLocked(bool locked)
        {
        }

        public int GetNewPartId()
        {
            // Defaults to 1 when no new part id was set, while GetOldPartId defaults to 0.
            return PartAnnotationOptions.NewPartId ?? 1;
        }

        public void SetNewPartId(int partId)
        {
            PartAnnotationOptions.NewPartId = partId;
        }

        public int GetOldPartId()
        {
            return PartAnnotationOptions.OldPartId ?? 0;
        }

        public void SetOldPartId(int partId)
        {
            PartAnnotationOptions.OldPartId = partId;
        }

        public string SchHandle => Line.GetUniqueId();
        public string DisplayText => Line.Name;
        public string CrossProbe => Line.Name;

        /// <summary>
        /// Adapters that are not net lines always sort after this one. Net lines compare by total
        /// item count, then pin count, then segment count. For example, 5 items against 3 items
        /// returns 2 without checking pins. The counts are non-negative, so the subtractions stay
        /// in range.
        /// </summary>
        protected override int Compare(DMObjectAdapter obj)
        {
            if (obj is not NetLineAdapter netAdapter)
            {
                return 1;
            }

            int diff = DM_AllNetItemCount() - netAdapter.DM_AllNetItemCount();

            if (diff != 0)
            {
                return diff;
            }

            diff = DM_PinCount() - netAdapter.DM_PinCount();

            if (diff != 0)
            {
                return diff;
            }

            diff = DM_LineCount() - netAdapter.DM_LineCount();

            return diff;
        }

        protected override string GetDesignator()
        {
            return GetLogicalDesignator();
        }

        protected override Melnotro.Sch.Base.Geometry.Point GetLocation()
        {
            return Line.Location;
        }
    }
}
