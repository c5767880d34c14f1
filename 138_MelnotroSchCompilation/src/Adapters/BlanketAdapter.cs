/*
 * Exposes a Blanket core object as an IBlanket, together with the sheet symbols, lines and net
 * items that callers attach to it. Callers fill the three lists with the Add methods and order
 * them with the matching Sort methods. The count and indexer members read the lists by position,
 * so the order they return depends on whether sorting has been done. The owner document is not
 * stored: every request resolves it through the supplied delegate from the blanket's schematic id
 * and this adapter's hierarchy path.
 */
using Melnotro.Sch.Base.UDM.Adapters;
using System.Collections.Generic;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Base.Utils.UDMSorting;
using Melnotro.Sch.Compilation.Adapters;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Rt_Schematic;
using RT_Workspace;
using RT_SchDataModel;
using System;
using Melnotro.Sch.Base.Utils.Comparators;

namespace Melnotro.Sch.Compilation.Adapters
{
    public class BlanketAdapter : BaseAdapter, IBlanket, IDMObject
    {
        #region Constructor  ------------------------------------------------------

        public BlanketAdapter(Layer3Id id, Blanket blanket, HierarchyPath hierarchyPath, Func<Layer2Id, HierarchyPath, DocumentAdapter> ownerDocumentProvider)
            : base(id)
        {
            _blanket = blanket;
            m_hierarchyPath = hierarchyPath;
            m_ownerDocumentProvider = ownerDocumentProvider;
        }

        #endregion

        #region Fields      ------------------------------------------------------
        private readonly Blanket _blanket;

        private readonly HierarchyPath m_hierarchyPath;

        /// <summary>
        /// Called on each DM_OwnerDocument request; the result is not cached.
        /// </summary>
        private readonly Func<Layer2Id, HierarchyPath, DocumentAdapter> m_ownerDocumentProvider;
        private readonly List<SheetSymbolAdapter> m_sheetSymbols = new List<SheetSymbolAdapter>();
        private readonly List<LineAdapter> m_lines = new List<LineAdapter>();
        private readonly List<NetItemAdapter> m_netItems = new List<NetItemAdapter>();

        #endregion

        #region Methods     ------------------------------------------------------

        internal override IDMObjectType ObjectType() {
            return IDMObjectType.eBlanket;
        }

        public static int Compare(BlanketAdapter blanketAdapter1, BlanketAdapter blanketAdapter2) {
            // Ordering applies four keys in turn: nullness, owner document name, blanket location,
            // and the owner document's physical room name. Each later key is used only when every
            // earlier one ties.
            var compareBase = BaseAdapter.Compare(blanketAdapter1, blanketAdapter2);
            if (compareBase != 0) {
                return compareBase;
            }
            var compareOwnerNames = AlphaNumericComparatorFast.CompareStr(blanketAdapter1.DM_OwnerDocumentName(), blanketAdapter2.DM_OwnerDocumentName());
            if (compareOwnerNames != 0) {
                return compareOwnerNames;
            }
            var compareLocation = blanketAdapter1._blanket.Location.CompareTo(blanketAdapter2._blanket.Location);
            if (compareLocation != 0) {
                return compareLocation;
            }
            return AlphaNumericComparatorFast.CompareStr(blanketAdapter1.DM_OwnerDocument().DM_PhysicalRoomName(), blanketAdapter2.DM_OwnerDocument().DM_PhysicalRoomName());
        }

        public void AddSheetSymbol(SheetSymbolAdapter sheetSymbol) {
            m_sheetSymbols.Add(sheetSymbol);
        }

        public void SortSheetSymbols() {
            // Orders the list in place with the shared sheet-symbol comparison, so later
            // DM_SheetSymbols indices follow that order.
            m_sheetSymbols.Sort(Comparisons.SheetSymbolAdapterComparison);
        }
        
        public void AddLines(IEnumerable<LineAdapter> lines) {
            m_lines.AddRange(lines);
        }
        
        public void SortLines() {
            m_lines.Sort(Comparisons.LineAdapterComparison);
        }
        
        public void AddNetItems(IEnumerable<NetItemAdapter> netItems) {
            m_netItems.AddRange(netItems);
        }

        public void SortNetItems() {
            m_netItems.Sort(Comparisons.NetItemAdapterComparison);
        }

        #endregion

        #region IDMObject Members   ------------------------------------------------------

        public override string DM_LongDescriptorString() {
            return DM_ObjectKindString();
        }

        public override IDocument DM_OwnerDocument() {
            // Looks the document up through the provider on every call, using the blanket's
            // schematic id and the stored hierarchy path.
            return m_ownerDocumentProvider(_blanket.GetSchematicId(), m_hierarchyPath);
        }

        public override TWorkspaceObjectId DM_ObjectKind() {
            return TWorkspaceObjectId.eIdSpatialBlanket;
        }

        public override ISchDataObject GetSourceObject() {
            return _blanket.SchData;
        }

        public override ICoreObject GetCoreObject() {
            return _blanket;
        }

        public int DM_SheetSymbolCount() {
            return m_sheetSymbols.Count;
        }

        public int DM_LineCount() {
            return m_lines.Count;
        }

        public int DM_NetItemCount() {
            return m_netItems.Count;
        }

        public ISheetSymbol DM_SheetSymbols(int argIndex) {
            // The index must be in the range 0 to DM_SheetSymbolCount() - 1; List throws
            // ArgumentOutOfRangeException otherwise. The same holds for DM_Lines and DM_NetItems.
            return m_sheetSymbols[argIndex];
        }

        public ILine DM_Lines(int argIndex) {
            return m_lines[argIndex];
        }

        public INetItem DM_NetItems(int argIndex) {
            return m_netItems[argIndex];
        }

        #endregion
    }
}
