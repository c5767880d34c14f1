/*
 * Declares the member set a schematic bus object exposes to COM, as one IUnknown-based interface
 * that also lists IWire, IBasicPolyline, IPolygon, IGraphicalObject and IBasicContainer as bases.
 * For an IUnknown-based interface, .NET builds the vtable only from the members declared in its
 * own body, in declaration order. Every slot a native caller uses must therefore appear here, and
 * the order of the lines is the slot layout. The members fall into runs: container and state
 * accessors, then graphical object state, then vertex and polyline members, then the wire-level
 * members at the end.
 */
using System.Runtime.InteropServices;
using Basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using rt_basic;
using TSize = Rt_Schematic.TSize;

namespace SCHInterfaces;

/// <summary>
/// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it only IUnknown as a base,
/// with no IDispatch, so clients must call through the vtable and cannot call it late-bound. The
/// Guid is the IID that clients pass to QueryInterface, so changing it makes existing callers fail
/// to obtain the interface.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("091E66C5-6FE0-47AC-AD14-6DB31CDD68EB")]
public interface ISchBus : IWire, IBasicPolyline, IPolygon, IGraphicalObject, IBasicContainer
{
	/// <summary>
	/// This is the first slot after the three IUnknown methods. No member carries PreserveSig, so
	/// each one crosses COM returning an HRESULT, and any declared return value moves to a trailing
	/// out pointer. An exception thrown by a managed implementation becomes a failing HRESULT, and
	/// a failing HRESULT seen by a managed caller is raised as an exception.
	/// </summary>
	void SetState_GeneralField(ushort argValue);

	void SetState_GeneralField2(ushort argValue);

	void SetState_LongGeneralField(int argValue);

	void SetState_LongGeneralField2(int argValue);

	/// <summary>
	/// UnmanagedType.Interface passes a COM pointer for the declared interface type. A null
	/// argument travels as a null pointer.
	/// </summary>
	void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);

	/// <summary>
	/// With I1 the bool crosses as a single byte, where zero is false and any other value is true.
	/// Without the attribute, COM interop would marshal a two-byte VARIANT_BOOL, and the native
	/// side would read the wrong size.
	/// </summary>
	void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// For an In BStr argument, the marshaler allocates a BSTR for the call and frees it after the
	/// call returns. An implementation that needs the text later must copy it rather than keep the
	/// pointer.
	/// </summary>
	void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void SetState_TextForFindReplace([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void SetState_IndexInSheetForSave(int argValue);

	void SetState_OwnerIndexForSave(int argValue);

	void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_IndexAtDeletion(int argValue);

	void SetState_UniqueId([MarshalAs(UnmanagedType.BStr)][In] string argS);

	void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);

	void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);

	/// <summary>
	/// The TObjectId struct comes back through the out pointer added by the HRESULT rewrite. Its
	/// managed layout must match the native one field for field.
	/// </summary>
	TObjectId GetState_ObjectId();

	/// <summary>
	/// A returned interface pointer is wrapped for the managed caller, or unwrapped when the object
	/// is itself managed. A null pointer arrives as null.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer GetState_Original();

	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer GetState_Container();

	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer GetState_OriginalContainer();

	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer GetState_TopMostContainer();

	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer GetState_OriginalTopMostContainer();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsInContainer();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISchParameter GetState_ParameterByName([MarshalAs(UnmanagedType.BStr)][In] string argName);

	int GetState_ParameterCount();

	/// <summary>
	/// For a returned BSTR, the callee allocates the string. The marshaler copies it into a managed
	/// string and then frees the BSTR, so neither side keeps the native buffer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ParameterString();

	ushort GetState_GeneralField();

	ushort GetState_GeneralField2();

	int GetState_LongGeneralField();

	int GetState_LongGeneralField2();

	[return: MarshalAs(UnmanagedType.Interface)]
	IGraphicalObject GetState_GraphicalObjectField();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsAccessible();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Text();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_TextForFindReplace();

	int GetState_IndexInSheetForSave();

	int GetState_OwnerIndexForSave();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_OwnerIndexForSaveAdditionalList();

	int GetState_IndexAtDeletion();

	[return: MarshalAs(UnmanagedType.Interface)]
	IGraphicalObject GetState_GraphicalContainer();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IgnoreOnLoad();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsEditable();

	void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_UniqueId();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_UniqueIdInReuseBlock();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_Handle();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsSchematicBlockObject();

	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer I_Replicate_SetOriginal();

	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer I_Replicate_ForgetOriginal();

	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer I_Replicate_TransferOriginal();

	void I_RestoreFromCopy([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);

	void I_CopyTo_ForgetOriginal([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

	void I_CopyTo_KeepOriginal([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

	/// <summary>
	/// The int result is an ordinary value here; it only becomes an out pointer under the HRESULT
	/// rewrite.
	/// </summary>
	int I_IndexOfObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

	void AddContainedObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

	void RemoveContainedObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

	void InsertObjectAt([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);

	void RestoreOriginal();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsContainedIn([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

	[return: MarshalAs(UnmanagedType.I1)]
	bool ContainsAsFieldObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

	void DeleteAll();

	void FreeAllContainedObjects();

	/// <summary>
	/// The TObjectSet is passed by address. In restricts marshaling to the inbound direction, so a
	/// caller sees the callee's changes only if the struct is blittable and pinned, not if a copy
	/// is made.
	/// </summary>
	void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);

	/// <summary>
	/// The TUnitSystem enum crosses as its underlying integer. The two flags are single bytes, like
	/// every other I1 bool here.
	/// </summary>
	void SetState_Default(TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);

	/// <summary>
	/// COM has no overloading, so this AddParameter and the next one occupy two separate slots in
	/// this order. When a type library is exported, the second name is decorated to keep the two
	/// apart.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ISchParameter AddParameter();

	/// <summary>
	/// The parameter type goes as its enum integer, and both strings go as In BSTRs that the
	/// marshaler frees after the call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ISchParameter AddParameter(TParameterType argParamType, [MarshalAs(UnmanagedType.BStr)][In] string argName, [MarshalAs(UnmanagedType.BStr)][In] string argValue);

	void RemoveParameter([MarshalAs(UnmanagedType.Interface)][In] ISchParameter argParameter);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUser();

	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUser_ReadOnly();

	void PreProcess_Import_FromUser();

	void PostProcess_Import_FromUser();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_IdentifierString();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_DescriptionString();

	void IncrementString([In][MarshalAs(UnmanagedType.BStr)] string argIncStringA, [In][MarshalAs(UnmanagedType.BStr)] string argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);

	void ResetUniqueIds();

	int ObjectsCount();

	int ObjectsCount_AllLevels();

	void MoveObjectToIndex([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argIndex);

	void MoveObjectToEnd([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

	void MoveObjectToBeginning([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

	void MoveObjectBehindReference([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);

	void MoveObjectBeforeReference([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);

	void SetOwnerContainerForFieldObjects();

	/// <summary>
	/// The list goes as a COM interface pointer and not as a copy. Whatever the callee does through
	/// it acts on the caller's own list object.
	/// </summary>
	void GetIteratedObjects(TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);

	/// <summary>
	/// Two separate list objects are passed. Nothing in the signature ties them together or
	/// requires them to be distinct.
	/// </summary>
	void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);

	void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);

	[return: MarshalAs(UnmanagedType.I1)]
	bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)][In] bool argSkipServerParameters, [MarshalAs(UnmanagedType.I1)][In] bool argIgnoreUndoRedoAttributes);

	/// <summary>
	/// The description is an in/out BSTR, so the callee may free the incoming string and hand back
	/// a new one. The marshaler then stores the result as a fresh managed string in the caller's
	/// variable. The int return travels as the trailing out pointer.
	/// </summary>
	int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);

	void ExportToDebug();

	void SetOwnerContainerFor([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

	void BeforeRemoveAsContainedObject();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISchDocument GetDocument();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISchDocument GetOwnerDocumentExt();

	void CopyUniqueIds([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);

	void DestroyObject();

	[return: MarshalAs(UnmanagedType.Interface)]
	ISchDataObject GetSchDataObject();

	void SetIndexAtDeletion(int argIndex);

	int GetIndexAtDeletion();

	void BeforePlacing();

	void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);

	/// <summary>
	/// TLocation returns by value through the rewrite's out pointer, so its layout is part of the
	/// binary contract.
	/// </summary>
	TLocation GetState_Location();

	/// <summary>
	/// Colours cross as unsigned 32-bit values with no conversion. Changing uint to int would keep
	/// the slot size but reinterpret high values as negative.
	/// </summary>
	uint GetState_Color();

	uint GetState_AreaColor();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Selection();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_EnableDraw();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Disabled();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Dimmed();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Thickened();

	int GetState_OwnerPartId();

	/// <summary>
	/// A byte return stays one byte on the wire, and ushort fields stay two bytes. Widening any of
	/// them changes the native signature.
	/// </summary>
	byte GetState_OwnerPartDisplayMode();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_LiveHighlightValue();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_PopupString();

	TErrorKind GetState_ErrorKind();

	uint GetState_ErrorColor();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DisplayError();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ErrorString();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_CompilationMasked();

	byte GetState_SelectionMemoryFlags();

	/// <summary>
	/// The memory index is a plain int, and the signature imposes no range on it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InSelectionMemory(int argMemoryIndex);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_EnableAddToHotSpots();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ContextHelpTopicName();

	int GetState_UnionIndex();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_GraphicallyLocked();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_InPlacementMode();

	void SetState_Location(TLocation argLocation);

	void SetState_Color(uint argColor);

	void SetState_AreaColor(uint argColor);

	void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_Thickened([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetState_OwnerPartId(int argValue);

	void SetState_OwnerPartDisplayMode(byte argValue);

	void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);

	void SetState_ErrorKind(TErrorKind argValue);

	void SetState_ErrorColor(uint argValue);

	void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_ErrorString([MarshalAs(UnmanagedType.BStr)][In] string argValue);

	void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_SelectionMemoryFlags(byte argValue);

	/// <summary>
	/// The index comes before the one-byte flag, and native callers push the arguments in this
	/// order.
	/// </summary>
	void SetState_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_UnionIndex(int argValue);

	void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1)] bool argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool ChangesEffectOwnerContainer();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_OwnDisableStatus();

	void SetState_xSizeySize();

	void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

	TCoordRect GetState_OwnBoundingRectangle();

	[return: MarshalAs(UnmanagedType.I1)]
	bool HasOwnBoundingRectangle();

	void GraphicallyInvalidate();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_LocationString();

	TLocation GetState_CenterLocation();

	void ResetErrorFields();

	/// <summary>
	/// Both arguments are passed by value, the TLocation struct and the TRotationBy90 enum as its
	/// integer.
	/// </summary>
	void RotateBy90(TLocation argCenter, TRotationBy90 arg);

	void MoveByXY(int argX, int argY);

	void MoveToXY(int argX, int argY);

	void Mirror(TLocation argxis);

	[return: MarshalAs(UnmanagedType.I1)]
	bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);

	/// <summary>
	/// The graphical object argument is marked In, so only the pointer travels inward. The callee
	/// still acts on the caller's object through that pointer.
	/// </summary>
	void InitiatePlacementProcess([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

	void FinalizePlacementProcess([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

	void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)] bool argB);

	void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1)] bool argValue, TLocation argLocation);

	void ShiftPositionByXY(int argX, int argY);

	void UpdateHighlightedSpots();

	[return: MarshalAs(UnmanagedType.I1)]
	bool CanDragWires();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsBusObject();

	void MarkFontEntryInFontTable();

	void MarkStyleEntryInStyleTable();

	void AfterUndoRedoPlace();

	void AfterUndoRedoModify();

	[return: MarshalAs(UnmanagedType.I1)]
	bool CanDelete();

	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUserInPhysicalDocument();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsEditableInPhysicalDocument();

	void InvalidateBoundsRect([MarshalAs(UnmanagedType.I1)] bool argWithChildren);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetHash();

	void PushOwnerContainer();

	[return: MarshalAs(UnmanagedType.I1)]
	bool PopOwnerContainer();

	void SaveStateBeforeScrapCompile();

	void ClearScrapCompileChanges();

	void RegisterDefaultParameters();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsControlHit(TLocation argLocation, int argTolerance);

	[return: MarshalAs(UnmanagedType.I1)]
	bool ProcessControlsHit(TLocation argLocation, [In][MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsOnSchematicBlock();

	/// <summary>
	/// TSize here is Rt_Schematic.TSize, bound by the using alias at the top of the file. The alias
	/// keeps the name from resolving to a type of the same name in another imported namespace.
	/// </summary>
	void SetState_LineWidth(TSize argValue);

	void SetState_LineStyle(TLineStyle argValue);

	void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_SelectedVertexIndex(int argValue);

	/// <summary>
	/// The vertex index comes first and the location second, both by value.
	/// </summary>
	void SetState_Vertex(int argi, TLocation argLocation);

	void SetState_VerticesCount(int argValue);

	TSize GetState_LineWidth();

	TLineStyle GetState_LineStyle();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsSolid();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Transparent();

	int GetState_SelectedVertexIndex();

	TLocation GetState_Vertex(int argi);

	int GetState_VerticesCount();

	int GetState_SelectedVertexIndex2();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsEditing();

	void SetState_IsEditing([MarshalAs(UnmanagedType.I1)] bool argState);

	[return: MarshalAs(UnmanagedType.I1)]
	bool InsertVertex(int argIndex);

	/// <summary>
	/// The index is in/out, so the callee may change it and the caller reads the new value after
	/// return. The bool result becomes a third pointer after the HRESULT rewrite.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool RemoveVertex(ref int argIndex);

	[return: MarshalAs(UnmanagedType.I1)]
	bool SameVerticesAs([MarshalAs(UnmanagedType.Interface)] IPolygon argP);

	[return: MarshalAs(UnmanagedType.I1)]
	bool SameVerticesAs_Reverse([MarshalAs(UnmanagedType.Interface)] IPolygon argP);

	[return: MarshalAs(UnmanagedType.I1)]
	bool VerticesMatch([MarshalAs(UnmanagedType.Interface)] IPolygon argP);

	void ReverseVertices();

	void ClearAllVertices();

	[return: MarshalAs(UnmanagedType.I1)]
	bool ClearRedundantVertices();

	void CheckSelectedVertex();

	int GetState_HitSegment(TLocation argHitLocation, int argTolerance);

	int GetState_HitVertex(TLocation argHitLocation, int argHitSegment);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUser_Vertex(int argVertexIndex);

	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUser_VertexReadOnly();

	void SynchronizeLocationCountFromInner();

	void SynchronizeLocationCountToInner();

	/// <summary>
	/// Both ints are out parameters, so the caller need not initialise them. After the HRESULT
	/// rewrite the one-byte bool sits in a third pointer behind them.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool TryGetLongestSegmentData(out int argIndex, out int argLength);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsSuitableForOptimization();

	[return: MarshalAs(UnmanagedType.I1)]
	bool AreCompatibleForOptimization([MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPolyline);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsHorizontalLine();

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsVerticalLine();

	/// <summary>
	/// The int result and the one-byte flag are independent values; the signature alone fixes no
	/// meaning for particular result numbers.
	/// </summary>
	int IsPointOnPolyline(TLocation argHitLocation, [MarshalAs(UnmanagedType.I1)] bool argIncludingVertices);

	int CompareSegmentsHorizontal([MarshalAs(UnmanagedType.Interface)][In] IBasicPolyline argOtherPoly);

	int CompareSegmentsVertical([MarshalAs(UnmanagedType.Interface)][In] IBasicPolyline argOtherPoly);

	[return: MarshalAs(UnmanagedType.I1)]
	bool IsRedundant();

	[return: MarshalAs(UnmanagedType.I1)]
	bool ExtremitiesAreColinear([MarshalAs(UnmanagedType.Interface)][In] IBasicPolyline argP2, int argIndex1, int argIndex2);

	int IsPointInPolylineVertices([In] TLocation argHitLocation);

	[return: MarshalAs(UnmanagedType.I1)]
	bool HorizontalLinesOverlap([MarshalAs(UnmanagedType.Interface)][In] IBasicPolyline argL2);

	[return: MarshalAs(UnmanagedType.I1)]
	bool VerticalLinesOverlap([MarshalAs(UnmanagedType.Interface)][In] IBasicPolyline argL2);

	/// <summary>
	/// The swap flag is an in/out single byte. Its value on return is whatever the callee wrote,
	/// and it is separate from the bool result.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool HorizontalLinesOverlapEx([MarshalAs(UnmanagedType.Interface)][In] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);

	[return: MarshalAs(UnmanagedType.I1)]
	bool VerticalLinesOverlapEx([MarshalAs(UnmanagedType.Interface)][In] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);

	void SetPolylineX1(int argValue);

	void SetPolylineY1(int argValue);

	void SetPolylineX2(int argValue);

	void SetPolylineY2(int argValue);

	void SetState_AutoWire([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_EditingEndPoint([MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_UnderlineColor(uint argValue);

	/// <summary>
	/// Segment index and flag go as an int followed by a one-byte bool.
	/// </summary>
	void SetState_CompilationMaskedSegment(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

	void SetState_AssignedInterface([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	void SetState_AssignedInterfaceSignal([In][MarshalAs(UnmanagedType.BStr)] string argValue);

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AutoWire();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_EditingEndPoint();

	/// <summary>
	/// An ICrossOversArray pointer is returned. Like every interface return here, it arrives
	/// wrapped for managed callers, or null when the callee returns none.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ICrossOversArray GetState_CrossOversArray();

	uint GetState_UnderlineColor();

	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_CompilationMaskedSegment(int argIndex);

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_AssignedInterface();

	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_AssignedInterfaceSignal();

	void OrderCrossOverArray();

	/// <summary>
	/// This is the last vtable slot. A member added after it leaves every earlier offset unchanged,
	/// while inserting or reordering lines above shifts every later slot and breaks compiled native
	/// callers.
	/// </summary>
	void ResetCompilationMaskedSegments();
}
