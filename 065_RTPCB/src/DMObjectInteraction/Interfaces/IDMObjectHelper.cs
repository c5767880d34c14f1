/*
 * Declares the COM contract through which comparison code reaches schematic, PCB, system-design
 * and project objects without depending on their concrete classes. Most operations take the target
 * object, such as an IDMObject, IDocument, IPart or IProject, as their first argument instead of
 * being methods on that object. Collections are exposed as a count method plus an indexed getter.
 * Lists to be filled are passed in by the caller as IInterfaceList or ICapabilityList arguments.
 * SetOriginalImplementation lets one implementation be handed another instance of the same
 * interface.
 */
using Rt_Schematic;

namespace DMObjectInteraction.Interfaces;

using System;
using System.Runtime.InteropServices;
using RT_Workspace;
using rt_basic;

/// <summary>
/// Because the interface is IUnknown-based with no IDispatch, its vtable is the three IUnknown
/// slots followed by these methods in declaration order. Native code calls them by slot, so new
/// methods belong at the end. No method may be reordered, removed or re-typed unless the Guid below
/// also changes; otherwise callers on either side invoke the wrong slot.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("5002F897-CF16-4B5D-B2D7-14096BBFCFB7")]
public interface IDMObjectHelper
{
	///
	///   @brief
	///     Set's the original helper implementation.
	///
	///   @param[in]  argoriginalHelper
	///     The original implementation
	///
	void SetOriginalImplementation([In][MarshalAs(UnmanagedType.Interface)] IDMObjectHelper argoriginalHelper);

	///
	///   @brief
	///     Determine if an IDMObject is valid to be compared by DiffEditor.
	///
	///   @param[in]  argObject
	///     The object whose validity is in question.
	///
	///   @return
	///     True if valid, otherwise false.
	///
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsValidForComparision(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	///
	/// Get Location of a DMObject
	///
	TLocation GetLocation(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// Forms a count-and-index pair with GetMemberObject, so a collection can be walked without
	/// marshalling a managed list. The same shape recurs below for vertices, pin functions,
	/// modules, parts, connections, contained objects and PCB parameters.
	/// </summary>
	int MemberCount(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// The valid range of argIndex is not expressed in the signature and is left to the
	/// implementation, in relation to the count from MemberCount.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IDMObject GetMemberObject(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject,
		int argIndex);

	/// <summary>
	/// Every bool in this interface is marshalled as I1, a single byte, rather than the two-byte
	/// VARIANT_BOOL that COM interop uses by default. The native side must use a one-byte boolean
	/// for results and arguments to be read correctly.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasSchEntity(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// Returns the unqualified TObjectId, which resolves through the imported namespaces and is a
	/// different type from the RT_PCB.TObjectId returned by PcbEntity_ObjectId.
	/// </summary>
	TObjectId SchEntity_ObjectId(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// BStr results are allocated by the callee. The interop marshaller converts them to managed
	/// strings and frees the BSTR, which holds for every string result and out string in this
	/// interface.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string SchEntity_IdentifierString(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	[return: MarshalAs(UnmanagedType.I1)]
	bool SchEntity_IsGraphicalObject(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	[return: MarshalAs(UnmanagedType.I1)]
	bool SchEntity_IsPolygonObject(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// The two PolyLineSchEntity_ methods further down take any IDMObject at compile time, so
	/// nothing in the signatures stops a caller from passing an object for which this returns
	/// false.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool SchEntity_IsPolyLine(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// The PcbEntity_ methods below take the same IDMObject as this test, so the compiler does not
	/// tie them to objects for which it returns true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasPcbEntity(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// Must be qualified because RT_PCB is not imported; writing TObjectId alone would bind to the
	/// schematic-side type used by SchEntity_ObjectId.
	/// </summary>
	RT_PCB.TObjectId PcbEntity_ObjectId(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	[return: MarshalAs(UnmanagedType.BStr)]
	string PcbEntity_Identifier(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// Gives the layer as RT_PCB.TV6_Layer, whereas ExternalObject_Layer further down returns a
	/// plain int; any conversion between the two is up to the caller.
	/// </summary>
	RT_PCB.TV6_Layer PcbEntity_Layer(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// Takes the project as well as the object, so the answer can depend on the project and not on
	/// the object alone.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool WasSelected(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	int PolyLineSchEntity_VerticesCount(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// argVertexIndex is read against the count from PolyLineSchEntity_VerticesCount. The result is
	/// a TLocation, the same type GetLocation returns for a whole object.
	/// </summary>
	TLocation PolyLineSchEntity_Vertex(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject,
		int argVertexIndex);

	void Document_Reset(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	void Document_Compile(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	void Document_Elaborate(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	/// <summary>
	/// Offered alongside the three separate calls above, so a caller can make one combined COM call
	/// or drive Reset, Compile and Elaborate one at a time. The signatures do not enforce any order
	/// between the separate calls.
	/// </summary>
	void Document_ResetCompileElaborate(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Document_IsDeviceSheet(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	/// <summary>
	/// C# requires an implementer to assign both out strings on every return path, including when
	/// the result is false. Callers therefore always receive assigned values, but their meaning in
	/// the false case is set by the implementation.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool Document_IsManagedDeviceSheet(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[MarshalAs(UnmanagedType.BStr)] out string argRevisionGuid,
		[MarshalAs(UnmanagedType.BStr)] out string argRevisionName);

	void Document_SetPhysicalRoomName(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Document_GetDesignatorPath_AsNames(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	void Document_MatchingVariantComponentList_Create(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	void Document_MatchingVariantComponentList_Clear(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Document_IsFileLessEditing(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Part_GetUniqueIdName(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	/// <summary>
	/// Setters in this interface take the target first and the new value second and return nothing.
	/// A failure can surface only as a failing HRESULT, which the runtime turns into an exception
	/// on the managed side.
	/// </summary>
	void Part_SetUniqueIdName(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void Part_SetUniqueIdPath(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Part_HasUniqueId(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	void Part_SetDesignatorLocked(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[MarshalAs(UnmanagedType.I1)] bool argValue);

	void Part_SetPartIdLocked(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[MarshalAs(UnmanagedType.I1)] bool argValue);

	void Part_SetOldDesignator(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void Part_SetNewDesignator(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void Part_SetOldPhysicalDesignator(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void Part_SetCalculatedDesignator(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void Part_SetHasDesignatorRecord(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// Has the same parameter and return types as Part_GetOldHasDesignatorRecord further down. They
	/// occupy separate vtable slots, and each must be implemented.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool Part_OldHasDesignatorRecord(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	void Part_SetOldHasDesignatorRecord(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[MarshalAs(UnmanagedType.I1)] bool argValue);

	void Part_SetLogicalDesignator(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void Part_SetBandId(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		int argBandId);

	[return: MarshalAs(UnmanagedType.Interface)]
	IModelChanges Part_GetModelChanges(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	[return: MarshalAs(UnmanagedType.Interface)]
	ILibraryUpdatePartOptions Part_GetLibraryUpdatePartOptions(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	/// <summary>
	/// All six BStr inputs are positional and share one type, so the compiler cannot catch swapped
	/// arguments. Both sides must agree on this order: library identifier, design item ID, symbol
	/// library path, symbol reference, life-cycle state, footprint.
	/// </summary>
	void Part_UpdateLibraryOptionsAndDeleteLibPart(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart,
		[In][MarshalAs(UnmanagedType.BStr)] string argNewLibFullIdentifier,
		[In][MarshalAs(UnmanagedType.BStr)] string argNewDesignItemID,
		[In][MarshalAs(UnmanagedType.BStr)] string argNewSymbolLibraryPath,
		[In][MarshalAs(UnmanagedType.BStr)] string argNewSymbolReference,
		[In][MarshalAs(UnmanagedType.BStr)] string argNewLifeCycleState,
		[In][MarshalAs(UnmanagedType.BStr)] string argNewFootprint);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Part_SchEntity_SimpleCalculatedString(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	/// <summary>
	/// Returns nothing; results go into the ICapabilityList the caller supplies. [In] describes
	/// only how the interface pointer travels, and changes made through it still reach the caller's
	/// list object.
	/// </summary>
	void PartProperties_GetCapabilitiesByDeviceName(
		[In][MarshalAs(UnmanagedType.Interface)] IPartProperties argPartProperties,
		[In][MarshalAs(UnmanagedType.Interface)] ICapabilityList argCapabilities);

	/// <summary>
	/// Clear followed by repeated Component_PhysicalComponentsAdd is the only way this interface
	/// offers to rebuild the list. It has no remove or index-based setter.
	/// </summary>
	void Component_PhysicalComponentsClear(
		[In][MarshalAs(UnmanagedType.Interface)] IComponent argComponent);

	void Component_PhysicalComponentsAdd(
		[In][MarshalAs(UnmanagedType.Interface)] IComponent argComponent,
		[In][MarshalAs(UnmanagedType.Interface)] IComponent argPhysicalComponent);

	void NetItem_SetId(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argNetItem,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string NetItem_FullNetName(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argNetItem);

	/// <summary>
	/// Defined and selected pin functions are two separate count-and-index collections on the same
	/// INetItem. An index valid for one is not implied to be valid for the other.
	/// </summary>
	int Pin_GetDefinedPinFunctionsCount(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argPin);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Pin_GetDefinedPinFunction(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argPin,
		int argIndex);

	int Pin_GetSelectedPinFunctionsCount(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argPin);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Pin_GetSelectedPinFunction(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argPin,
		int argIndex);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Rule_GetDefinedByLogicalDocument(
		[In][MarshalAs(UnmanagedType.Interface)] IRule argRule);

	void Rule_SetDefinedByLogicalDocument(
		[In][MarshalAs(UnmanagedType.Interface)] IRule argRule,
		[MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// ExternalObject_ methods take an IWrapper, not an IDMObject. Their kind, hash and layer come
	/// back as plain ints whose meaning is set by the implementation.
	/// </summary>
	int ExternalObject_Kind(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject);

	TRect ExternalObject_BoundingRectangle(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject);

	int ExternalObject_Hash(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject);

	[return: MarshalAs(UnmanagedType.BStr)]
	string ExternalObject_Identifier(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject);

	[return: MarshalAs(UnmanagedType.BStr)]
	string ExternalObject_ExtendedDescription(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject);

	int ExternalObject_Layer(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject);

	/// <summary>
	/// Shifts the object by a relative offset in argDeltaX and argDeltaY rather than moving it to
	/// an absolute position.
	/// </summary>
	void ExternalObject_MoveBy(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject,
		int argDeltaX,
		int argDeltaY);

	void ExternalObject_AddGroupedSchObject(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject,
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argSchObject);

	/// <summary>
	/// Returns a new IWrapper tied to the given document. ExternalObject_SetHash, the last method
	/// in the interface, can assign its hash afterwards.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IWrapper ExternalObject_Create(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	/// <summary>
	/// The caller creates the list and the implementation fills it. The same holds for
	/// GetPcbExternalObjects and the two GetLibHashedObjects methods below.
	/// </summary>
	void GetSchExternalObjects(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[In][MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argExternalObjects);

	void GetPcbExternalObjects(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[In][MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argExternalObjects);

	void GetSchLibHashedObjects(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[In][MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argHashedObjects);

	void GetPcbLibHashedObjects(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[In][MarshalAs(UnmanagedType.Interface)] rt_basic.IInterfaceList argHashedObjects);

	[return: MarshalAs(UnmanagedType.BStr)]
	string SystemDesignObject_UniqueIdName(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignObject argObject);

	/// <summary>
	/// Together with the methods that follow, this gives a two-level walk: modules of a document by
	/// count and index, then parts of each module by count and index. The connection methods near
	/// the end of the interface follow the same shape.
	/// </summary>
	int SystemDesignDocument_ModuleCount(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argSystemDesignDocument);

	[return: MarshalAs(UnmanagedType.Interface)]
	RT_SystemDesign.ECO.IDM_SystemDesignModule SystemDesignDocument_Modules(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argSystemDesignDocument,
		int argModuleIndex);

	int SystemDesignModule_PartCount(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignModule argModule);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPart SystemDesignModule_Parts(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignModule argModule,
		int argPartIndex);

	[return: MarshalAs(UnmanagedType.I1)]
	bool SystemDesignModuleEntry_IsSystem(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignModuleEntry argEntry);

	[return: MarshalAs(UnmanagedType.Interface)]
	IComponent SystemDesignModuleEntry_Component(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignModuleEntry argEntry);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSdPinInExternalNet(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argPin);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetSdPinExternalNetName(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argPin);

	[return: MarshalAs(UnmanagedType.BStr)]
	string SdFunctionalBlock_Title(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignObject argBlock);

	[return: MarshalAs(UnmanagedType.BStr)]
	string SdFunctionalBlock_Source(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignObject argBlock);

	/// <summary>
	/// Takes the project and a TWorkspaceObjectId value and returns a COM interface from the
	/// Comparators namespace, so the options type is defined outside this interface's own
	/// namespace.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Comparators.Interfaces.IComparisonOption GetComparisonOptions(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		TWorkspaceObjectId argObjectId);

	/// <summary>
	/// This type test precedes the HashedObject_ methods below. Those take a plain IDMObject, so
	/// they accept any object at compile time, whatever this returns.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsHashedObject(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	TRect HashedObject_BoundingRectangle(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	int HashedObject_Kind(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	int HashedObject_ContainedObjectCount(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// Indexed against HashedObject_ContainedObjectCount, like the other count-and-index pairs.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IDMObject HashedObject_ContainedObjects(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject,
		int argIndex);

	[return: MarshalAs(UnmanagedType.BStr)]
	string HashedObject_Identifier(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	[return: MarshalAs(UnmanagedType.BStr)]
	string HashedObject_Description(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	int HashedObject_Hash_Total(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsHashedPcbObject(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	void HashedPcbObject_FillObjectContentParameters(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	int HashedPcbObject_PcbParameterCount(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// Name and value are fetched by separate calls with the same argParameterIndex, so reading one
	/// full parameter takes two COM calls.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string HashedPcbObject_PcbParameterName(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject,
		int argParameterIndex);

	[return: MarshalAs(UnmanagedType.BStr)]
	string HashedPcbObject_PcbParameterValue(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject,
		int argParameterIndex);

	int GetImageIndexFromSchematicObject(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	TUnit SchEntityDisplayUnit(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	/// <summary>
	/// Returns a separate IDMObject. DestroyObject is the method in this interface that takes an
	/// IDMObject by reference to dispose of it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IDMObject CloneObject(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// The ref parameter is marshalled both ways, so the implementation can release the object and
	/// hand back a different or null reference in the caller's variable. Other copies of the same
	/// reference the caller holds are not updated.
	/// </summary>
	void DestroyObject(
		[MarshalAs(UnmanagedType.Interface)] ref IDMObject argObject);

	[return: MarshalAs(UnmanagedType.Interface)]
	IParameterChanges ParameterChanges(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	void BringDifferencesPanelToFront(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

	/// <summary>
	/// Returns a tree interface from Rt_TreeListAdapter rather than a list, so the differences
	/// arrive as a hierarchy the caller navigates through ITree.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	Rt_TreeListAdapter.ITree GetProjectTreeViewDifferences(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

	[return: MarshalAs(UnmanagedType.I1)]
	bool SheetSymbol_IsMultiChannelExpansion(
		[In][MarshalAs(UnmanagedType.Interface)] ISheetSymbol argSheetSymbol);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsDiagramPin(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	/// <summary>
	/// The result type comes from Changes.Interfaces, while argModificationKind is an unqualified
	/// type from the imported namespaces.
	/// </summary>
	Changes.Interfaces.TModificationLevel Project_GetModificationLevel(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		TModificationKind argModificationKind);

	[return: MarshalAs(UnmanagedType.Interface)]
	RT_SystemDesign.ECO.IDM_SystemDesignModule FindOwnerModule(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argSdDocument,
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Room_HasComponentClass(
		[In][MarshalAs(UnmanagedType.Interface)] IRoom argRoom);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Room_ComponentClassId(
		[In][MarshalAs(UnmanagedType.Interface)] IRoom argRoom);

	/// <summary>
	/// Has the same parameter and return types as Document_GetPhysicalDocumentIndex further down.
	/// They are distinct vtable slots and each needs an implementation.
	/// </summary>
	int Document_PhysicalDocumentIndex(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	[return: MarshalAs(UnmanagedType.I1)]
	bool ViolationManager_ContainsViolationsGreaterThanOrEqualToLevel(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		RT_ClientServerInterface.TErrorLevel argErrorLevel);

	/// <summary>
	/// The bool is marshalled as one byte and is passed by value, like every other bool argument
	/// here.
	/// </summary>
	void ViolationManager_ExportToMessagesPanel(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		[In][MarshalAs(UnmanagedType.I1)] bool argShowMessagePanel);

	void Project_Compile_UpdatePanelViews(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

	void Project_CompileIfNeeded(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	/// <summary>
	/// If a caller uses both this and Project_EndUpdate, putting the end call in a finally block
	/// keeps the pair balanced when code between them throws.
	/// </summary>
	void Project_BeginUpdate(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

	void Project_EndUpdate(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

	[return: MarshalAs(UnmanagedType.BStr)]
	string NetItemSchEntity_PartPinSwapId(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argNetItem);

	[return: MarshalAs(UnmanagedType.Interface)]
	INet CreateNet(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	void Net_SetOverrideNetName(
		[In][MarshalAs(UnmanagedType.Interface)] INet argNet,
		[In][MarshalAs(UnmanagedType.BStr)] string argValue);

	/// <summary>
	/// Unlike GetSchExternalObjects, this returns a list instead of filling one the caller passes
	/// in. The returned list is whatever object the implementation produces.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	rt_basic.IInterfaceList GetMbaComponents(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[In][MarshalAs(UnmanagedType.BStr)] string argSuperAssId);

	[return: MarshalAs(UnmanagedType.Interface)]
	IDocument Project_GetImplementationDocumentByIndex(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		int argIndex);

	[return: MarshalAs(UnmanagedType.Interface)]
	IDocument Project_AddAsLogicalDocument(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		[In][MarshalAs(UnmanagedType.BStr)] string argDocumentPath);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Project_IsValidImplementationDocument(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	[return: MarshalAs(UnmanagedType.Interface)]
	ISch_Lib Project_GetVariantSchLibrary(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

	[return: MarshalAs(UnmanagedType.Interface)]
	IRoom ComponentClass_Room(
		[In][MarshalAs(UnmanagedType.Interface)] IComponentClass argComponentClass);

	void Component_AddConfigurationParameters(
		[In][MarshalAs(UnmanagedType.Interface)] IComponent argComponent);

	[return: MarshalAs(UnmanagedType.Interface)]
	IComponentImplementation Component_ModelFootprint(
		[In][MarshalAs(UnmanagedType.Interface)] IComponent argComponent);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Component_GetAssociatedKeyComponentUniqueId(
		[In][MarshalAs(UnmanagedType.Interface)] IComponent argComponent);

	/// <summary>
	/// Returns three GUID strings through out parameters, which the implementer must assign on
	/// every path. The marshaller converts each BSTR to a managed string.
	/// </summary>
	void ComponentImplementation_GetModelData(
		[In][MarshalAs(UnmanagedType.Interface)] IComponentImplementation argComponentImplementation,
		[MarshalAs(UnmanagedType.BStr)] out string argItemGUID,
		[MarshalAs(UnmanagedType.BStr)] out string argVaultGUID,
		[MarshalAs(UnmanagedType.BStr)] out string argRevisionGUID);

	void ComponentImplementation_SetIsCurrent(
		[In][MarshalAs(UnmanagedType.Interface)] IComponentImplementation argComponentImplementation,
		[MarshalAs(UnmanagedType.I1)] bool argValue);

	void ComponentImplementation_SetCrossProbeToModel(
		[In][MarshalAs(UnmanagedType.Interface)] IComponentImplementation argComponentImplementation,
		[MarshalAs(UnmanagedType.I1)] bool argValue);

	void ComponentImplementation_SetSchHandle(
		[In][MarshalAs(UnmanagedType.Interface)] IComponentImplementation argComponentImplementation,
		[In][MarshalAs(UnmanagedType.Interface)] ISch_Implementation argSchImplementation);

	/// <summary>
	/// Copies into an existing implementation. ComponentImplementation_Replicate below instead
	/// returns a new one bound to a document and part, and the two share the argClearSCHEntity
	/// flag.
	/// </summary>
	void ComponentImplementation_CopyFrom(
		[In][MarshalAs(UnmanagedType.Interface)] IComponentImplementation argOriginalImplementation,
		[In][MarshalAs(UnmanagedType.Interface)] ISch_Implementation argSchImplementation,
		[MarshalAs(UnmanagedType.I1)] bool argClearSCHEntity);

	[return: MarshalAs(UnmanagedType.Interface)]
	IComponentImplementation ComponentImplementation_Replicate(
		[In][MarshalAs(UnmanagedType.Interface)] IComponentImplementation argOriginalImplementation,
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[MarshalAs(UnmanagedType.I1)] bool argClearSCHEntity,
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	void ComponentImplementation_AddDataFileLink(
		[In][MarshalAs(UnmanagedType.Interface)] IComponentImplementation argComponentImplementation,
		[In][MarshalAs(UnmanagedType.BStr)] string argEntityName,
		[In][MarshalAs(UnmanagedType.BStr)] string argLocation,
		[In][MarshalAs(UnmanagedType.BStr)] string argFileKind);

	/// <summary>
	/// Eight positional arguments, five of them BStr strings and two of them one-byte bools. Both
	/// sides must agree on the exact order, since swapped values of the same type compile without
	/// error.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IComponentImplementation CreateComponentImplementation(
		[In][MarshalAs(UnmanagedType.Interface)] IComponent argComponent,
		[In][MarshalAs(UnmanagedType.BStr)] string argDescription,
		[MarshalAs(UnmanagedType.I1)] bool argUseCompLibrary,
		[In][MarshalAs(UnmanagedType.BStr)] string argModelName,
		[In][MarshalAs(UnmanagedType.BStr)] string argModelType,
		[In][MarshalAs(UnmanagedType.BStr)] string argPortMap,
		[MarshalAs(UnmanagedType.I1)] bool argIsCurrent,
		[MarshalAs(UnmanagedType.I1)] bool argCrossProbeToModel);

	[return: MarshalAs(UnmanagedType.Interface)]
	ILibraryUpdatePartOptions SheetSymbol_GetLibraryUpdatePartOptions(
		[In][MarshalAs(UnmanagedType.Interface)] ISheetSymbol argSheetSymbol);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Directive_IsNoERC(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argDirective);

	[return: MarshalAs(UnmanagedType.Interface)]
	IDirectiveData Directive_GetDirectiveData(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argDirective);

	/// <summary>
	/// Builds a new INetItem from an existing one plus the IDirectiveData, such as that returned by
	/// Directive_GetDirectiveData. NetItem_Destroy takes the result by reference.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	INetItem NetItem_Replicate(
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argNetItem,
		[In][MarshalAs(UnmanagedType.Interface)] IDirectiveData argData);

	/// <summary>
	/// By-reference like DestroyObject, so the implementation can change or null the caller's
	/// variable.
	/// </summary>
	void NetItem_Destroy(
		[MarshalAs(UnmanagedType.Interface)] ref INetItem argNetItem);

	int Document_CustomXZones(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	int Document_CustomYZones(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Document_PhysicalInstanceUniqueIdPath(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	int Document_GetPhysicalDocumentIndex(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Document_GetPhysicalSheetNumber(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Document_GetPhysicalDocumentNumber(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	void DoCompileComponentsOnly(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument);

	int Part_GetBandId(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Part_GetOldDesignator(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	[return: MarshalAs(UnmanagedType.BStr)]
	string Part_GetOldPhysicalDesignator(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Part_GetNewDesignatorLocked(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Part_GetHasDesignatorRecord(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Part_GetOldHasDesignatorRecord(
		[In][MarshalAs(UnmanagedType.Interface)] IPart argPart);

	void DMObject_DoCrossProbe(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argDMObject);

	/// <summary>
	/// One of the few methods here that takes no object, only a document-kind string and a one-byte
	/// bool.
	/// </summary>
	int GetImageIndexFromDocumentKind(
		[In][MarshalAs(UnmanagedType.BStr)] string argDocumentKind,
		[MarshalAs(UnmanagedType.I1)] bool argIgnoreWindowKind);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsCrossRefAddedToProject(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

	[return: MarshalAs(UnmanagedType.Interface)]
	INetItem GetLinkObject(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		[In][MarshalAs(UnmanagedType.Interface)] INetItem argNetItem);

	void UpdateVariantOptions(
		[In][MarshalAs(UnmanagedType.Interface)] IVariantOption argVariantOption);

	/// <summary>
	/// An object marshalled with UnmanagedType.Interface travels as a plain IUnknown pointer.
	/// Callers need a cast to a concrete COM interface before they can use it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	object GetAnalyticsSch();

	void LogMsg(
		[In][MarshalAs(UnmanagedType.BStr)] string argMsg);

	int SystemDesignDocument_ConnectionCount(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argSystemDesignDocument);

	[return: MarshalAs(UnmanagedType.Interface)]
	RT_SystemDesign.ECO.IDM_SystemDesignConnection SystemDesignDocument_Connections(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argSystemDesignDocument,
		int argConnectionIndex);

	/// <summary>
	/// Indexed like SystemDesignModule_PartCount, but over a connection instead of a module.
	/// </summary>
	int SystemDesignConnection_PartCount(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignConnection argConnection);

	[return: MarshalAs(UnmanagedType.Interface)]
	IPart SystemDesignConnection_Parts(
		[In][MarshalAs(UnmanagedType.Interface)] RT_SystemDesign.ECO.IDM_SystemDesignConnection argConnection,
		int argPartIndex);

	void ReportConstraintManagerFlowLicenseDowngrade(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject);

	void SetDDMObjectsCache(
		[In][MarshalAs(UnmanagedType.Interface)] IProject argProject,
		[MarshalAs(UnmanagedType.I1)] bool argUseDebugObjectCache);

	void CreatePCBEntity(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject,
		[In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPcbObject);

	/// <summary>
	/// Unlike CreatePCBEntity, this takes an extra one-byte bool, argElaborated, alongside the
	/// schematic container.
	/// </summary>
	void CreateSCHEntity(
		[In][MarshalAs(UnmanagedType.Interface)] IDMObject argObject,
		[In][MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argSchObject,
		[MarshalAs(UnmanagedType.I1)] bool argElaborated);

	/// <summary>
	/// Size and zones are each set as an X and Y int pair. Document_SetOldSheetValues below takes a
	/// number and a count instead.
	/// </summary>
	void Document_SetSheetSize(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		int argX,
		int argY);

	void Document_SetSheetZones(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		int argX,
		int argY);

	void Document_SetOldSheetValues(
		[In][MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
		int argNumber,
		int argCount);

	/// <summary>
	/// Sets the hash as a plain int, matching the int returned by ExternalObject_Hash.
	/// </summary>
	void ExternalObject_SetHash(
		[In][MarshalAs(UnmanagedType.Interface)] IWrapper argExternalObject,
		int argValue);
}
