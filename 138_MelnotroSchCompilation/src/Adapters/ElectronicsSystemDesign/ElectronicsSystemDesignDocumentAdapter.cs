/*
 * Presents one electronics system design document through the workspace document interfaces,
 * backed by the document data and the project adapter given at construction. Function and
 * interface adapters are handed in afterwards through SetFunctionAdapters and
 * SetInterfaceAdapters, which replace and sort the lists that the count and index methods read.
 * Load state comes from asking the schematic server for a document at this file's full path, and
 * loading goes through the workspace opening the project from that path. Most item counts report
 * zero. The implementation document list is derived from the function adapters on first read and
 * then kept, so SetFunctionAdapters has to run before anything asks for implementation documents.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Core.Design.ElectronicsSystemDesign;
using Melnotro.Sch.SignalCreator.Model;
using Rt_Schematic;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign
{
    /// <summary>
    /// Adapter of <see cref="ElectronicsSystemDesignDocumentData"/>
    /// </summary>
    [DebuggerDisplay("ESD Document Adapter {DocumentData.GetFileName()}")]
    public class ElectronicsSystemDesignDocumentAdapter : BaseAdapter, RT_Workspace.IElectronicsSystemDesignDocument, RT_ClientServerInterface.IDXPDocument
    {
        /// <summary> Corresponding document </summary>
        public ElectronicsSystemDesignDocumentData DocumentData { get; }

        /// <summary> Adapter of <see cref="RT_Workspace.IProject"/> this document is part of </summary>
        public ProjectAdapter ProjectAdapter { get; }

        /// <summary> Adapters of document's <see cref="ElectronicsSystemDesignFunctionInfo"/>s </summary>
        public IReadOnlyList<ElectronicsSystemDesignFunctionAdapter> FunctionAdapters => functionAdapters;

        /// <summary> Adapters of document's <see cref="ElectronicsSystemDesignInterfaceInfo"/>s </summary>
        public IReadOnlyList<ElectronicsSystemDesignInterfaceAdapter> InterfaceAdapters => interfaceAdapters;

        /// <summary>
        /// Owned by this adapter and kept sorted by the function comparison; DM_Function and
        /// DM_FunctionsCount index into it, so an index is only stable until the next
        /// SetFunctionAdapters call.
        /// </summary>
        private readonly List<ElectronicsSystemDesignFunctionAdapter> functionAdapters = new List<ElectronicsSystemDesignFunctionAdapter>();
        /// <summary>
        /// Same ownership and sort rule as functionAdapters, using the interface comparison;
        /// DM_Interface and DM_InterfacesCount read it.
        /// </summary>
        private readonly List<ElectronicsSystemDesignInterfaceAdapter> interfaceAdapters = new List<ElectronicsSystemDesignInterfaceAdapter>();

        /// <summary>
        /// Each adapter gets a fresh Layer3Id from Layer3Id.Create(), so two adapters built for the
        /// same document data still carry different ids.
        /// </summary>
        public ElectronicsSystemDesignDocumentAdapter(ElectronicsSystemDesignDocumentData documentData, ProjectAdapter projectAdapter) 
            : base(Layer3Id.Create())
        {
            // Both arguments are required: a null throws before the object exists, so every other
            // member can dereference DocumentData and ProjectAdapter without checks.
            DocumentData = documentData ?? throw new ArgumentNullException(nameof(documentData));
            ProjectAdapter = projectAdapter ?? throw new ArgumentNullException(nameof(projectAdapter));
        }

        /// <summary>
        /// Reports the generic document object type to the base adapter; DM_ObjectKind below
        /// narrows it to the system design document kind.
        /// </summary>
        internal override IDMObjectType ObjectType() => IDMObjectType.eDocument;

        /// <summary>
        /// Set <see cref="FunctionAdapters"/>
        /// </summary>
        public void SetFunctionAdapters(IEnumerable<ElectronicsSystemDesignFunctionAdapter> functionAdapters)
        {
            // Clearing first makes this a replace, not an append: calling it twice with the same
            // set leaves one copy of each adapter. If the argument is null, AddRange throws after
            // the clear, leaving the list empty.
            this.functionAdapters.Clear();
            this.functionAdapters.AddRange(functionAdapters);
            // Sorting makes DM_Function(i) independent of the order the caller supplied, so
            // index-based walks give the same sequence for the same set of functions.
            this.functionAdapters.Sort(Comparisons.ElectronicsSystemDesignFunctionAdapterComparison);
        }

        /// <summary>
        /// Set <see cref="InterfaceAdapters"/>
        /// </summary>
        public void SetInterfaceAdapters(IEnumerable<ElectronicsSystemDesignInterfaceAdapter> interfaceAdapters)
        {
            // Replace rather than append, as in SetFunctionAdapters; a null argument throws after
            // the clear and leaves the list empty.
            this.interfaceAdapters.Clear();
            this.interfaceAdapters.AddRange(interfaceAdapters);
            // Sorted with the same comparison the function adapters use for their own interface
            // lists, so both views list interfaces in one order.
            this.interfaceAdapters.Sort(Comparisons.ElectronicsSystemDesignInterfaceAdapterComparison);
        }

        /// <summary>
        /// The descriptor is built from an empty prefix and this document's file name only.
        /// </summary>
        public override string DM_LongDescriptorString() => ObjectsDescriptorsUtils.GetDocumentDescriptor(String.Empty, DM_FileName());

        /// <summary>
        /// The document is treated as having no owner above it; DM_OwnerDocumentName still answers
        /// with its own file name.
        /// </summary>
        public override RT_Workspace.IDocument DM_OwnerDocument() => null;

        public override string DM_OwnerDocumentName() => DM_FileName();

        /// <summary>
        /// This kind, not ObjectType's generic document value, is what identifies the object as a
        /// system design document to workspace callers.
        /// </summary>
        public override RT_Workspace.TWorkspaceObjectId DM_ObjectKind() => RT_Workspace.TWorkspaceObjectId.eIdDocumentElectronicsSystemDesign;

        /// <summary>
        /// Both path members read straight from the document data, so the load checks below look
        /// the document up by the data's file path.
        /// </summary>
        public string DM_FullPath() => DocumentData.GetFilePath();

        public string DM_FileName() => DocumentData.GetFileName();

        /// <summary>
        /// Returns true only when the schematic server returns a document for DM_FullPath(). A
        /// missing server gives a null document through the null-conditional call, so the result is
        /// false rather than an exception.
        /// </summary>
        public bool DM_DocumentIsLoaded()
        {
            // Read from global state on each call, so the answer follows whatever server is
            // current at that moment.
            ISch_ServerInterface serverInterface = SCH.GlobalVars.SchServer;
            using ComWrapperExt<ISch_Document> schServerDoc =
                new ComWrapperExt<ISch_Document>(serverInterface?.GetSchDocumentByPath(DM_FullPath()), serverInterface, true);
            // The wrapper is disposed when the method leaves, after the null test has been taken
            // from its Value.
            return schServerDoc.Value != null;
        }

        /// <summary>
        /// An already loaded document returns true at once and never touches the workspace.
        /// </summary>
        public bool DM_LoadDocument()
        {
            // To open project from the document path if the document is no loaded yet.
            if (DM_DocumentIsLoaded())
                return true;

            // The workspace is optional in the container: with none registered, loading cannot
            // proceed and the method reports false.
            RT_Workspace.IWorkspace workspace = IoCProvider.ResolveOptional<RT_Workspace.IWorkspace>();
            if (workspace == null)
                return false;

            // Opens the project from the document's own path; the returned project is only wrapped
            // so it is released at the end of the block, and its value is not used.
            using (new ComWrapperExt<RT_Workspace.IProject>(workspace.DM_OpenProject(DM_FullPath(), false), workspace, false))
            {
                // The result is a fresh load check, so true only when opening the project made the
                // schematic server know this path.
                return DM_DocumentIsLoaded();
            }
        }

        /// <summary>
        /// Fixed kind string for every document of this adapter type.
        /// </summary>
        public string DM_DocumentKind() => "ESD";

        public bool DM_IsPrimaryImplementationDocument()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IDocument DM_LogicalDocument()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns the original workspace project held by the project adapter, not the adapter
        /// itself, so callers reach the real project object.
        /// </summary>
        public RT_Workspace.IProject DM_Project() {  return ProjectAdapter.OrigProjectProvider.OriginalProject; }

        /// <summary>
        /// Consistent with DM_PhysicalDocumentCount returning 0 and DM_PhysicalDocumentIndex
        /// returning -1.
        /// </summary>
        public bool DM_IsPhysicalDocument() => false;

        public string DM_PhysicalInstancePath()
        {
            throw new NotImplementedException();
        }

        public string DM_PhysicalInstanceName()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// An empty room name rather than null, matching a document with no physical instance.
        /// </summary>
        public string DM_PhysicalRoomName() => String.Empty;

        public RT_Workspace.IDocument DM_PhysicalDocumentParent()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// With a count of 0, a caller that walks physical documents by count never calls
        /// DM_PhysicalDocument.
        /// </summary>
        public int DM_PhysicalDocumentCount() => 0;

        public int DM_CurrentInstanceNumber()
        {
            throw new NotImplementedException();
        }

        public int DM_ChannelIndex()
        {
            throw new NotImplementedException();
        }

        public string DM_ChannelPrefix()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.TChannelRoomNamingStyle DM_ChannelRoomNamingStyle()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IDocument DM_ChildDocuments(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IDocument DM_ChildDocumentsIgnoreScope(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IDocument DM_ParentDocuments(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.ISheetSymbol DM_ParentSheetSymbols(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.INetItem DM_Ports(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.ICrossSheet DM_CrossSheetConnectors(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IComponent DM_Components(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IComponent DM_UniqueComponents(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IBus DM_Buses(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IPart DM_UniqueParts(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IPart DM_Parts(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IPart DM_PartsAnnotate(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.ISheetSymbol DM_SheetSymbols(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.INet DM_Nets(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.ITextFrame DM_TextFrames(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IRule DM_Rules(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IObjectClass DM_ChannelClasses(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IComponentClass DM_ComponentClasses(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IObjectClass DM_NetClasses(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IObjectClassCluster DM_ClassClusters(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IDifferentialPair DM_DifferentialPairs(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IRoom DM_Rooms(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IxSignalClass DM_xSignalClass(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IPinPair DM_PinPair(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IxNet DM_xNet(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IxNetClass DM_xNetClass(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IVHDLEntity DM_VHDLEntities(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IConstraintGroup DM_ConstraintGroups(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IConstraintManagerData DM_ConstraintManagerData(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Each collection count reports 0, so a caller that iterates by count gets no items and
        /// never reaches the matching index method.
        /// </summary>
        public int DM_ChildDocumentCount() => 0;
        public int DM_ChildDocumentCountIgnoreScope() => 0;
        public int DM_ParentDocumentCount() => 0;
        public int DM_ParentSheetSymbolCount() => 0;
        public int DM_PortCount() => 0;
        public int DM_CrossSheetConnectorCount() => 0;
        public int DM_ComponentCount() => 0;
        public int DM_UniqueComponentCount() => 0;
        public int DM_BusCount() => 0;
        public int DM_UniquePartCount() => 0;
        public int DM_PartCount() => 0;
        public int DM_PartAnnotateCount() => 0;
        public int DM_SheetSymbolCount() => 0;
        public int DM_NetCount() => 0;
        public int DM_TextFrameCount() => 0;
        public int DM_RuleCount() => 0;
        public int DM_ChannelClassCount() => 0;
        public int DM_ComponentClassCount() => 0;
        public int DM_NetClassCount() => 0;
        public int DM_ClassClusterCount() => 0;
        public int DM_DifferentialPairCount() => 0;
        public int DM_RoomCount() => 0;
        public int DM_xSignalClassesCount() => 0;
        public int DM_PinPairsCount() => 0;
        public int DM_xNetsCount() => 0;
        public int DM_xNetClassesCount() => 0;
        public int DM_VHDLEntityCount() => 0;
        public int DM_ConstraintGroupCount() => 0;
        public int DM_ConstraintManagerDatasCount() => 0;

        public string DM_ModelKind()
        {
            throw new NotImplementedException();
        }

        public int DM_IndentLevel()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returns null when DM_Project() gives null, because of the null-conditional call;
        /// otherwise whatever the project finds for the path.
        /// </summary>
        protected RT_Workspace.IDocument GetOriginalDocument(String documentPath)
        {
            return this.DM_Project()?.DM_GetOriginalDocumentFromPath(documentPath);
        }

        /// <summary>
        /// Forwards the update to the project's original document for this path, so the modified
        /// date lands on the real document rather than the adapter.
        /// </summary>
        public void DM_UpdateDateModified()
        {
            using ComWrapperExt<RT_Workspace.IDocument> orgDoc = new ComWrapperExt<RT_Workspace.IDocument>(GetOriginalDocument(DM_FullPath()), DM_Project(), false);
            // The wrapper owns the looked-up document and releases it when the method returns,
            // including the early return below.
            RT_Workspace.IDocument doc = orgDoc.Value;
            // When the project holds no original document for the path, the call does nothing.
            if (doc == null)
                return;
            
            doc.DM_UpdateDateModified();
        }

        /// <summary>
        /// Compilation counts as done at once: both compile entry points return success without
        /// doing any work.
        /// </summary>
        public bool DM_Compile() => true;

        public bool DM_ScrapCompile(bool forceCompile) => true;

        public RT_Workspace.IViolation DM_CreateViolation(RT_Workspace.TErrorKind errorKind, string errorString)
        {
            throw new NotImplementedException();
        }

        public bool DM_DocumentIsTextual()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.ISignalManager DM_SignalManager()
        {
            throw new NotImplementedException();
        }

        public int DM_SpatialAnalysisForTest()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.INet DM_HarnessNets(int index)
        {
            throw new NotImplementedException();
        }

        public int DM_HarnessNetCount() => 0;

        public RT_Workspace.ISheetSymbol DM_HarnessConnectors(int index)
        {
            throw new NotImplementedException();
        }

        public int DM_HarnessConnectorCount() => 0;

        public bool DM_ScrapCompileWithOptions(bool forceCompile, string options)
        {
            throw new NotImplementedException();
        }


        public string DM_GetItemRevisionGUID()
        {
            throw new NotImplementedException();
        }

        public void DM_SetItemRevisionGUID(string s)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IBlanket DM_Blankets(int index)
        {
            throw new NotImplementedException();
        }

        public int DM_BlanketCount() => 0;

        public bool DM_GetRequiredCapabilities(RT_Workspace.ICapabilityList capabilities)
        {
            throw new NotImplementedException();
        }

        public bool DM_NeedsScrapCompile()
        {
            throw new NotImplementedException();
        }

        public int DM_FSMStateCount() => 0;

        public RT_Workspace.IDM_FSMState DM_FSMState(int index)
        {
            throw new NotImplementedException();
        }

        public int DM_FSMTransitionCount() => 0;

        public RT_Workspace.IDM_FSMTransition DM_FSMTransition(int index)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.INetItem DM_FSMClockPort()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.INetItem DM_FSMResetPort()
        {
            throw new NotImplementedException();
        }

        public bool DM_SmartLoad()
        {
            throw new NotImplementedException();
        }

        public int DM_SheetSizeX()
        {
            throw new NotImplementedException();
        }

        public int DM_SheetSizey()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IDocument DM_PhysicalDocument(int index)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reporting true tells the caller the analysis is complete, so it goes on as if it had
        /// run.
        /// </summary>
        public bool DM_SpatialAnalysis(bool force, bool allowAbort, bool abortOnMouseMove)
        {
            // spatial is not needed here
            return true;
        }

        /// <summary>
        /// The document id comes from the data's unique id, not from the adapter's Layer3Id.
        /// </summary>
        public string DM_DocumentID() => DocumentData.GetUniqueId();

        public bool DM_IsDocumentFileLessEditing()
        {
            throw new NotImplementedException();
        }

        public void DM_DocumentLoaded()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Null when no client is registered or the client knows no document at this path.
        /// </summary>
        public RT_ClientServerInterface.IServerDocument DM_ServerDocument()
        {
            return IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>()?.GetDocumentByPath(DM_FullPath());
        }

        public RT_Workspace.IObjectClass DM_DifferentialPairClasses(int index)
        {
            throw new NotImplementedException();
        }

        public int DM_DifferentialPairClassCount() => 0;

        public bool DM_IsRequired()
        {
            throw new NotImplementedException();
        }

        public bool DM_OpenAndFocusDocument()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The flag is ignored; the display name is always the file name.
        /// </summary>
        public string DM_GetState_DocDisplayName(bool argUseServerDoc2)
        {
            return DM_FileName();
        }

        public RT_Annotation.IDocumentAnnotationOptions DM_AnnotationOptions()
        {
            throw new NotImplementedException();
        }

        public bool DM_IsDeviceSheet()
        {
            throw new NotImplementedException();
        }

        public string DM_ObjectRevisionId()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IDocument DM_GetDocumentForECO()
        {
            throw new NotImplementedException();
        }

        public RT_PropertiesDataModel.INetProperties DM_GetNetProperties(string objectHandle)
        {
            throw new NotImplementedException();
        }

        public RT_PropertiesDataModel.INetProperties DM_GetNetPropertiesForSpecificRoom(string objectHandle, string physicalRoomName)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.INet DM_GetNet(string objectHandle)
        {
            throw new NotImplementedException();
        }

        public RT_PropertiesDataModel.IDirectiveProperties DM_GetDirectiveProperties(string objectHandle)
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IReuseBlocks DM_ReuseBlocks()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.INote DM_Notes(int index)
        {
            throw new NotImplementedException();
        }

        public int DM_NoteCount() => 0;

        public RT_SchConstraintsManager.ISchConstraintsManager DM_GetSchConstraintsManager()
        {
            throw new NotImplementedException();
        }

        public bool DM_IsVirtualDocument() => false;

        public RT_Workspace.IClearancesMatrix DM_ClearancesMatrix()
        {
            throw new NotImplementedException();
        }

        public RT_Workspace.IClearancesMatrix DM_SameClearancesMatrix()
        {
            throw new NotImplementedException();
        }

        public RT_CommonInterfaces.IStrings DM_GetNetNamesForObject(string objectHandle)
        {
            throw new NotImplementedException();
        }

        public RT_CommonInterfaces.IStrings DM_GetPartDesignatorsForObject(string objectHandle)
        {
            throw new NotImplementedException();
        }

        public string DM_GetOriginalDocumentHash()
        {
            throw new NotImplementedException();
        }

        public void DM_SetOriginalDocumentHash(string argValue)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The explicit interface member reuses the workspace project; it yields null when the
        /// original project does not implement the client-server project interface.
        /// </summary>
        RT_ClientServerInterface.IDXPProject RT_ClientServerInterface.IDXPDocument.DM_Project() => this.DM_Project() as RT_ClientServerInterface.IDXPProject;

        /// <summary>
        /// These four members read the sorted lists filled by SetFunctionAdapters and
        /// SetInterfaceAdapters; an index outside 0..Count-1 throws ArgumentOutOfRangeException
        /// from the list.
        /// </summary>
        public int DM_FunctionsCount() => FunctionAdapters.Count;

        public RT_Workspace.IFunction DM_Function(int index) => FunctionAdapters[index];

        public int DM_InterfacesCount() => InterfaceAdapters.Count;

        public RT_Workspace.IDMInterface DM_Interface(int index) => InterfaceAdapters[index];

        /// <summary>
        /// The document has no system functions: the count is 0 and the index method returns null
        /// for any index.
        /// </summary>
        public int DM_SystemFunctionsCount() => 0;

        public RT_Workspace.ISystemFunction DM_SystemFunction(int index) => null;

        /// <summary>
        /// Whether a compile is needed is decided by the project adapter for the whole project, not
        /// per document.
        /// </summary>
        public bool DM_NeedsCompile() => ProjectAdapter.NeedsCompile();

        /// <summary>
        /// -1: the design document is no physical document (DM_IsPhysicalDocument is false).
        /// </summary>
        public int DM_PhysicalDocumentIndex() => -1;

        /// <summary>
        /// The system design document is the top of its design: it has no design parent.
        /// </summary>
        public RT_Workspace.IDocument DM_EdbParent() => null;

        /// <summary>
        /// The project's documents that hold the design's functions, in the order the functions name them.
        /// </summary>
        private IReadOnlyList<RT_Workspace.IDocument> ImplementationDocuments => implementationDocuments ??= FunctionAdapters
            .Select(functionAdapter => functionAdapter.DM_SchematicFileName())
            .Where(fileName => !string.IsNullOrEmpty(fileName))
            .Distinct(StringComparer.OrdinalIgnoreCase)
            .Select(fileName => ProjectAdapter.GetDocumentByName(fileName))
            .Where(document => document != null)
            .ToList();
        /// <summary>
        /// Cache for ImplementationDocuments, filled on first read by the ??= and not rebuilt. The
        /// pipeline takes each function's schematic file name, drops null or empty names, keeps the
        /// first of names equal ignoring case, looks each up in the project by name and drops
        /// misses. Example: names "A.SchDoc", "a.schdoc", "" and "B.SchDoc" with B absent from the
        /// project give one document, A.
        /// </summary>
        private IReadOnlyList<RT_Workspace.IDocument> implementationDocuments;

        /// <summary>
        /// Reading the count triggers the cached build; an index outside the built list throws from
        /// the list.
        /// </summary>
        public int DM_ImplementationDocumentsCount() => ImplementationDocuments.Count;

        public RT_Workspace.IDocument DM_ImplementationDocument(int argIndex) => ImplementationDocuments[argIndex];

        public RT_ClientServerInterface.RT_EDPMultiGraphicalObject EDP_GetAssociatedObject(string argTag, RT_Workspace.SCIObjectQuery argQuery)
        {
            throw new NotImplementedException();
        }

        public string[] Functions_FindConnectedObjectDisplayStrings(string argHandle)
        {
            throw new NotImplementedException();
        }

        public string[] Functions_FindAllConnectedObjectDisplayStrings(string argHandle)
        {
            throw new NotImplementedException();
        }
    }
}
