/*
 * Declares a COM-visible, IUnknown-based interface through which managed code calls a native
 * object via one flat vtable. Its single list covers container bookkeeping, graphical state,
 * polyline vertex editing and net-label handling. Every call crosses the COM boundary, so each
 * parameter and result has an explicit marshalling rule: strings travel as BSTRs, flags as single
 * bytes and object references as interface pointers, while structs, enums and integers go by
 * value. Declaration order is the binary contract, because the runtime assigns vtable slots in
 * that order after the three IUnknown methods. Callers obtain the interface by its IID and then
 * call members directly; nothing here carries behaviour.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces;

/// <summary>
/// ComVisible exposes the interface to COM regardless of the assembly default. InterfaceIsIUnknown
/// gives it no IDispatch part, so only early-bound vtable calls reach these members and late-bound
/// callers cannot.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("32A1A37F-CCDF-45B4-BF32-0B40F4029CCD")]
public interface IIntelligentWire : IWire, IBasicPolyline, IPolygon, IGraphicalObject, IBasicContainer
{
	/// <summary>
	/// Getters and setters are separate methods rather than properties, so each takes its own slot.
	/// Inserting a member anywhere but the end shifts every later slot, and calls would then land
	/// on the wrong native method.
	/// </summary>
	void SetState_GeneralField(ushort argValue);
	void SetState_GeneralField2(ushort argValue);
	void SetState_LongGeneralField(int argValue);
	void SetState_LongGeneralField2(int argValue);
	/// <summary>
	/// The interface pointer has no direction attribute, but as a by-value interface argument it
	/// still travels one way only. A null reference arrives on the native side as a null pointer.
	/// </summary>
	void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
	/// <summary>
	/// UnmanagedType.I1 overrides the COM default of a two-byte VARIANT_BOOL and sends the flag as
	/// one byte, with false as 0. Removing the attribute would change what the native side receives
	/// for every such flag.
	/// </summary>
	void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Strings are marshalled as BSTRs allocated for the call. [In] keeps the direction one-way, so
	/// nothing the native side does to that buffer is copied back into the managed string.
	/// </summary>
	void SetState_Text([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetState_TextForFindReplace([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetState_IndexInSheetForSave(int argValue);
	void SetState_OwnerIndexForSave(int argValue);
	void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_IndexAtDeletion(int argValue);
	void SetState_UniqueId([In] [MarshalAs(UnmanagedType.BStr)] string argS);
	/// <summary>
	/// This string lacks [In], but a by-value string is in-only by default, so it marshals the same
	/// way as the neighbouring setters.
	/// </summary>
	void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The value type comes back directly with no MarshalAs conversion, so its managed layout must
	/// line up with what the native method returns.
	/// </summary>
	Rt_Schematic.TObjectId GetState_ObjectId();
	/// <summary>
	/// An interface result comes back as a raw pointer wrapped in a runtime-callable wrapper. A
	/// null pointer from native code comes back as null, so callers check before use.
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
	ISchParameter GetState_ParameterByName([In] [MarshalAs(UnmanagedType.BStr)] string argName);
	int GetState_ParameterCount();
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
	/// <summary>
	/// These three Replicate calls take no arguments and each returns a container interface
	/// pointer. That result is the only value they pass back to the caller.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer I_Replicate_SetOriginal();
	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer I_Replicate_ForgetOriginal();
	[return: MarshalAs(UnmanagedType.Interface)]
	IBasicContainer I_Replicate_TransferOriginal();
	void I_RestoreFromCopy([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
	void I_CopyTo_ForgetOriginal([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
	void I_CopyTo_KeepOriginal([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
	int I_IndexOfObject([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
	void AddContainedObject([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
	void RemoveContainedObject([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
	void InsertObjectAt([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);
	void RestoreOriginal();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsContainedIn([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
	[return: MarshalAs(UnmanagedType.I1)]
	bool ContainsAsFieldObject([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
	void DeleteAll();
	void FreeAllContainedObjects();
	/// <summary>
	/// The object set is passed by reference, so the native side gets a pointer to the caller's
	/// struct. [In] tells the marshaller not to copy changes back; however, a blittable struct may
	/// be pinned instead, and then native writes are visible to the caller anyway.
	/// </summary>
	void RemoveAndFreeChildObjects([In] ref Rt_Schematic.TObjectSet argObjectSet);
	/// <summary>
	/// A by-value unit argument is followed by two one-byte flags, all positional. Swapping the two
	/// bools at a call site still compiles but exchanges their meaning.
	/// </summary>
	void SetState_Default(Rt_Schematic.TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
	/// <summary>
	/// The two AddParameter overloads fill two consecutive slots. The runtime tells them apart by
	/// slot, not by name, so their relative order must match the native layout.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	ISchParameter AddParameter();
	[return: MarshalAs(UnmanagedType.Interface)]
	ISchParameter AddParameter(Rt_Schematic.TParameterType argParamType, [In] [MarshalAs(UnmanagedType.BStr)] string argName, [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
	void RemoveParameter([In] [MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);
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
	/// <summary>
	/// Takes two BSTR inputs and a one-byte flag, all in-only. The method returns void, so any
	/// result shows only in the object's later state.
	/// </summary>
	void IncrementString([In] [MarshalAs(UnmanagedType.BStr)] string argIncStringA, [In] [MarshalAs(UnmanagedType.BStr)] string argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);
	void ResetUniqueIds();
	int ObjectsCount();
	int ObjectsCount_AllLevels();
	void MoveObjectToIndex([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argIndex);
	void MoveObjectToEnd([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
	void MoveObjectToBeginning([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
	void MoveObjectBehindReference([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
	void MoveObjectBeforeReference([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
	void SetOwnerContainerForFieldObjects();
	/// <summary>
	/// The list is passed as an interface pointer with no direction attribute. The pointer itself
	/// only goes in, but the callee can still change the caller's list object even though the
	/// method returns nothing.
	/// </summary>
	void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
	void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
	void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
	/// <summary>
	/// argG is a plain interface pointer, and the two flags are [In] one-byte bools taken in
	/// declared order.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In] [MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In] [MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
	/// <summary>
	/// The BStr ref passes the caller's BSTR by pointer, so the callee may free and replace it.
	/// After the call the runtime converts the new BSTR back into the caller's variable, alongside
	/// the int result.
	/// </summary>
	int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);
	void ExportToDebug();
	void SetOwnerContainerFor([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
	void BeforeRemoveAsContainedObject();
	[return: MarshalAs(UnmanagedType.Interface)]
	ISchDocument GetDocument();
	[return: MarshalAs(UnmanagedType.Interface)]
	ISchDocument GetOwnerDocumentExt();
	void CopyUniqueIds([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);
	void DestroyObject();
	[return: MarshalAs(UnmanagedType.Interface)]
	RT_SchDataModel.ISchDataObject GetSchDataObject();
	void SetIndexAtDeletion(int argIndex);
	int GetIndexAtDeletion();
	void BeforePlacing();
	void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);
	/// <summary>
	/// Location moves across the boundary as one value-type struct here and in SetState_Location,
	/// rather than as separate coordinates.
	/// </summary>
	rt_basic.TLocation GetState_Location();
	/// <summary>
	/// Unsigned 32-bit values pass through unchanged. A value above int.MaxValue is still legal
	/// here, so storing one in an int needs an unchecked cast.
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
	/// The byte result is an unsigned 8-bit value, so it ranges from 0 to 255.
	/// </summary>
	byte GetState_OwnerPartDisplayMode();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_LiveHighlightValue();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_PopupString();
	RT_Workspace.TErrorKind GetState_ErrorKind();
	uint GetState_ErrorColor();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_DisplayError();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_ErrorString();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_CompilationMasked();
	byte GetState_SelectionMemoryFlags();
	/// <summary>
	/// The memory index is a plain int with no range stated in the declaration; any bounds are
	/// applied only by the native implementation.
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
	void SetState_Location(rt_basic.TLocation argLocation);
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
	void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
	void SetState_ErrorColor(uint argValue);
	void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_ErrorString([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_SelectionMemoryFlags(byte argValue);
	/// <summary>
	/// The index comes before the flag, matching the single index argument of
	/// GetState_InSelectionMemory.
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
	/// <summary>
	/// Returns a rectangle struct from the Basic namespace by value, a different type from the
	/// rt_basic location struct used elsewhere in this interface.
	/// </summary>
	Basic.TCoordRect GetState_OwnBoundingRectangle();
	[return: MarshalAs(UnmanagedType.I1)]
	bool HasOwnBoundingRectangle();
	void GraphicallyInvalidate();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_LocationString();
	rt_basic.TLocation GetState_CenterLocation();
	void ResetErrorFields();
	void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);
	void MoveByXY(int argX, int argY);
	void MoveToXY(int argX, int argY);
	void Mirror(rt_basic.TLocation argxis);
	[return: MarshalAs(UnmanagedType.I1)]
	bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
	void InitiatePlacementProcess([In] [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
	void FinalizePlacementProcess([In] [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
	void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)] bool argB);
	void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1)] bool argValue, rt_basic.TLocation argLocation);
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
	/// <summary>
	/// Returns a one-byte flag, the only value that either PushOwnerContainer or PopOwnerContainer
	/// passes back.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool PopOwnerContainer();
	void SaveStateBeforeScrapCompile();
	void ClearScrapCompileChanges();
	void RegisterDefaultParameters();
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsControlHit(rt_basic.TLocation argLocation, int argTolerance);
	/// <summary>
	/// A location passes by value, plus two [In] interface pointers; a null argument crosses as a
	/// null pointer.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool ProcessControlsHit(rt_basic.TLocation argLocation, [In] [MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In] [MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsOnSchematicBlock();
	/// <summary>
	/// From here, members take per-polyline values: width and style are value types, and the solid
	/// and transparent settings are one-byte flags.
	/// </summary>
	void SetState_LineWidth(Rt_Schematic.TSize argValue);
	void SetState_LineStyle(Rt_Schematic.TLineStyle argValue);
	void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_SelectedVertexIndex(int argValue);
	/// <summary>
	/// The vertex index comes first and the location second. The int is sent as is, so the
	/// marshaller does not reject a negative or too-large index.
	/// </summary>
	void SetState_Vertex(int argi, rt_basic.TLocation argLocation);
	void SetState_VerticesCount(int argValue);
	Rt_Schematic.TSize GetState_LineWidth();
	Rt_Schematic.TLineStyle GetState_LineStyle();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsSolid();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_Transparent();
	int GetState_SelectedVertexIndex();
	rt_basic.TLocation GetState_Vertex(int argi);
	int GetState_VerticesCount();
	int GetState_SelectedVertexIndex2();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_IsEditing();
	void SetState_IsEditing([MarshalAs(UnmanagedType.I1)] bool argState);
	[return: MarshalAs(UnmanagedType.I1)]
	bool InsertVertex(int argIndex);
	/// <summary>
	/// The index is passed as a pointer to a 32-bit int, so the callee can write a new value and
	/// the caller's variable holds it once the call returns. Pass a variable here, not a literal.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool RemoveVertex(ref int argIndex);
	/// <summary>
	/// Each of these three comparisons takes another polygon as an interface pointer and answers
	/// with a one-byte flag.
	/// </summary>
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
	int GetState_HitSegment(rt_basic.TLocation argHitLocation, int argTolerance);
	/// <summary>
	/// The second argument is named as a hit segment, the kind of int that GetState_HitSegment
	/// returns. Both hit tests return a plain int rather than a flag.
	/// </summary>
	int GetState_HitVertex(rt_basic.TLocation argHitLocation, int argHitSegment);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUser_Vertex(int argVertexIndex);
	[return: MarshalAs(UnmanagedType.I1)]
	bool Import_FromUser_VertexReadOnly();
	void SynchronizeLocationCountFromInner();
	void SynchronizeLocationCountToInner();
	/// <summary>
	/// The two out integers come back through pointers alongside the one-byte result. The
	/// declaration alone does not tie their validity to that result.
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
	/// Returns an int rather than a flag, so the result can carry more than yes or no. The second
	/// argument is a one-byte flag.
	/// </summary>
	int IsPointOnPolyline(rt_basic.TLocation argHitLocation, [MarshalAs(UnmanagedType.I1)] bool argIncludingVertices);
	int CompareSegmentsHorizontal([In] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);
	int CompareSegmentsVertical([In] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsRedundant();
	[return: MarshalAs(UnmanagedType.I1)]
	bool ExtremitiesAreColinear([In] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argP2, int argIndex1, int argIndex2);
	int IsPointInPolylineVertices([In] rt_basic.TLocation argHitLocation);
	[return: MarshalAs(UnmanagedType.I1)]
	bool HorizontalLinesOverlap([In] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);
	[return: MarshalAs(UnmanagedType.I1)]
	bool VerticalLinesOverlap([In] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);
	/// <summary>
	/// argDoSwap is a ref bool marshalled as a pointer to one byte. The caller's value goes in, and
	/// the callee's final value is copied back after the call.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool HorizontalLinesOverlapEx([In] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);
	[return: MarshalAs(UnmanagedType.I1)]
	bool VerticalLinesOverlapEx([In] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);
	/// <summary>
	/// These four setters each take one int coordinate by value, so setting both ends of a segment
	/// takes four separate calls across the boundary.
	/// </summary>
	void SetPolylineX1(int argValue);
	void SetPolylineY1(int argValue);
	void SetPolylineX2(int argValue);
	void SetPolylineY2(int argValue);
	void SetState_AutoWire([MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_EditingEndPoint([MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_UnderlineColor(uint argValue);
	/// <summary>
	/// The segment index comes before the one-byte flag, matching
	/// GetState_CompilationMaskedSegment, which takes the same index.
	/// </summary>
	void SetState_CompilationMaskedSegment(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_AssignedInterface([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetState_AssignedInterfaceSignal([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_AutoWire();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_EditingEndPoint();
	/// <summary>
	/// Returns an interface pointer to a separate collection object, so the caller holds a
	/// reference to that object, not a snapshot of its contents.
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
	void ResetCompilationMaskedSegments();
	void SetStateFromStartLocation([MarshalAs(UnmanagedType.Interface)] ISchDocument argSch_Document);
	void SetState_ShowNetLabel([MarshalAs(UnmanagedType.I1)] bool argValue);
	void SetState_ObjectType(Rt_Schematic.TObjectId argValue);
	void SetState_NetName([MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetState_BusOnBusEntryPrefix([MarshalAs(UnmanagedType.BStr)] string argValue);
	void SetState_NetLabelLocation(rt_basic.TLocation argValue);
	void SetState_LastBusEntryPortNo(int argValue);
	void SetState_MinBusEntryPortNo(int argValue);
	void SetState_MaxBusEntryPortNo(int argValue);
	void SetState_NetLabelEdge(int argValue);
	void SetState_NetNameTogglePos(int argValue);
	void SetState_NetNameToggleCount(int argValue);
	void SetState_WiredBusEntryCount(int argValue);
	void Reset([MarshalAs(UnmanagedType.I1)] bool argIsMidPlacement);
	void PositionNetLabel([MarshalAs(UnmanagedType.Interface)] ILabel argNetLabel, [MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument, [MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView, rt_basic.TLocation argLocation, [MarshalAs(UnmanagedType.I1)] bool argIsAbortedPlacement);
	void ToggleNetLabelPosition(rt_basic.TLocation argLocation);
	void ToggleShowNetLabel();
	void ToggleNetName();
	void DefaultNetName();
	void AddNetNameToToggleArrayIfUnique([MarshalAs(UnmanagedType.BStr)] string argNetName, [MarshalAs(UnmanagedType.I1)] bool argSetAsCurrent);
	/// <summary>
	/// Each IGraphicalObject array is marshalled in only, as a C-style array of interface pointers.
	/// The count after each array is a separate int not linked by SizeParamIndex, so callers keep
	/// each count no larger than its array's length. A null array crosses as a null pointer.
	/// </summary>
	void DefaultNetLabelState([MarshalAs(UnmanagedType.I1)] bool argIsPlacingBus, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface)] IGraphicalObject[] argWireArray, int argWireCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface)] IGraphicalObject[] argBusArray, int argBusCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface)] IGraphicalObject[] argWireObjectArray, int argWireObjCount, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.Interface)] IGraphicalObject[] argBusObjectArray, int argBusObjCount, [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argLastNetNameObject);
	void ChangeCurrentPortNumber([MarshalAs(UnmanagedType.I1)] bool argIsIncrement);
	void ChangeObjectType(Rt_Schematic.TObjectId argObjectType);
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_ShowNetLabel();
	Rt_Schematic.TObjectId GetState_ObjectType();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_NetName();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetState_BusOnBusEntryPrefix();
	rt_basic.TLocation GetState_NetLabelLocation();
	int GetState_LastBusEntryPortNo();
	int GetState_MinBusEntryPortNo();
	int GetState_MaxBusEntryPortNo();
	int GetState_NetLabelEdge();
	int GetState_NetNameToggleCount();
	int GetState_WiredBusEntryCount();
	int GetState_NetNameTogglePos();
	[return: MarshalAs(UnmanagedType.I1)]
	bool GetState_EditedProperties();
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetNetLabelDisplayText();
	/// <summary>
	/// Both object arguments are typed IGraphicalObject, so any graphical object's pointer fits the
	/// signature. The BSTR result is freed by the runtime after it is copied into a managed string.
	/// </summary>
	[return: MarshalAs(UnmanagedType.BStr)]
	string GetNetNameForObjectOnBusEntryIfNew([MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument, [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argBus, [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argBusEntry);
	[return: MarshalAs(UnmanagedType.Interface)]
	IGraphicalObject GetReplicatedWireOrBusObject([MarshalAs(UnmanagedType.Interface)] ISchDocument argSch_Document);
	/// <summary>
	/// The first flag is a one-byte bool, and the two hot-spot collections are interface pointers.
	/// This is the last slot, so members added after it leave every existing slot in place.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	bool IsValidPlacementFromHotSpots([MarshalAs(UnmanagedType.I1)] bool argShiftPressed, [MarshalAs(UnmanagedType.Interface)] ISchDocument argDocument, [MarshalAs(UnmanagedType.Interface)] IHotSpotArray argHotSpotArray, [MarshalAs(UnmanagedType.Interface)] IHotSpotArray argLineSpotArray);
}
