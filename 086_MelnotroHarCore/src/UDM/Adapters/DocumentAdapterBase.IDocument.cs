/*
 * Fills in the rest of the host's document interface with fixed answers. Most members return 0,
 * null, false or an empty string. A few forward to other members: the unique counts and items go
 * to the plain component and part members, scrap compile with options goes to DM_ScrapCompile, and
 * DM_NeedsCompile asks the project adapter. GetNetsByNetName walks indices 0 to DM_NetCount() - 1
 * through DM_Nets, keeps only items that are IDDMNet, and matches names ignoring case. The virtual
 * members are the ones derived adapters override; the non-virtual ones keep these answers for
 * every harness document.
 */
using RT_ClientServerInterface;
using RT_Workspace;
using IDocument = RT_Workspace.IDocument;
using IPart = RT_Workspace.IPart;

namespace Melnotro.Har.Core.UDM.Adapters;

/// <summary>
/// The members of the host's document (RT_Workspace.IDocument) and of a compiled document that this
/// version of the adapter did not hold: a harness document has no blankets, buses, classes, rooms,
/// rules, state machines, VHDL entities, sheet symbols or cross-sheet connectors, so their counts are
/// 0 and their lists empty. Its unique components and parts are its components and parts; the wiring
/// diagram and layout adapters override opening, annotation and spatial analysis.
/// </summary>
public abstract partial class DocumentAdapterBase
{
    /// <summary>
    /// Harness documents carry no physical sheet number, so an empty string is returned instead of
    /// null.
    /// </summary>
    public string PhysicalSheetNumber() => string.Empty;
    public virtual void DM_GraphicallyInvalidateReferenceItems() { }
    public virtual RT_Annotation.IDocumentAnnotationOptions DM_AnnotationOptions() => null;
    public int DM_BlanketCount() => 0;
    public int DM_BusCount() => 0;
    public IBus DM_Buses(int argIndex) => null;
    public IObjectClass DM_ChannelClasses(int argIndex) => null;
    public int DM_ChannelIndex() => 0;
    public string DM_ChannelPrefix() => string.Empty;
    public TChannelRoomNamingStyle DM_ChannelRoomNamingStyle() => default;
    public IDocument DM_ChildDocumentsIgnoreScope(int argIndex) => null;
    public IObjectClassCluster DM_ClassClusters(int argIndex) => null;
    public IClearancesMatrix DM_ClearancesMatrix() => null;
    public IComponentClass DM_ComponentClasses(int argIndex) => null;
    public int DM_ConstraintGroupCount() => 0;
    public IConstraintGroup DM_ConstraintGroups(int argIndex) => null;
    public IConstraintManagerData DM_ConstraintManagerData(int argIndex) => null;
    public IViolation DM_CreateViolation(TErrorKind argErrorKind, string argErrorString) => null;
    public ICrossSheet DM_CrossSheetConnectors(int argIndex) => null;
    public IObjectClass DM_DifferentialPairClasses(int argIndex) => null;
    public IDifferentialPair DM_DifferentialPairs(int argIndex) => null;
    public bool DM_DocumentIsTextual() => false;
    public INetItem DM_FSMClockPort() => null;
    public INetItem DM_FSMResetPort() => null;
    public int DM_FSMStateCount() => 0;
    public int DM_FSMTransitionCount() => 0;
    public RT_PropertiesDataModel.IDirectiveProperties DM_GetDirectiveProperties(string argObjectHandle) => null;
    /// <summary>
    /// The document is its own document for ECO purposes; no other document is looked up.
    /// </summary>
    public IDocument DM_GetDocumentForECO() => this;
    public string DM_GetItemRevisionGUID() => string.Empty;
    public INet DM_GetNet(string argObjectHandle) => null;
    public RT_CommonInterfaces.IStrings DM_GetNetNamesForObject(string argObjectHandle) => null;
    public RT_PropertiesDataModel.INetProperties DM_GetNetProperties(string argObjectHandle) => null;
    public RT_PropertiesDataModel.INetProperties DM_GetNetPropertiesForSpecificRoom(string argObjectHandle, string argPhysicalRoomName) => null;
    public string DM_GetOriginalDocumentHash() => string.Empty;
    public RT_CommonInterfaces.IStrings DM_GetPartDesignatorsForObject(string argObjectHandle) => null;
    public bool DM_GetRequiredCapabilities(ICapabilityList argCapabilities) => false;
    public RT_SchConstraintsManager.ISchConstraintsManager DM_GetSchConstraintsManager() => null;
    public int DM_HarnessConnectorCount() => 0;
    public ISheetSymbol DM_HarnessConnectors(int argIndex) => null;
    public int DM_IndentLevel() => 0;
    public bool DM_IsDeviceSheet() => false;
    public bool DM_IsDocumentFileLessEditing() => false;
    public bool DM_IsPrimaryImplementationDocument() => false;
    /// <summary>
    /// Every harness document reports itself as required.
    /// </summary>
    public bool DM_IsRequired() => true;
    public string DM_ModelKind() => string.Empty;
    /// <summary>
    /// Asks the concrete ProjectAdapter; if the project adapter is missing or of another type, the
    /// document reports that it needs compiling, the same default the project container uses.
    /// </summary>
    public bool DM_NeedsCompile() => (ProjectAdapter as ProjectAdapter)?.NeedsCompile() ?? true;
    public bool DM_NeedsScrapCompile() => false;
    public IObjectClass DM_NetClasses(int argIndex) => null;
    public virtual bool DM_OpenAndFocusDocument() => false;
    public int DM_ParentDocumentCount() => 0;
    public IDocument DM_ParentDocuments(int argIndex) => null;
    public int DM_ParentSheetSymbolCount() => 0;
    public ISheetSymbol DM_ParentSheetSymbols(int argIndex) => null;
    public virtual int DM_PartAnnotateCount() => 0;
    public virtual IPart DM_PartsAnnotate(int argIndex) => null;
    public IDocument DM_PhysicalDocument(int argIndex) => null;
    public int DM_PhysicalDocumentCount() => 0;
    public int DM_PhysicalDocumentIndex() => 0;

    /// <summary>
    /// Always 0, because DM_PhysicalDocumentIndex returns a constant.
    /// </summary>
    public int PhysicalDocumentIndex() => DM_PhysicalDocumentIndex();

    /// <summary>
    /// The document's nets of the name, ignoring case; none for a null name.
    /// </summary>
    public System.Collections.Generic.IEnumerable<Melnotro.Sch.Interfaces.Compilation.DDM.IDDMNet> GetNetsByNetName(string netName) =>
        netName == null
            ? System.Linq.Enumerable.Empty<Melnotro.Sch.Interfaces.Compilation.DDM.IDDMNet>()
            : System.Linq.Enumerable.Where(
                System.Linq.Enumerable.OfType<Melnotro.Sch.Interfaces.Compilation.DDM.IDDMNet>(
                    System.Linq.Enumerable.Select(System.Linq.Enumerable.Range(0, DM_NetCount()), DM_Nets)),
                net => string.Equals(net.DM_NetName(), netName, System.StringComparison.OrdinalIgnoreCase));
    public IDocument DM_PhysicalDocumentParent() => null;
    public string DM_PhysicalInstancePath() => string.Empty;
    public IPinPair DM_PinPair(int argIndex) => null;
    public int DM_PinPairsCount() => 0;
    public IReuseBlocks DM_ReuseBlocks() => null;
    public IRoom DM_Rooms(int argIndex) => null;
    public IRule DM_Rules(int argIndex) => null;
    public IClearancesMatrix DM_SameClearancesMatrix() => null;
    /// <summary>
    /// The options string is ignored; only the force flag reaches DM_ScrapCompile.
    /// </summary>
    public bool DM_ScrapCompileWithOptions(bool argForceCompile, string argOptions) => DM_ScrapCompile(argForceCompile);
    /// <summary>
    /// The value is discarded, so DM_GetItemRevisionGUID keeps returning an empty string; the
    /// document hash setter below behaves the same way.
    /// </summary>
    public void DM_SetItemRevisionGUID(string argS) { }
    public void DM_SetOriginalDocumentHash(string argValue) { }
    public bool DM_SmartLoad() => false;
    /// <summary>
    /// Reports false unless a derived adapter overrides it; all three flags are ignored here.
    /// </summary>
    public virtual bool DM_SpatialAnalysis(bool argForce, bool argAllowAbort, bool argAbortOnMouseMove) => false;
    public int DM_SpatialAnalysisForTest() => 0;
    public ISystemFunction DM_SystemFunction(int argIndex) => null;
    public int DM_SystemFunctionsCount() => 0;
    /// <summary>
    /// No de-duplication takes place: the unique count is the component count, and unique item i is
    /// DM_Components(i); the part members below follow the same rule.
    /// </summary>
    public int DM_UniqueComponentCount() => DM_ComponentCount();
    public IComponent DM_UniqueComponents(int argIndex) => DM_Components(argIndex);
    public int DM_UniquePartCount() => DM_PartCount();
    public IPart DM_UniqueParts(int argIndex) => DM_Parts(argIndex);
    public IVHDLEntity DM_VHDLEntities(int argIndex) => null;
    public IxNet DM_xNet(int argIndex) => null;
    public IxNetClass DM_xNetClass(int argIndex) => null;
    public int DM_xNetClassesCount() => 0;
    public int DM_xNetsCount() => 0;
    public IxSignalClass DM_xSignalClass(int argIndex) => null;
    public int DM_xSignalClassesCount() => 0;
}
