/*
 * Presents one function of a system design document to the workspace, linking it to its owning
 * document, its key components, the interfaces that connect it, and the project documents that
 * implement it. Key components are copied and sorted at construction. Interfaces arrive later,
 * through interface adapters calling AddInterfaceAdapter, and SortInterfaceAdapters has to run
 * once they are all added. Implementing documents are resolved from the function data's schematic
 * paths on first access and then kept.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Model.ElectronicsSystemDesign;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign
{
    /// <summary>
    /// Adapter of <see cref="ElectronicsSystemDesignFunctionInfo"/> 
    /// </summary>
    [DebuggerDisplay("ESD Function Adapter {DM_Name()}")]
    public class ElectronicsSystemDesignFunctionAdapter : BaseAdapter, RT_Workspace.IFunction
    {
        /// <summary> Corresponding <see cref="ElectronicsSystemDesignFunctionInfo"/> </summary>
        public ElectronicsSystemDesignFunctionInfo FunctionInfo { get; }

        /// <summary> <see cref="ElectronicsSystemDesignDocumentAdapter"/> the <see cref="FunctionInfo"/> belongs to </summary>
        public ElectronicsSystemDesignDocumentAdapter OwnerDocumentAdapter { get; }

        /// <summary>
        /// Sorted once in the constructor and never changed afterwards.
        /// </summary>
        public IReadOnlyList<ElectronicsSystemDesignKeyComponentAdapter> KeyComponentAdapters { get; }

        /// <summary>
        /// Filled from outside by AddInterfaceAdapter, so its order is insertion order until
        /// SortInterfaceAdapters runs.
        /// </summary>
        public IReadOnlyList<ElectronicsSystemDesignInterfaceAdapter> InterfaceAdapters => interfaceAdapters;

        /// <summary> 
        /// Document adapter from the project in which this function is implemented in 
        /// </summary> 
        public IReadOnlyList<DocumentLogicalAdapter> ImplementingDocumentAdapters => implementingDocumentAdapters.Value;

        /// <summary>
        /// Appended to by each interface adapter that lists this function; nothing removes entries.
        /// </summary>
        private readonly List<ElectronicsSystemDesignInterfaceAdapter> interfaceAdapters = new List<ElectronicsSystemDesignInterfaceAdapter>();
        /// <summary>
        /// Lazy so the project lookup runs on first read, after the project's logical document
        /// adapters exist, and runs only once.
        /// </summary>
        private readonly Lazy<IReadOnlyList<DocumentLogicalAdapter>> implementingDocumentAdapters;

        public ElectronicsSystemDesignFunctionAdapter(ElectronicsSystemDesignFunctionInfo functionInfo, 
            ElectronicsSystemDesignDocumentAdapter ownerDocumentAdapter,
            IEnumerable<ElectronicsSystemDesignKeyComponentAdapter> keyComponentAdapters) : base(Layer3Id.Create())
        {
            FunctionInfo = functionInfo;
            OwnerDocumentAdapter = ownerDocumentAdapter;
            // Copying keeps the caller's sequence unchanged while this adapter sorts and keeps its
            // own list.
            List<ElectronicsSystemDesignKeyComponentAdapter> sortedKeyComponentAdapters = new List<ElectronicsSystemDesignKeyComponentAdapter>(keyComponentAdapters);
            sortedKeyComponentAdapters.Sort(Comparisons.ElectronicsSystemDesignKeyComponentAdapterComparison);
            KeyComponentAdapters = sortedKeyComponentAdapters;
            // Only the factory is stored here; CollectImplementingDocumentAdapters runs on the
            // first read of ImplementingDocumentAdapters.
            implementingDocumentAdapters = new Lazy<IReadOnlyList<DocumentLogicalAdapter>>(CollectImplementingDocumentAdapters);
        }

        /// <summary>
        /// Looks up each implementing schematic path in the owning project and returns the adapters
        /// found, sorted by the document comparison, so the order does not follow the path list.
        /// Paths the project does not resolve are skipped, so the count can be below the number of
        /// paths.
        /// </summary>
        private IReadOnlyList<DocumentLogicalAdapter> CollectImplementingDocumentAdapters()
        {
            List<DocumentLogicalAdapter> adapters = new List<DocumentLogicalAdapter>();
            ProjectAdapter projectAdapter = OwnerDocumentAdapter.ProjectAdapter;
            foreach (String schDocFilePath in FunctionInfo.ImplementingSchematicsFilePaths)
            {
                DocumentLogicalAdapter docLogAdapter = projectAdapter.GetDocumentLogicalAdapter(schDocFilePath);
                if (docLogAdapter != null)
                    adapters.Add(docLogAdapter);
            }
            // Sorted after collecting, so DM_ImplementingDocument(i) gives the same document
            // whatever order the paths came in.
            adapters.Sort(Comparisons.DocumentAdapterComparison);
            return adapters;
        }

        internal override IDMObjectType ObjectType() => IDMObjectType.eFunction;

        /// <summary>
        /// The handle joins the owner document's id and the source functional block's unique id
        /// with a backslash: document id X and block id Y give "X\Y".
        /// </summary>
        public override string DM_SchHandle()
        {
            return $"{OwnerDocumentAdapter.DocumentData.Id}\\{FunctionInfo.SourceFunctionalBlock.GetUniqueId()}";
        }

        /// <summary>
        /// Orders by the base adapter comparison first; only ties fall through to the names,
        /// compared with AlphaNumericComparatorFast.CompareStr.
        /// </summary>
        public static int Compare(ElectronicsSystemDesignFunctionAdapter function1, ElectronicsSystemDesignFunctionAdapter function2)
        {
            int compareResult = BaseAdapter.Compare(function1, function2);
            if (compareResult != 0)
                return compareResult;
            return AlphaNumericComparatorFast.CompareStr(function1.DM_Name(), function2.DM_Name());
        }

        /// <summary>
        /// There is no duplicate check, so adding the same interface twice lists it twice.
        /// </summary>
        public void AddInterfaceAdapter(ElectronicsSystemDesignInterfaceAdapter interfaceAdapter)
        {
            interfaceAdapters.Add(interfaceAdapter);
        }

        /// <summary>
        /// Brings the interface list into the same order the owning document uses for its
        /// interfaces; call it after all interfaces have been added.
        /// </summary>
        public void SortInterfaceAdapters()
        {
            interfaceAdapters.Sort(Comparisons.ElectronicsSystemDesignInterfaceAdapterComparison);
        }

        public override string DM_LongDescriptorString() => $"Function {DM_Name()}";

        public override RT_Workspace.IDocument DM_OwnerDocument() => OwnerDocumentAdapter;

        public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind() => RT_Workspace.TWorkspaceObjectId.eIdFunction;

        public string DM_Name() => FunctionInfo.Name;

        /// <summary>
        /// The unique id of the functional block the function was made from (the editor finds its object by it).
        /// </summary>
        public string DM_UniqueId() => FunctionInfo.SourceFunctionalBlock.GetUniqueId();

        /// <summary>
        /// This name is what the owning document and interface adapters use to find implementing
        /// documents by name in the project.
        /// </summary>
        public string DM_SchematicFileName() => FunctionInfo.SourceFunctionalBlock.SchematicFileName;

        public int DM_InterfacesCount() => InterfaceAdapters.Count;

        public RT_Workspace.IDMInterface DM_Interface(int index) => InterfaceAdapters[index];

        public int DM_KeyComponentsCount() => KeyComponentAdapters.Count;

        public RT_Workspace.IKeyComponent DM_KeyComponent(int index) => KeyComponentAdapters[index];

        /// <summary>
        /// Reading the count builds the lazy list on first use.
        /// </summary>
        public int DM_ImplementingDocumentsCount() => ImplementingDocumentAdapters.Count;

        public RT_Workspace.IDocument DM_ImplementingDocument(int index) => ImplementingDocumentAdapters[index];

        public RT_Workspace.IFunctionKeyComponents DM_FunctionKeyComponents()
        {
            throw new NotImplementedException();
        }
    }
}
