/*
 * Presents a harness connector as a sheet-symbol data-model object that carries its own list of
 * harness entries. Entries are added one by one with AddHarnessEntry and then put in order with
 * SortHarnessEntries, and DM_SheetEntries indexes that list. The owner document is not stored: it
 * is fetched through the provider delegate from the connector's schematic id and hierarchy path.
 * The logical designator, physical designator, short descriptor and cross-probe string all come
 * from the harness type. Members the connector has no data for return fixed values, and
 * DM_Replicate throws.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;
using Rt_Schematic;
using RT_SchDataModel;

namespace Melnotro.Sch.Compilation.Adapters
{
    /// <summary>
    /// Besides the harness entries, most ISheetSymbol members answer with fixed values: there are
    /// no child sheets, no GUIDs, symbol type 0 and no reuse.
    /// </summary>
    public class HarnessConnectorAdapter : BaseAdapter, ISheetSymbol
    {
        public HarnessConnector HarnessConnector { get; }
        private readonly HierarchyPath hierarchyPath;

        /// <summary>
        /// Called on every DM_OwnerDocument call, including twice per Compare tie-break on room
        /// name; the result is never cached here.
        /// </summary>
        private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider;
        /// <summary>
        /// Kept in insertion order until SortHarnessEntries runs, so any index passed to
        /// DM_SheetEntries depends on whether sorting has happened.
        /// </summary>
        private readonly List<NetItemHarnessEntryAdapter> harnessEntries = new List<NetItemHarnessEntryAdapter>();

        public HarnessConnectorAdapter(Layer3Id id, HarnessConnector harnessConnector, HierarchyPath hierarchyPath,
            Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider) : base(id)
        {
            HarnessConnector = harnessConnector;
            this.hierarchyPath = hierarchyPath;
            this.ownerDocumentProvider = ownerDocumentProvider;
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.eHarnessConnector; 
        }

        internal void AddHarnessEntry(NetItemHarnessEntryAdapter harnessEntry)
        {
            harnessEntries.Add(harnessEntry);
        }

        internal void SortHarnessEntries()
        {
            // Call after all AddHarnessEntry calls, because each later add is appended unsorted at
            // the end and shifts nothing back into order.
            harnessEntries.Sort(Comparisons.NetItemAdapterComparison);
        }

        public static int Compare(HarnessConnectorAdapter harnessConnector1, HarnessConnectorAdapter harnessConnector2)
        {
            // The cast picks the BaseAdapter overload of Compare, so the base ordering is applied
            // first and this method does not recurse into itself.
            int res = Compare(harnessConnector1 as BaseAdapter, harnessConnector2);
            if (res != 0)
            {
                return res;
            }

            //the order:
            //1. Harness Type
            //2. Owner Document
            //3. Location (x,y)
            //4. Owner Document Room
            res = AlphaNumericComparatorFast.CompareStr(harnessConnector1.DM_PhysicalDesignator(), harnessConnector2.DM_PhysicalDesignator());
            if (res != 0)
            {
                return res;
            }

            res = AlphaNumericComparatorFast.CompareStr(harnessConnector1.DM_OwnerDocumentName(), harnessConnector2.DM_OwnerDocumentName());
            if (res != 0)
            {
                return res;
            }

            // Location's own CompareTo decides here; only connectors with the same type, document
            // and location fall through to the room-name comparison.
            res = harnessConnector1.HarnessConnector.Location.CompareTo(harnessConnector2.HarnessConnector.Location);
            if (res != 0)
            {
                return res;
            }

            // Each side's owner document is resolved again through the provider to read its room
            // name.
            return AlphaNumericComparatorFast.CompareStr(harnessConnector1.DM_OwnerDocument().DM_PhysicalRoomName(),
                harnessConnector2.DM_OwnerDocument().DM_PhysicalRoomName());
        }

        //
        // BaseAdapter overrides
        //
        public override int DM_LocationX()
        {
            return HarnessConnector.Location.X;
        }

        public override int DM_LocationY()
        {
            return HarnessConnector.Location.Y;
        }

        public override string DM_LongDescriptorString()
        {
            return ObjectsDescriptorsUtils.GetSheetSymbolDescriptor(DM_ObjectKindString(), DM_PhysicalDesignator());
        }

        public override string DM_ShortDescriptorString()
        {
            return DM_LogicalDesignator();
        }

        public override string DM_PrimaryCrossProbeString()
        {
            return DM_LogicalDesignator();
        }

        public override IDocument DM_OwnerDocument()
        {
            // Resolved fresh on each call, so the result follows whatever document the provider
            // maps this schematic id and path to at that moment.
            return ownerDocumentProvider(HarnessConnector.GetSchematicId(), hierarchyPath);
        }

        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdSheetSymbol;
        }


        //
        // ISheetSymbol
        //
        public INetItem DM_SheetEntries(int argIndex)
        {
            // Uses the plain List indexer, so an index outside 0..DM_SheetEntryCount()-1 throws
            // ArgumentOutOfRangeException.
            return harnessEntries[argIndex];
        }

        public int DM_SheetEntryCount()
        {
            return harnessEntries.Count;
        }

        public IDocument DM_ChildSheet(int argIndex)
        {
            // A harness connector has no child sheets; DM_ChildSheetCount reports 0 to match.
            return null;
        }

        public int DM_ChildSheetCount()
        {
            return 0;
        }

        public string DM_SheetSymbolFileName()
        {
            // Returns a fixed literal rather than a file name, because a connector does not refer
            // to a sheet file.
            return "{}";
        }

        public string DM_LogicalDesignator()
        {
            // The harness type goes through UDMUtils.GetValueToReturn; the short descriptor,
            // cross-probe string and physical designator all reuse this result.
            return UDMUtils.GetValueToReturn(HarnessConnector.GetHarnessType());
        }

        public string DM_CalculatedDesignator()
        {
            return null;
        }

        public string DM_PhysicalDesignator()
        {
            return DM_LogicalDesignator();
        }

        public string DM_UniqueId()
        {
            return null;
        }

        public string DM_DesignItemID()
        {
            return null;
        }

        public string DM_SourceLibraryName()
        {
            return null;
        }

        public string DM_VaultGUID()
        {
            return null;
        }

        public string DM_ItemGUID()
        {
            return null;
        }

        public string DM_RevisionGUID()
        {
            return null;
        }

        public int DM_SymbolType()
        {
            return 0;
        }

        public ISheetSymbol DM_Replicate(IDMObject argDocument)
        {
            // Replication is not supported for connectors; the exception is built with this
            // method's name and the adapter itself.
            throw ExceptionUtils.CreateInvalidOperationException(nameof(DM_Replicate), this);
        }

        public string DM_RawSheetSymbolFileName()
        {
            return null;
        }

        public bool DM_IsReuseSheetSymbol()
        {
            return false;
        }
    }
}
