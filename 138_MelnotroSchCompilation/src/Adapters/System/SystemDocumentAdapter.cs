/*
 * Presents a system data model file as a workspace document through IDocument, built from an
 * identifier, a document id, a file path and the owning project adapter. Its identity answers come
 * straight from those values: the full path, a file name derived from the path, the document id
 * and the fixed kind "SDM". Load queries report success without doing any work, and the owning
 * project is reached through the project adapter's original project provider. System function
 * adapters sit in a private list. SetSystemFunctions replaces that list wholesale, and
 * DM_SystemFunctionsCount and DM_SystemFunction read it, so the functions must be set before
 * callers enumerate them.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.SignalCreator.Model;
using RT_ClientServerInterface;
using RT_CommonInterfaces;
using RT_PropertiesDataModel;
using RT_Workspace;
using RT_Annotation;

namespace Melnotro.Sch.Compilation.Adapters.System
{
    /// <summary>
    /// Document adapter for a system data model file. Answers about path, name, id, kind, project
    /// and system functions come from the constructor arguments and from SetSystemFunctions.
    /// </summary>
    public class SystemDocumentAdapter : BaseAdapter, IDocument
    {
        /// <summary>
        /// Returned unchanged by DM_DocumentID.
        /// </summary>
        private readonly string documentId;
        /// <summary>
        /// The path as supplied. DM_FullPath returns it, and DM_FileName derives from it, which in
        /// turn feeds DM_LongDescriptorString and DM_OwnerDocumentName.
        /// </summary>
        private readonly string filePath;
        /// <summary>
        /// Used only by DM_Project to reach the original project behind the adapter.
        /// </summary>
        private readonly ProjectAdapter projectAdapter;
        /// <summary>
        /// Holds the adapters that DM_SystemFunction indexes. It starts empty, so the count is 0
        /// until SetSystemFunctions runs, and it keeps the order of the sequence last passed in.
        /// </summary>
        private readonly List<SystemFunctionAdapter> systemFunctionAdapters = [];

        /// <summary>
        /// Stores the arguments as given with no checks. The layer id goes to BaseAdapter.
        /// </summary>
        public SystemDocumentAdapter(Layer3Id id, string documentId, string filePath, ProjectAdapter projectAdapter)
            : base(id)
        {
            this.documentId = documentId;
            this.filePath = filePath;
            this.projectAdapter = projectAdapter;
        }

        /// <summary>
        /// Reports the document object type to BaseAdapter consumers.
        /// </summary>
        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.eDocument;
        }

        /// <summary>
        /// The descriptor is built from the file name alone, with an empty string as the first
        /// argument, so the folder part of filePath does not take part.
        /// </summary>
        public override string DM_LongDescriptorString()
        {
            return AdaptersUtils.ObjectsDescriptorsUtils.GetDocumentDescriptor(string.Empty, DM_FileName());
        }

        /// <summary>
        /// A document has no owning document, so code that walks up owner links stops here on null.
        /// </summary>
        public override IDocument DM_OwnerDocument()
        {
            return null;
        }

        /// <summary>
        /// Although DM_OwnerDocument returns null, the owner name is this document's own file name.
        /// A name-based lookup therefore still gets a value.
        /// </summary>
        public override string DM_OwnerDocumentName()
        {
            return DM_FileName();
        }

        /// <summary>
        /// Identifies the object as a system data model document in the workspace.
        /// </summary>
        public override TWorkspaceObjectId DM_ObjectKind()
        {
            return TWorkspaceObjectId.eIdDocumentSystemDataModel;
        }

        /// <summary>
        /// Returns the path exactly as passed to the constructor, without normalizing it.
        /// </summary>
        public string DM_FullPath() => filePath;

        /// <summary>
        /// Recomputed from filePath through PathHelper on every call. Nothing is cached.
        /// </summary>
        public string DM_FileName() => PathHelper.GetFileName(filePath);

        /// <summary>
        /// No load state is tracked, so the document always reports itself as loaded.
        /// </summary>
        public bool DM_DocumentIsLoaded()
        {
            return true;
        }

        /// <summary>
        /// Loading does nothing and reports success, which matches DM_DocumentIsLoaded.
        /// </summary>
        public bool DM_LoadDocument()
        {
            return true;
        }

        /// <summary>
        /// A fixed kind string that callers can use to tell these documents apart from other
        /// document kinds.
        /// </summary>
        public string DM_DocumentKind()
        {
            return "SDM";
        }

        public bool DM_IsPrimaryImplementationDocument() => throw new NotImplementedException();

        public IDocument DM_LogicalDocument() => throw new NotImplementedException();

        /// <summary>
        /// Returns the original project held by the project adapter's provider, not the
        /// ProjectAdapter itself.
        /// </summary>
        public IProject DM_Project() => projectAdapter.OrigProjectProvider.OriginalProject;

        public bool DM_IsPhysicalDocument() => throw new NotImplementedException();

        public string DM_PhysicalInstancePath() => throw new NotImplementedException();

        public string DM_PhysicalInstanceName() => throw new NotImplementedException();

        /// <summary>
        /// System documents have no physical room, so this is an empty string rather than null.
        /// </summary>
        public string DM_PhysicalRoomName() => string.Empty;

        public IDocument DM_PhysicalDocumentParent() => throw new NotImplementedException();

        public int DM_PhysicalDocumentCount() => throw new NotImplementedException();

        public int DM_PhysicalDocumentIndex() => throw new NotImplementedException();

        public bool DM_NeedsCompile() => throw new NotImplementedException();

        public int DM_CurrentInstanceNumber() => throw new NotImplementedException();

        public int DM_ChannelIndex() => throw new NotImplementedException();

        public string DM_ChannelPrefix() => throw new NotImplementedException();

        public TChannelRoomNamingStyle DM_ChannelRoomNamingStyle() => throw new NotImplementedException();

        public IDocument DM_ChildDocuments(int argIndex) => throw new NotImplementedException();

        public IDocument DM_ChildDocumentsIgnoreScope(int argIndex)
        {
            throw new NotImplementedException();
        }

        public IDocument DM_ParentDocuments(int argIndex) => throw new NotImplementedException();

        public ISheetSymbol DM_ParentSheetSymbols(int argIndex) => throw new NotImplementedException();

        public INetItem DM_Ports(int argIndex) => throw new NotImplementedException();

        public ICrossSheet DM_CrossSheetConnectors(int argIndex) => throw new NotImplementedException();

        public IComponent DM_Components(int argIndex) => throw new NotImplementedException();

        public IComponent DM_UniqueComponents(int argIndex) => throw new NotImplementedException();

        public IBus DM_Buses(int argIndex) => throw new NotImplementedException();

        public IPart DM_UniqueParts(int argIndex) => throw new NotImplementedException();

        public IPart DM_Parts(int argIndex) => throw new NotImplementedException();

        public IPart DM_PartsAnnotate(int argIndex) => throw new NotImplementedException();

        public ISheetSymbol DM_SheetSymbols(int argIndex) => throw new NotImplementedException();

        public INet DM_Nets(int argIndex) => throw new NotImplementedException();

        public ITextFrame DM_TextFrames(int argIndex) => throw new NotImplementedException();

        public IRule DM_Rules(int argIndex) => throw new NotImplementedException();

        public IObjectClass DM_ChannelClasses(int argIndex) => throw new NotImplementedException();

        public IComponentClass DM_ComponentClasses(int argIndex) => throw new NotImplementedException();

        public IObjectClass DM_NetClasses(int argIndex) => throw new NotImplementedException();

        public IObjectClassCluster DM_ClassClusters(int argIndex) => throw new NotImplementedException();

        public IDifferentialPair DM_DifferentialPairs(int argIndex) => throw new NotImplementedException();

        public IRoom DM_Rooms(int argIndex) => throw new NotImplementedException();

        public IxSignalClass DM_xSignalClass(int argIndex) => throw new NotImplementedException();

        public IPinPair DM_PinPair(int argIndex) => throw new NotImplementedException();

        public IxNet DM_xNet(int argIndex) => throw new NotImplementedException();

        public IxNetClass DM_xNetClass(int argIndex) => throw new NotImplementedException();

        public IVHDLEntity DM_VHDLEntities(int argIndex) => throw new NotImplementedException();

        public IConstraintGroup DM_ConstraintGroups(int argIndex) => throw new NotImplementedException();

        public IConstraintManagerData DM_ConstraintManagerData(int argIndex) => throw new NotImplementedException();

        public int DM_ChildDocumentCount() => throw new NotImplementedException();

        public int DM_ChildDocumentCountIgnoreScope()
        {
            throw new NotImplementedException();
        }

        public int DM_ParentDocumentCount() => throw new NotImplementedException();

        public int DM_ParentSheetSymbolCount() => throw new NotImplementedException();

        public int DM_PortCount() => throw new NotImplementedException();

        public int DM_CrossSheetConnectorCount() => throw new NotImplementedException();

        public int DM_ComponentCount() => throw new NotImplementedException();

        public int DM_UniqueComponentCount() => throw new NotImplementedException();

        public int DM_BusCount() => throw new NotImplementedException();

        public int DM_UniquePartCount() => throw new NotImplementedException();

        public int DM_PartCount() => throw new NotImplementedException();

        public int DM_PartAnnotateCount() => throw new NotImplementedException();

        public int DM_SheetSymbolCount() => throw new NotImplementedException();

        public int DM_NetCount() => throw new NotImplementedException();

        public int DM_TextFrameCount() => throw new NotImplementedException();

        public int DM_RuleCount() => throw new NotImplementedException();

        public int DM_ChannelClassCount() => throw new NotImplementedException();

        public int DM_ComponentClassCount() => throw new NotImplementedException();

        public int DM_NetClassCount() => throw new NotImplementedException();

        public int DM_ClassClusterCount() => throw new NotImplementedException();

        public int DM_DifferentialPairCount() => throw new NotImplementedException();

        public int DM_RoomCount() => throw new NotImplementedException();

        public int DM_xSignalClassesCount() => throw new NotImplementedException();

        public int DM_PinPairsCount() => throw new NotImplementedException();

        public int DM_xNetsCount() => throw new NotImplementedException();

        public int DM_xNetClassesCount() => throw new NotImplementedException();

        public int DM_VHDLEntityCount() => throw new NotImplementedException();

        public int DM_ConstraintGroupCount() => throw new NotImplementedException();

        public int DM_ConstraintManagerDatasCount() => throw new NotImplementedException();

        public string DM_ModelKind() => throw new NotImplementedException();

        public int DM_IndentLevel() => throw new NotImplementedException();

        public void DM_UpdateDateModified() => throw new NotImplementedException();

        public bool DM_Compile() => throw new NotImplementedException();

        public bool DM_ScrapCompile(bool argForceCompile) => throw new NotImplementedException();

        public IViolation DM_CreateViolation(TErrorKind argErrorKind, string argErrorString) => throw new NotImplementedException();

        public bool DM_DocumentIsTextual() => throw new NotImplementedException();

        public ISignalManager DM_SignalManager() => throw new NotImplementedException();

        public int DM_SpatialAnalysisForTest() => throw new NotImplementedException();

        public INet DM_HarnessNets(int argIndex) => throw new NotImplementedException();

        public int DM_HarnessNetCount() => throw new NotImplementedException();

        public ISheetSymbol DM_HarnessConnectors(int argIndex) => throw new NotImplementedException();

        public int DM_HarnessConnectorCount() => throw new NotImplementedException();

        public bool DM_ScrapCompileWithOptions(bool argForceCompile, string argOptions) => throw new NotImplementedException();

        public string DM_GetItemRevisionGUID() => throw new NotImplementedException();

        public void DM_SetItemRevisionGUID(string argS) => throw new NotImplementedException();

        public IBlanket DM_Blankets(int argIndex) => throw new NotImplementedException();

        public int DM_BlanketCount() => throw new NotImplementedException();

        public bool DM_GetRequiredCapabilities(ICapabilityList argCapabilities) => throw new NotImplementedException();

        public bool DM_NeedsScrapCompile() => throw new NotImplementedException();

        public int DM_FSMStateCount() => throw new NotImplementedException();

        public IDM_FSMState DM_FSMState(int argIndex) => throw new NotImplementedException();

        public int DM_FSMTransitionCount() => throw new NotImplementedException();

        public IDM_FSMTransition DM_FSMTransition(int argIndex) => throw new NotImplementedException();

        public INetItem DM_FSMClockPort() => throw new NotImplementedException();

        public INetItem DM_FSMResetPort() => throw new NotImplementedException();

        public bool DM_SmartLoad() => throw new NotImplementedException();

        public int DM_SheetSizeX() => throw new NotImplementedException();

        public int DM_SheetSizey() => throw new NotImplementedException();

        public IDocument DM_PhysicalDocument(int argIndex) => throw new NotImplementedException();

        public bool DM_SpatialAnalysis(bool argForce, bool argllowAbort, bool argbortOnMouseMove) => throw new NotImplementedException();

        /// <summary>
        /// The id given at construction, returned unchanged.
        /// </summary>
        public string DM_DocumentID() => documentId;

        public bool DM_IsDocumentFileLessEditing() => throw new NotImplementedException();

        public void DM_DocumentLoaded() => throw new NotImplementedException();

        /// <summary>
        /// No server-side document stands behind this adapter, so callers get null.
        /// </summary>
        public IServerDocument DM_ServerDocument() => null;

        public IObjectClass DM_DifferentialPairClasses(int argIndex) => throw new NotImplementedException();

        public int DM_DifferentialPairClassCount() => throw new NotImplementedException();

        public bool DM_IsRequired() => throw new NotImplementedException();

        public bool DM_OpenAndFocusDocument() => throw new NotImplementedException();

        public string DM_GetState_DocDisplayName() => throw new NotImplementedException();

        public IDocumentAnnotationOptions DM_AnnotationOptions() => throw new NotImplementedException();

        public bool DM_IsDeviceSheet() => throw new NotImplementedException();

        public string DM_ObjectRevisionId() => throw new NotImplementedException();

        public IDocument DM_GetDocumentForECO() => throw new NotImplementedException();

        public INetProperties DM_GetNetProperties(string argObjectHandle) => throw new NotImplementedException();

        public INetProperties DM_GetNetPropertiesForSpecificRoom(string argObjectHandle, string argPhysicalRoomName) => throw new NotImplementedException();

        public INet DM_GetNet(string argObjectHandle) => throw new NotImplementedException();

        public IDirectiveProperties DM_GetDirectiveProperties(string argObjectHandle) => throw new NotImplementedException();

        public IReuseBlocks DM_ReuseBlocks() => throw new NotImplementedException();

        public INote DM_Notes(int argIndex) => throw new NotImplementedException();

        public int DM_NoteCount() => throw new NotImplementedException();

        public RT_SchConstraintsManager.ISchConstraintsManager DM_GetSchConstraintsManager() => throw new NotImplementedException();

        public bool DM_IsVirtualDocument() => throw new NotImplementedException();

        public IClearancesMatrix DM_ClearancesMatrix() => throw new NotImplementedException();

        public IClearancesMatrix DM_SameClearancesMatrix() => throw new NotImplementedException();

        public IStrings DM_GetNetNamesForObject(string argObjectHandle) => throw new NotImplementedException();

        public IStrings DM_GetPartDesignatorsForObject(string argObjectHandle) => throw new NotImplementedException();

        public string DM_GetOriginalDocumentHash() => throw new NotImplementedException();

        public void DM_SetOriginalDocumentHash(string argValue) => throw new NotImplementedException();

        /// <summary>
        /// Clears the list before adding, so each call replaces the previous set rather than
        /// appending to it. The sequence is enumerated once, by AddRange. A null argument makes
        /// AddRange throw after the clear, which leaves the list empty.
        /// </summary>
        public void SetSystemFunctions(IEnumerable<SystemFunctionAdapter> systemFunctions)
        {
            systemFunctionAdapters.Clear();
            systemFunctionAdapters.AddRange(systemFunctions);
        }

        /// <summary>
        /// Reflects the most recent SetSystemFunctions call, or 0 before any call.
        /// </summary>
        public int DM_SystemFunctionsCount() => systemFunctionAdapters.Count;

        /// <summary>
        /// Direct list access with the same order as supplied. Valid indices run from 0 to
        /// DM_SystemFunctionsCount() - 1, and anything else makes List throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        public ISystemFunction DM_SystemFunction(int index) => systemFunctionAdapters[index];

        public string DM_GetState_DocDisplayName(bool argUseServerDoc2) => throw new NotImplementedException();
    }
}
