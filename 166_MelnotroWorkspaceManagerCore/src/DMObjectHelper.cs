/*
 * Exposes the workspace's design-object helper as C# extension methods and static calls on design
 * objects, documents, projects, parts, nets, pins, rooms, rules and system-design modules. A
 * static constructor fetches the helper once from EDP.GlobalVars.EDPWorkspace, and a second field
 * views the same object through IDMObjectHelperExt; every member shares these two fields. Nearly
 * every member forwards its arguments unchanged to a single helper method. The exceptions are
 * GetSelectedPinFunctions, which loops over helper calls, GetPinSymbolicName, which calls the pin
 * object directly, and the DmObjectHelper property, which hands out the helper itself.
 */
using Changes.Interfaces;

using Comparators.Interfaces;

using DelphiObjects_Interfaces;

using DMObjectInteraction.Interfaces;
using DMObjectInteraction.InterfacesExt;

using RT_Workspace;

namespace Melnotro.WorkspaceManager.Core
{
    public static partial class DMObjectHelper
    {
        /// <summary>
        /// Set once in the static constructor and left null when the workspace is not an
        /// IDelphiObjectFactory; the wrappers that use it dereference it directly, so in that case
        /// they throw NullReferenceException.
        /// </summary>
        private static IDMObjectHelper dmObjectHelper;
        /// <summary>
        /// The same helper object seen as IDMObjectHelperExt, or null if the helper is null or
        /// lacks that interface; the ECO, annotation, band, ISR and other Ext-backed members all go
        /// through this field.
        /// </summary>
        private static IDMObjectHelperExt dmObjectHelperExt;

        /// <summary>
        /// Runs once, before the first access to any DMObjectHelper member, so the workspace global
        /// must already be set by then; later changes to it are never picked up.
        /// </summary>
        static DMObjectHelper()
        {
            if (EDP.GlobalVars.EDPWorkspace is IDelphiObjectFactory delphiObjectFactory)
            {
                dmObjectHelper = delphiObjectFactory.DMObjectHelper();
            }

            // The as cast never throws: it yields null for a missing or non-extended helper, which
            // defers the failure to the first Ext-backed call.
            dmObjectHelperExt = dmObjectHelper as IDMObjectHelperExt;
        }

        /// <summary>
        /// Forwards to the helper member spelled IsValidForComparision, so a search for callers of
        /// either spelling finds only one side.
        /// </summary>
        public static bool IsValidForComparison(this IDMObject argObject)
        {
            return dmObjectHelper.IsValidForComparision(argObject);
        }

        /// <summary>
        /// Pairs with GetMemberObject to walk an object's members by index; the range of indexes
        /// accepted is whatever the helper enforces, since nothing is checked here.
        /// </summary>
        public static int MemberCount(this IDMObject argObject)
        {
            return dmObjectHelper.MemberCount(argObject);
        }

        public static IDMObject GetMemberObject(this IDMObject argObject, int argIndex)
        {
            return dmObjectHelper.GetMemberObject(argObject, argIndex);
        }

        /// <summary>
        /// The schematic entity is attached by the helper and not stored in this class;
        /// argElaborated is passed through untouched.
        /// </summary>
        public static void CreateSCHEntity(this IDMObject argObject, Rt_Schematic.ISch_BasicContainer argSchObject, bool argElaborated)
        {
            dmObjectHelper.CreateSCHEntity(argObject, argSchObject, argElaborated);
        }

        public static void CreatePCBEntity(this IDMObject argObject, RT_PCB.IPCB_Primitive argPcbObject)
        {
            dmObjectHelper.CreatePCBEntity(argObject, argPcbObject);
        }

        /// <summary>
        /// HasSchEntity is the test that goes with the SchEntity_ accessors below, but those
        /// wrappers do not call it before forwarding.
        /// </summary>
        public static bool HasSchEntity(this IDMObject argObject)
        {
            return dmObjectHelper.HasSchEntity(argObject);
        }

        public static Rt_Schematic.TObjectId SchEntity_ObjectId(this IDMObject argObject)
        {
            return dmObjectHelper.SchEntity_ObjectId(argObject);
        }

        public static string SchEntity_IdentifierString(this IDMObject argObject)
        {
            return dmObjectHelper.SchEntity_IdentifierString(argObject);
        }

        public static bool SchEntity_IsGraphicalObject(this IDMObject argObject)
        {
            return dmObjectHelper.SchEntity_IsGraphicalObject(argObject);
        }

        public static bool SchEntity_IsPolygonObject(this IDMObject argObject)
        {
            return dmObjectHelper.SchEntity_IsPolygonObject(argObject);
        }

        public static bool SchEntity_IsPolyLine(this IDMObject argObject)
        {
            return dmObjectHelper.SchEntity_IsPolyLine(argObject);
        }

        /// <summary>
        /// The vertex count and the vertex accessor form an index pair for reading a schematic
        /// polyline's points through the helper.
        /// </summary>
        public static int PolyLineSchEntity_VerticesCount(this IDMObject argObject)
        {
            return dmObjectHelper.PolyLineSchEntity_VerticesCount(argObject);
        }

        public static rt_basic.TLocation PolyLineSchEntity_Vertex(this IDMObject argObject, int argVertexIndex)
        {
            return dmObjectHelper.PolyLineSchEntity_Vertex(argObject, argVertexIndex);
        }

        /// <summary>
        /// HasPcbEntity goes with the PcbEntity_ accessors in the same way; nothing here makes
        /// callers test it first.
        /// </summary>
        public static bool HasPcbEntity(this IDMObject argObject)
        {
            return dmObjectHelper.HasPcbEntity(argObject);
        }

        public static RT_PCB.TObjectId PcbEntity_ObjectId(this IDMObject argObject)
        {
            return dmObjectHelper.PcbEntity_ObjectId(argObject);
        }

        public static string PcbEntity_Identifier(this IDMObject argObject)
        {
            return dmObjectHelper.PcbEntity_Identifier(argObject);
        }

        public static RT_PCB.TV6_Layer PcbEntity_Layer(this IDMObject argObject)
        {
            return dmObjectHelper.PcbEntity_Layer(argObject);
        }

        /// <summary>
        /// Extension on the document, forwarded to ExternalObject_Create; the IWrapper it returns
        /// is the receiver type of the ExternalObject_ wrappers further down, such as GetHash, Kind
        /// and MoveBy.
        /// </summary>
        public static IWrapper CreateExternalObject(this IDocument argDocument)
        {
            return dmObjectHelper.ExternalObject_Create(argDocument);
        }

        public static bool IsDiagramPin(this IDMObject argObject)
        {
            return dmObjectHelper.IsDiagramPin(argObject);
        }

        public static string HashedObject_Description(this IDMObject argObject)
        {
            return dmObjectHelper.HashedObject_Description(argObject);
        }

        /// <summary>
        /// Unlike its neighbours, this goes through the extended helper field, so it needs the
        /// helper to implement IDMObjectHelperExt.
        /// </summary>
        public static bool IsPcbEntityLibComponent(this IDMObject argObject)
        {
            return dmObjectHelperExt.IsPcbEntityLibComponent(argObject);
        }

        /// <summary>
        /// Finds the module that owns argObject within a system-design document; the search is done
        /// entirely by the helper.
        /// </summary>
        public static RT_SystemDesign.ECO.IDM_SystemDesignModule FindOwnerModule(this IDocument argSdDocument, IDMObject argObject)
        {
            return dmObjectHelper.FindOwnerModule(argSdDocument, argObject);
        }

        public static IComparisonOption GetComparisonOptions(this IProject argProject, TWorkspaceObjectId argObjectId)
        {
            return dmObjectHelper.GetComparisonOptions(argProject, argObjectId);
        }

        /// <summary>
        /// The name changes on the way through: callers use GetModificationLevel while the helper
        /// member is Project_GetModificationLevel; most project, document and part wrappers follow
        /// this prefix scheme.
        /// </summary>
        public static TModificationLevel GetModificationLevel(this IProject argProject, RT_Workspace.TModificationKind argModificationKind)
        {
            return dmObjectHelper.Project_GetModificationLevel(argProject, argModificationKind);
        }

        public static void Compile_UpdatePanelViews(this IProject argProject)
        {
            dmObjectHelper.Project_Compile_UpdatePanelViews(argProject);
        }

        public static Rt_Schematic.ISch_Lib GetVariantSchLibrary(this IProject argProject)
        {
            return dmObjectHelper.Project_GetVariantSchLibrary(argProject);
        }

        /// <summary>
        /// Reset, Compile and Elaborate map one-to-one onto Document_Reset, Document_Compile and
        /// Document_Elaborate; this class enforces no order among them.
        /// </summary>
        public static void Reset(this IDocument argDocument)
        {
            dmObjectHelper.Document_Reset(argDocument);
        }

        public static void Compile(this IDocument argDocument)
        {
            dmObjectHelper.Document_Compile(argDocument);
        }

        public static void Elaborate(this IDocument argDocument)
        {
            dmObjectHelper.Document_Elaborate(argDocument);
        }

        public static rt_basic.IInterfaceList GetMbaComponents(this IDocument argDocument, string argSuperAssId)
        {
            return dmObjectHelper.GetMbaComponents(argDocument, argSuperAssId);
        }

        /// <summary>
        /// ModuleCount and Modules form an index pair over a system-design document's modules, as
        /// do ConnectionCount and Connections below.
        /// </summary>
        public static int ModuleCount(this IDocument argSystemDesignDocument)
        {
            return dmObjectHelper.SystemDesignDocument_ModuleCount(argSystemDesignDocument);
        }

        public static RT_SystemDesign.ECO.IDM_SystemDesignModule Modules(this IDocument argSystemDesignDocument, int argModuleIndex)
        {
            return dmObjectHelper.SystemDesignDocument_Modules(argSystemDesignDocument, argModuleIndex);
        }

        public static int ConnectionCount(this IDocument argSystemDesignDocument)
        {
            return dmObjectHelper.SystemDesignDocument_ConnectionCount(argSystemDesignDocument);
        }

        public static RT_SystemDesign.ECO.IDM_SystemDesignConnection Connections(this IDocument argSystemDesignDocument, int argConnectionIndex)
        {
            return dmObjectHelper.SystemDesignDocument_Connections(argSystemDesignDocument, argConnectionIndex);
        }

        /// <summary>
        /// These sheet setters pass raw integers to the helper's Document_ members; this class does
        /// no range checks on them.
        /// </summary>
        public static void SetSheetSize(this IDocument argDocument, int argX, int argY)
        {
            dmObjectHelper.Document_SetSheetSize(argDocument, argX, argY);
        }

        public static void SetSheetZones(this IDocument argDocument, int argX, int argY)
        {
            dmObjectHelper.Document_SetSheetZones(argDocument, argX, argY);
        }

        public static void SetOldSheetValues(this IDocument argDocument, int argNumber, int argCount)
        {
            dmObjectHelper.Document_SetOldSheetValues(argDocument, argNumber, argCount);
        }

        public static Rt_Schematic.TUnit SchEntityDisplayUnit(this IDocument argDocument)
        {
            return dmObjectHelper.SchEntityDisplayUnit(argDocument);
        }

        public static RT_PCB.TUnit PcbEntityDisplayUnit(this IDocument argDocument)
        {
            return dmObjectHelperExt.PcbEntityDisplayUnit(argDocument);
        }

        public static INet CreateNet(this IDocument argDocument)
        {
            return dmObjectHelper.CreateNet(argDocument);
        }

        public static int PhysicalDocumentIndex(this IDocument argDocument)
        {
            return dmObjectHelper.Document_PhysicalDocumentIndex(argDocument);
        }

        /// <summary>
        /// The part members that follow forward to helper members of the same name with a Part_
        /// prefix added.
        /// </summary>
        public static bool HasUniqueId(this IPart argPart)
        {
            return dmObjectHelper.Part_HasUniqueId(argPart);
        }

        public static void SetUniqueIdName(this IPart argPart, string argValue)
        {
            dmObjectHelper.Part_SetUniqueIdName(argPart, argValue);
        }

        public static void SetUniqueIdPath(this IPart argPart, string argValue)
        {
            dmObjectHelper.Part_SetUniqueIdPath(argPart, argValue);
        }

        public static bool OldHasDesignatorRecord(this IPart argPart)
        {
            return dmObjectHelper.Part_OldHasDesignatorRecord(argPart);
        }

        public static bool GetNewDesignatorLocked(this IPart argPart)
        {
            return dmObjectHelper.Part_GetNewDesignatorLocked(argPart);
        }

        public static string GetAssociatedKeyComponentUniqueId(this IComponent argComponent)
        {
            return dmObjectHelper.Component_GetAssociatedKeyComponentUniqueId(argComponent);
        }

        public static void SetOverrideNetName(this INet argNet, string argValue)
        {
            dmObjectHelper.Net_SetOverrideNetName(argNet, argValue);
        }

        public static string UniqueIdName(this RT_SystemDesign.ECO.IDM_SystemDesignObject argObject)
        {
            return dmObjectHelper.SystemDesignObject_UniqueIdName(argObject);
        }

        /// <summary>
        /// PartCount and Parts are overloaded on module and connection types; C# picks the
        /// SystemDesignModule_ or SystemDesignConnection_ helper member from the receiver's static
        /// type.
        /// </summary>
        public static int PartCount(this RT_SystemDesign.ECO.IDM_SystemDesignModule argModule)
        {
            return dmObjectHelper.SystemDesignModule_PartCount(argModule);
        }

        public static IPart Parts(this RT_SystemDesign.ECO.IDM_SystemDesignModule argModule, int argPartIndex)
        {
            return dmObjectHelper.SystemDesignModule_Parts(argModule, argPartIndex);
        }

        public static bool IsSystem(this RT_SystemDesign.ECO.IDM_SystemDesignModuleEntry argEntry)
        {
            return dmObjectHelper.SystemDesignModuleEntry_IsSystem(argEntry);
        }

        public static IComponent Component(this RT_SystemDesign.ECO.IDM_SystemDesignModuleEntry argEntry)
        {
            return dmObjectHelper.SystemDesignModuleEntry_Component(argEntry);
        }

        public static int PartCount(this RT_SystemDesign.ECO.IDM_SystemDesignConnection argConnection)
        {
            return dmObjectHelper.SystemDesignConnection_PartCount(argConnection);
        }

        public static IPart Parts(this RT_SystemDesign.ECO.IDM_SystemDesignConnection argConnection, int argPartIndex)
        {
            return dmObjectHelper.SystemDesignConnection_Parts(argConnection, argPartIndex);
        }

        /// <summary>
        /// GetHash and SetHash read and write the same wrapper value through separate helper
        /// members; this class keeps no copy.
        /// </summary>
        public static int GetHash(this IWrapper argExternalObject)
        {
            return dmObjectHelper.ExternalObject_Hash(argExternalObject);
        }

        public static void SetHash(this IWrapper argExternalObject, int argValue)
        {
            dmObjectHelper.ExternalObject_SetHash(argExternalObject, argValue);
        }

        public static int Kind(this IWrapper argExternalObject)
        {
            return dmObjectHelper.ExternalObject_Kind(argExternalObject);
        }

        public static string Identifier(this IWrapper argExternalObject)
        {
            return dmObjectHelper.ExternalObject_Identifier(argExternalObject);
        }

        public static string ExtendedDescription(this IWrapper argExternalObject)
        {
            return dmObjectHelper.ExternalObject_ExtendedDescription(argExternalObject);
        }

        public static int Layer(this IWrapper argExternalObject)
        {
            return dmObjectHelper.ExternalObject_Layer(argExternalObject);
        }

        public static rt_basic.TRect BoundingRectangle(this IWrapper argExternalObject)
        {
            return dmObjectHelper.ExternalObject_BoundingRectangle(argExternalObject);
        }

        public static void AddGroupedSchObject(this IWrapper argExternalObject, IWrapper argSchObject)
        {
            dmObjectHelper.ExternalObject_AddGroupedSchObject(argExternalObject, argSchObject);
        }

        public static void MoveBy(this IWrapper argExternalObject, int argDeltaX, int argDeltaY)
        {
            dmObjectHelper.ExternalObject_MoveBy(argExternalObject, argDeltaX, argDeltaY);
        }

        /// <summary>
        /// Get and Set pair over the rule's DefinedByLogicalDocument flag, each a single helper
        /// call.
        /// </summary>
        public static bool GetDefinedByLogicalDocument(this IRule argRule)
        {
            return dmObjectHelper.Rule_GetDefinedByLogicalDocument(argRule);
        }

        public static void SetDefinedByLogicalDocument(this IRule argRule, bool argValue)
        {
            dmObjectHelper.Rule_SetDefinedByLogicalDocument(argRule, argValue);
        }

        public static string SchEntity_PartPinSwapId(this INetItem argNetItem)
        {
            return dmObjectHelper.NetItemSchEntity_PartPinSwapId(argNetItem);
        }

        public static string FullNetName(this INetItem argNetItem)
        {
            return dmObjectHelper.NetItem_FullNetName(argNetItem);
        }

        /// <summary>
        /// IsSdPinInExternalNet is a separate query; GetSdPinExternalNetName below does not call it
        /// before asking for the name.
        /// </summary>
        public static bool IsSdPinInExternalNet(this INetItem argPin)
        {
            return dmObjectHelper.IsSdPinInExternalNet(argPin);
        }

        public static string GetSdPinExternalNetName(this INetItem argPin)
        {
            return dmObjectHelper.GetSdPinExternalNetName(argPin);
        }

        /// <summary>The pin's selected functions joined by the separator; empty for an object that is no pin.</summary>
        public static string GetSelectedPinFunctions(this IDMObject argPin, char argSeparator)
        {
            // The is pattern is false for null as well as for non-INetItem objects, so both return
            // an empty string instead of throwing.
            if (!(argPin is INetItem pin))
                return string.Empty;
            // The array is sized from the helper's count, so a count of zero gives an empty array
            // and string.Join then returns an empty string.
            var functions = new string[dmObjectHelper.Pin_GetSelectedPinFunctionsCount(pin)];
            for (int i = 0; i < functions.Length; i++)
                functions[i] = dmObjectHelper.Pin_GetSelectedPinFunction(pin, i);
            // Example: two functions "GPIO" and "UART_TX" with separator ',' give "GPIO,UART_TX";
            // a single function comes back with no separator.
            return string.Join(argSeparator.ToString(), functions);
        }

        /// <summary>The symbolic name of a pin's function configuration; empty for other objects.</summary>
        public static string GetPinSymbolicName(this IDMObject argPin)
        {
            // The as cast gives null for objects that are not IPinConfiguration, ?. then skips the
            // call, and ?? turns either that null or a null name into an empty string.
            return (argPin as IPinConfiguration)?.DM_SymbolicName() ?? string.Empty;
        }

        /// <summary>
        /// These use the same helper calls as GetSelectedPinFunctions but are typed on IPin, for
        /// callers that want the count and the items separately.
        /// </summary>
        public static int GetSelectedPinFunctionsCount(this IPin argPin)
        {
            return dmObjectHelper.Pin_GetSelectedPinFunctionsCount(argPin);
        }

        public static string GetSelectedPinFunction(this IPin argPin, int argIndex)
        {
            return dmObjectHelper.Pin_GetSelectedPinFunction(argPin, argIndex);
        }

        /// <summary>
        /// HasComponentClass and ComponentClassId form a pair over a room, but ComponentClassId
        /// does not test HasComponentClass first.
        /// </summary>
        public static bool HasComponentClass(this IRoom argRoom)
        {
            return dmObjectHelper.Room_HasComponentClass(argRoom);
        }

        public static string ComponentClassId(this IRoom argRoom)
        {
            return dmObjectHelper.Room_ComponentClassId(argRoom);
        }

        /// <summary>
        /// This is a plain static method, not an extension, so it is called as
        /// DMObjectHelper.CloneObject(x); the copy comes from the helper.
        /// </summary>
        public static IDMObject CloneObject(IDMObject argObject)
        {
            return dmObjectHelper.CloneObject(argObject);
        }

        /// <summary>
        /// ref passes the caller's variable itself, so any value the helper assigns to argObject is
        /// seen by the caller after the call.
        /// </summary>
        public static void DestroyObject(ref IDMObject argObject)
        {
            dmObjectHelper.DestroyObject(ref argObject);
        }

        public static void BringDifferencesPanelToFront(this IProject argProject)
        {
            dmObjectHelper.BringDifferencesPanelToFront(argProject);
        }

        public static Rt_TreeListAdapter.ITree GetProjectTreeViewDifferences(this IProject argProject)
        {
            return dmObjectHelper.GetProjectTreeViewDifferences(argProject);
        }

        /// <summary>
        /// argIgnoreWindowKind defaults to false, so a one-argument call passes false through to
        /// the helper.
        /// </summary>
        public static int GetImageIndexFromDocumentKind(string argDocumentKind, bool argIgnoreWindowKind = false)
        {
            return dmObjectHelper.GetImageIndexFromDocumentKind(argDocumentKind, argIgnoreWindowKind);
        }

        public static void UpdateVariantOptions(IVariantOption argVariantOption)
        {
            dmObjectHelper.UpdateVariantOptions(argVariantOption);
        }

        /// <summary>
        /// ECO_AddObject and ECO_RemoveObject exist only for documents and use the extended helper;
        /// argMode travels unchanged to the helper.
        /// </summary>
        public static bool ECO_AddObject(this IDocument argDocument, TECO_Mode argMode, IDMObject argReferenceObject)
        {
            return dmObjectHelperExt.ECO_AddObject(argDocument, argMode, argReferenceObject);
        }

        public static bool ECO_RemoveObject(this IDocument argDocument, TECO_Mode argMode, IDMObject argObjectToRemove)
        {
            return dmObjectHelperExt. ECO_RemoveObject(argDocument, argMode, argObjectToRemove);
        }

        /// <summary>
        /// Each member-level ECO operation has a document overload and a project overload, routed
        /// by receiver type to the Document_ or Project_ member of the extended helper; each
        /// returns the helper's bool unchanged.
        /// </summary>
        public static bool ECO_AddMemberToObject(this IDocument argDocument, TECO_Mode argMode, IDMObject argReferenceMember, IDMObject argReferenceParent, IDMObject argTargetParent)
        {
            return dmObjectHelperExt.Document_ECO_AddMemberToObject(argDocument, argMode, argReferenceMember, argReferenceParent, argTargetParent);
        }

        public static bool ECO_AddMemberToObject(this IProject argProject, TECO_Mode argMode, IDMObject argReferenceMember, IDMObject argReferenceParent, IDMObject argTargetParent)
        {
            return dmObjectHelperExt.Project_ECO_AddMemberToObject(argProject, argMode, argReferenceMember, argReferenceParent, argTargetParent);
        }

        public static bool ECO_RemoveMemberFromObject(this IDocument argDocument, TECO_Mode argMode, IDMObject argMemberObject, IDMObject argParentObject)
        {
            return dmObjectHelperExt.Document_ECO_RemoveMemberFromObject(argDocument, argMode, argMemberObject, argParentObject);
        }

        public static bool ECO_RemoveMemberFromObject(this IProject argProject, TECO_Mode argMode, IDMObject argMemberObject, IDMObject argParentObject)
        {
            return dmObjectHelperExt.Project_ECO_RemoveMemberFromObject(argProject, argMode, argMemberObject, argParentObject);
        }

        /// <summary>
        /// argModificationKind and argUpdateParameterOptions are forwarded exactly as given; this
        /// wrapper does not check them for null.
        /// </summary>
        public static bool ECO_ChangeObject(this IDocument argDocument, TECO_Mode argMode, TModificationKind argModificationKind, IDMObject argObjectToChange, IDMObject argReferenceObject, IUpdateParameterOptions argUpdateParameterOptions)
        {
            return dmObjectHelperExt.Document_ECO_ChangeObject(argDocument, argMode, argModificationKind, argObjectToChange, argReferenceObject, argUpdateParameterOptions);
        }

        public static bool ECO_ChangeObject(this IProject argProject, TECO_Mode argMode, TModificationKind argModificationKind, IDMObject argObjectToChange, IDMObject argReferenceObject, IUpdateParameterOptions argUpdateParameterOptions)
        {
            return dmObjectHelperExt.Project_ECO_ChangeObject(argProject, argMode, argModificationKind, argObjectToChange, argReferenceObject, argUpdateParameterOptions);
        }

        /// <summary>
        /// This class keeps no count of open ECO_Begin calls, so any pairing with ECO_End is left
        /// to callers and the helper.
        /// </summary>
        public static void ECO_Begin(this IDocument argDocument)
        {
            dmObjectHelperExt.Document_ECO_Begin(argDocument);
        }

        public static void ECO_End(this IDocument argDocument)
        {
            dmObjectHelperExt.Document_ECO_End(argDocument);
        }

        /// <summary>
        /// Static, not an extension; hands the analytics monitor and the document to the extended
        /// helper.
        /// </summary>
        public static void DifferenceManager_ReportSheetSymbols(RT_AnalyticsMonitorInterface.IAnalyticsMonitor argMonitor, IDocument argDocument)
        {
            dmObjectHelperExt.DifferenceManager_ReportSheetSymbols(argMonitor, argDocument);
        }

        /// <summary>
        /// The annotation-file members all go through the extended helper field.
        /// </summary>
        public static bool DoPushECOToAnnotationFile(this IProject argProject)
        {
            return dmObjectHelperExt.DoPushECOToAnnotationFile(argProject);
        }

        public static void EnsureAnnotationFileExists(this IProject argProject)
        {
            dmObjectHelperExt.EnsureAnnotationFileExists(argProject);
        }

        public static IDocument GetAnnotationDocument(this IProject argProject)
        {
            return dmObjectHelperExt.GetAnnotationDocument(argProject);
        }
        
        /// <summary>
        /// Returns the helper's answer for violations at argErrorLevel or above;
        /// ExportToMessagesPanel forwards to the same ViolationManager_ group of helper members.
        /// </summary>
        public static bool ContainsViolationsGreaterThanOrEqualToLevel(this IProject argProject, RT_ClientServerInterface.TErrorLevel argErrorLevel)
        {
            return dmObjectHelper.ViolationManager_ContainsViolationsGreaterThanOrEqualToLevel(argProject, argErrorLevel);
        }

        public static void ExportToMessagesPanel(this IProject argProject, bool argShowMessagePanel)
        {
            dmObjectHelper.ViolationManager_ExportToMessagesPanel(argProject, argShowMessagePanel);
        }

        // The calls below are made as DMObjectHelper.X(...), not as extensions.

        /// <summary>The design-object helper itself (handed to the annotators).</summary>
        public static IDMObjectHelper DmObjectHelper => dmObjectHelper;

        /// <summary>
        /// From here to the end, each member is an expression-bodied forwarder to the extended
        /// helper, so every one of them needs IDMObjectHelperExt support; GetBandId and SetBandId
        /// read and write a part's band ID as an int.
        /// </summary>
        public static int GetBandId(IPart argPart) => dmObjectHelperExt.GetBandId(argPart);

        public static void SetBandId(IPart argPart, int argBandId) => dmObjectHelperExt.SetBandId(argPart, argBandId);

        /// <summary>
        /// CustomXZones and CustomYZones each return one int per axis, straight from the helper.
        /// </summary>
        public static int CustomXZones(IDocument argSheet) => dmObjectHelperExt.CustomXZones(argSheet);

        public static int CustomYZones(IDocument argSheet) => dmObjectHelperExt.CustomYZones(argSheet);

        /// <summary>
        /// The three part setters each take a single value; this class does no validation and
        /// imposes no order between them.
        /// </summary>
        public static void SetHasDesignatorRecord(IPart argPart, bool argValue) => dmObjectHelperExt.SetHasDesignatorRecord(argPart, argValue);

        public static void SetDesignatorLocked(IPart argPart, bool argValue) => dmObjectHelperExt.SetDesignatorLocked(argPart, argValue);

        public static void SetCalculatedDesignator(IPart argPart, string argValue) => dmObjectHelperExt.SetCalculatedDesignator(argPart, argValue);

        public static bool IsDeviceSheet(IDocument argDocument) => dmObjectHelperExt.IsDeviceSheet(argDocument);

        /// <summary>
        /// DoCompileComponentsOnly and ResetCompileElaborate use the extended helper, unlike the
        /// Reset, Compile and Elaborate extensions above, which use the base helper.
        /// </summary>
        public static void DoCompileComponentsOnly(IDocument argDocument) => dmObjectHelperExt.DoCompileComponentsOnly(argDocument);

        public static void ResetCompileElaborate(IDocument argDocument) => dmObjectHelperExt.ResetCompileElaborate(argDocument);

        /// <summary>
        /// Returns the helper's bool unchanged.
        /// </summary>
        public static bool SaveRecovery(IDocument argDocument) => dmObjectHelperExt.SaveRecovery(argDocument);

        /// <summary>
        /// SaveDocumentToISR and RemoveDocumentFromISR are counterparts, and this class keeps no
        /// record of which documents were saved.
        /// </summary>
        public static void SaveDocumentToISR(IDocument argDocument) => dmObjectHelperExt.SaveDocumentToISR(argDocument);

        public static void RemoveDocumentFromISR(IDocument argDocument) => dmObjectHelperExt.RemoveDocumentFromISR(argDocument);

        /// <summary>
        /// Looks up argNetItem's link object within the flattened document through the helper.
        /// </summary>
        public static INetItem GetLinkObject(IDocument argFlattenedDocument, INetItem argNetItem) => dmObjectHelperExt.GetLinkObject(argFlattenedDocument, argNetItem);

        public static bool RunDesignArchiver(IProject argProject, IOutputer argOutputer) => dmObjectHelperExt.RunDesignArchiver(argProject, argOutputer);

        /// <summary>
        /// argCompileBOMDocument is forwarded so that the helper decides whether the BOM document
        /// is compiled during the update.
        /// </summary>
        public static bool UpdateBOMFromDatabase(IProject argProject, IDocument argBOMDocument, bool argCompileBOMDocument) =>
            dmObjectHelperExt.UpdateBOMFromDatabase(argProject, argBOMDocument, argCompileBOMDocument);

        public static bool IsCrossRefAddedToProject(IProject argProject) => dmObjectHelperExt.IsCrossRefAddedToProject(argProject);

        public static bool IsValidImplementationDocument(IProject argProject, IDocument argDocument) => dmObjectHelperExt.IsValidImplementationDocument(argProject, argDocument);

        public static ILibraryUpdatePartOptions GetLibraryUpdatePartOptions(IPart argReferencePart) => dmObjectHelperExt.GetLibraryUpdatePartOptions(argReferencePart);

        /// <summary>
        /// The result is typed as object, so callers must cast the analytics value to the type they
        /// expect.
        /// </summary>
        public static object GetAnalyticsSch() => dmObjectHelperExt.GetAnalyticsSch();
    }
}
