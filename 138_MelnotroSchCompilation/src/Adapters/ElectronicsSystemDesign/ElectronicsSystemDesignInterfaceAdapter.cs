/*
 * Presents one interface of a system design document to the workspace, with the functions it
 * links, its nets and its drawn lines, each copied and sorted at construction. Building an
 * interface also registers it with each of its function adapters, so function adapters must exist
 * before interfaces are created. The schematic handle comes from the owner document's id and the
 * sorted ids of the source connection lines, is built once, and doubles as the unique id.
 * Implementing documents are derived from the linked functions' schematic file names and cached on
 * first read.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign
{
    /// <summary>
    /// Adapter of <see cref="ElectronicsSystemDesignInterfaceInfo"/> 
    /// </summary>
    [DebuggerDisplay("ESD Interface Adapter {DM_Name()}")]
    public class ElectronicsSystemDesignInterfaceAdapter : BaseAdapter, RT_Workspace.IDMInterface
    {
        /// <summary> Corresponding <see cref="ElectronicsSystemDesignInterfaceInfo"/> </summary>
        public ElectronicsSystemDesignInterfaceInfo InterfaceInfo { get; }

        /// <summary> <see cref="ElectronicsSystemDesignDocumentAdapter"/> the <see cref="InterfaceInfo"/> belongs to </summary>
        public ElectronicsSystemDesignDocumentAdapter OwnerDocumentAdapter { get; }

        /// <summary> <see cref="FunctionAdapters"/> this interface is used in </summary>
        public IReadOnlyList<ElectronicsSystemDesignFunctionAdapter> FunctionAdapters { get; }

        /// <summary>
        /// Copied and sorted in the constructor; fixed afterwards.
        /// </summary>
        public IReadOnlyList<ElectronicsSystemDesignNetAdapter> NetAdapters { get; }

        /// <summary>
        /// Copied and sorted in the constructor; fixed afterwards.
        /// </summary>
        public IReadOnlyList<LineAdapter> LineAdapters { get; }

        /// <summary>
        /// Cache for DM_SchHandle, null until the first call builds it.
        /// </summary>
        private string schHandle;

        public ElectronicsSystemDesignInterfaceAdapter(ElectronicsSystemDesignInterfaceInfo interfaceInfo, 
            ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter,
            IEnumerable<ElectronicsSystemDesignFunctionAdapter> functionAdapters,
            IEnumerable<ElectronicsSystemDesignNetAdapter> netAdapters,
            IEnumerable<LineAdapter> lineAdapters) : base(Layer3Id.Create())
        {
            InterfaceInfo = interfaceInfo;
            OwnerDocumentAdapter = ownerDocumentAdapter;
            List<ElectronicsSystemDesignFunctionAdapter> sortedFunctionAdapters = new List<ElectronicsSystemDesignFunctionAdapter>(functionAdapters);
            sortedFunctionAdapters.Sort(Comparisons.ElectronicsSystemDesignFunctionAdapterComparison);
            // Each function adapter appends this interface to its own list; they still need
            // SortInterfaceAdapters to put those lists in order.
            foreach (ElectronicsSystemDesignFunctionAdapter functionAdapter in sortedFunctionAdapters)
            {
                functionAdapter.AddInterfaceAdapter(this);
            }
            // Published after registration, in the sorted order also used to resolve implementing
            // documents.
            FunctionAdapters = sortedFunctionAdapters;

            List<ElectronicsSystemDesignNetAdapter> sortedNetAdapters = new List<ElectronicsSystemDesignNetAdapter>(netAdapters);
            sortedNetAdapters.Sort(Comparisons.ElectronicsSystemDesignNetAdapterComparison);
            NetAdapters = sortedNetAdapters;

            List<LineAdapter> sortedLineAdapters = new List<LineAdapter>(lineAdapters);
            sortedLineAdapters.Sort(Comparisons.LineAdapterComparison);
            LineAdapters = sortedLineAdapters;
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.eInterface;

        /// <summary>
        /// Base adapter comparison first; ties are broken by name with
        /// AlphaNumericComparatorFast.CompareStr, the same rule the function adapters use.
        /// </summary>
        public static int Compare(ElectronicsSystemDesignInterfaceAdapter interface1, ElectronicsSystemDesignInterfaceAdapter interface2)
        {
            int compareResult = BaseAdapter.Compare(interface1, interface2);
            if (compareResult != 0)
                return compareResult;
            return AlphaNumericComparatorFast.CompareStr(interface1.DM_Name(), interface2.DM_Name());
        }

        public override string DM_LongDescriptorString() => $"Interface {DM_Name()}";

        public override RT_Workspace.IDocument DM_OwnerDocument() => OwnerDocumentAdapter;

        public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind() => RT_Workspace.TWorkspaceObjectId.eIdInterface;

        public override string DM_SchHandle()
        {
            // Built once and reused, so changes to the connection data after the first call are
            // not reflected.
            if (schHandle is null)
            {
                Layer2Id ownerDocumentId = OwnerDocumentAdapter.DocumentData.Id;
                // Sorting makes the handle independent of the order the link returns its ids in.
                IEnumerable<Layer2Id> funcConnectionLineIds = InterfaceInfo.SourceFuncConnectionLineLink.GetConnectionsIds()
                    .OrderBy(funcConnectionLineId => funcConnectionLineId);
                // Ids are joined with '#' after the owner id and a backslash: owner D with line
                // ids q and p gives "D\p#q"; with no ids the handle is "D\".
                schHandle = $"{ownerDocumentId}\\{String.Join("#", funcConnectionLineIds)}";
            }
            return schHandle;
        }

        public string DM_Name() => InterfaceInfo.Name;

        /// <summary>
        /// Taken from the interface definition, whereas DM_Name gives this instance's own name.
        /// </summary>
        public string DM_DefinitionName() => InterfaceInfo.InterfaceDefinition.InterfaceName;
        
        public int DM_NetsCount() => NetAdapters.Count;
        
        public RT_Workspace.IElectronicsSystemDesignNet DM_Net(int index) => NetAdapters[index];
        
        public int DM_FunctionsCount() => FunctionAdapters.Count;
        
        public RT_Workspace.IFunction DM_Function(int index) => FunctionAdapters[index];

        public int DM_LineCount() => LineAdapters.Count;

        public RT_Workspace.ILine DM_Lines(int index) => LineAdapters[index];

        /// <summary>
        /// The interface is drawn by its connection lines: its id is their schematic handle.
        /// </summary>
        public string DM_UniqueId() => DM_SchHandle();

        /// <summary>
        /// The documents that implement the interface: those of the functions it connects.
        /// </summary>
        private IReadOnlyList<RT_Workspace.IDocument> ImplementingDocuments => implementingDocuments ??= FunctionAdapters
            .Select(functionAdapter => functionAdapter.DM_SchematicFileName())
            .Where(fileName => !string.IsNullOrEmpty(fileName))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Select(fileName => OwnerDocumentAdapter.ProjectAdapter.GetDocumentByName(fileName))
            .Where(document => document != null)
            .ToList();
        /// <summary>
        /// Cache filled on first read by the ??=, with the same pipeline as the owning document's
        /// implementation documents but over this interface's linked functions only: empty names
        /// dropped, names deduplicated ignoring case, lookups that miss dropped.
        /// </summary>
        private IReadOnlyList<RT_Workspace.IDocument> implementingDocuments;

        /// <summary>
        /// Reading the count triggers the cached build; an index beyond it throws from the list.
        /// </summary>
        public int DM_ImplementingDocumentsCount() => ImplementingDocuments.Count;

        public RT_Workspace.IDocument DM_ImplementingDocument(int argIndex) => ImplementingDocuments[argIndex];

        public RT_Workspace.IDMInterfaceModel DM_Model()
        {
            throw new NotImplementedException();
        }
    }
}
