/*
 * Declares the COM-visible contract for a schematic wire object. It covers state getters and
 * setters, containment and copy operations, placement and undo hooks, polygon vertex editing,
 * polyline geometry queries and a few wire-specific fields. Every value that crosses the boundary
 * is shaped by the attribute on its member: strings travel as BSTRs, booleans as single bytes, and
 * object references as interface pointers. Because the interface is IUnknown-based, the order of
 * its declarations fixes each method's vtable slot. Any native or managed client built against
 * that layout depends on the order staying exactly as written.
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
/// The Guid is the interface identifier that COM clients use in QueryInterface, so changing it
/// breaks every existing client. InterfaceIsIUnknown gives an early-bound vtable with no IDispatch,
/// so late-bound scripting clients cannot call these members by name. The methods take slots after
/// the three IUnknown entries in the order they are declared in this body, so inserting, removing
/// or reordering a member shifts every later slot.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("C2802C32-C306-4880-B27D-DB1527F9F41B")]
public interface IWire : IBasicPolyline, IPolygon, IGraphicalObject, IBasicContainer
{
    /// <summary>
    /// The General and LongGeneral fields come in two widths. The ushort pair holds 0 to 65535, and
    /// the int pair holds any signed 32-bit value. C# has no implicit int-to-ushort conversion, so
    /// a caller holding an int must cast it explicitly, and anything above 65535 wraps or throws
    /// depending on the checked context.
    /// </summary>
    void SetState_GeneralField(ushort argValue);

    void SetState_GeneralField2(ushort argValue);

    void SetState_LongGeneralField(int argValue);

    void SetState_LongGeneralField2(int argValue);

    /// <summary>
    /// An interface argument is marshaled as a COM interface pointer, and a null reference crosses
    /// as a null pointer. The same holds for every other parameter and return value marked
    /// UnmanagedType.Interface in this interface.
    /// </summary>
    void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);

    /// <summary>
    /// UnmanagedType.I1 sends the bool as one byte, where the COM default would be a two-byte
    /// VARIANT_BOOL. The native side must read and write a one-byte boolean. Every boolean
    /// parameter and return value in this interface carries the same attribute for this reason.
    /// </summary>
    void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// With [In] and BStr, the marshaler copies the managed string into a temporary BSTR for the
    /// duration of the call only. Nothing the callee does to that buffer is copied back into the
    /// caller's string.
    /// </summary>
    void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_TextForFindReplace([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_IndexInSheetForSave(int argValue);

    void SetState_OwnerIndexForSave(int argValue);

    void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_IndexAtDeletion(int argValue);

    void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argS);

    /// <summary>
    /// This by-value string has no [In], but by-value parameters marshal in one direction by
    /// default. It therefore behaves the same as the argument of SetState_UniqueId.
    /// </summary>
    void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);

    TObjectId GetState_ObjectId();

    /// <summary>
    /// A returned interface pointer is wrapped in a runtime callable wrapper on the managed side,
    /// and a null pointer comes back as null. Callers of the container getters should check for
    /// null before using the result.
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
    ISchParameter GetState_ParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argName);

    int GetState_ParameterCount();

    /// <summary>
    /// For a string returned as BStr, the marshaler builds a managed string from the BSTR and then
    /// frees the native BSTR. The caller never handles native string memory.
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
    /// The ref passes the object set by address instead of copying the whole value. With [In], the
    /// marshaler does not copy a value back out when it has to make a copy. A caller should
    /// therefore not count on seeing changes the callee makes to the set.
    /// </summary>
    void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);

    /// <summary>
    /// The two booleans are marshaled separately as one byte each. TUnitSystem crosses as its
    /// underlying integer value.
    /// </summary>
    void SetState_Default(TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);

    /// <summary>
    /// The two AddParameter overloads take two separate vtable slots, in declaration order. When
    /// the interface is exported to a type library, COM has no overloading, so the second overload
    /// gets a decorated name. Native clients reach each one by slot or by that decorated name, not
    /// by argument types.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter(TParameterType argParamType, [In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void RemoveParameter([In][MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);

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

    void GetIteratedObjects(TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);

    void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);

    void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In][MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In][MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);

    /// <summary>
    /// The ref BStr sends the caller's string in as a BSTR and copies the callee's BSTR back into
    /// argDiffDescription after the call. The callee can replace the text entirely. A null string
    /// crosses as a null BSTR, so the callee must accept that. The int result and the description
    /// come back independently of each other.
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

    TLocation GetState_Location();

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

    byte GetState_OwnerPartDisplayMode();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LiveHighlightValue();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_PopupString();

    /// <summary>
    /// The TErrorKind enum crosses the boundary as its underlying integer. A native value with no
    /// matching named member still arrives as that raw number, without any error.
    /// </summary>
    TErrorKind GetState_ErrorKind();

    uint GetState_ErrorColor();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_DisplayError();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ErrorString();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CompilationMasked();

    /// <summary>
    /// The selection-memory flags travel as one unsigned byte, so at most eight bits fit. The
    /// per-index GetState_InSelectionMemory and SetState_InSelectionMemory take an int memory index
    /// together with a one-byte boolean.
    /// </summary>
    byte GetState_SelectionMemoryFlags();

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

    /// <summary>
    /// The display mode is a single unsigned byte, limited to 0 through 255. An int source value
    /// must be cast before the call.
    /// </summary>
    void SetState_OwnerPartDisplayMode(byte argValue);

    void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_ErrorKind(TErrorKind argValue);

    void SetState_ErrorColor(uint argValue);

    void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_ErrorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_SelectionMemoryFlags(byte argValue);

    /// <summary>
    /// The index and the boolean are marshaled as separate arguments, a 32-bit signed int followed
    /// by a single byte. Both are passed in only.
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

    void RotateBy90(TLocation argCenter, TRotationBy90 arg);

    void MoveByXY(int argX, int argY);

    void MoveToXY(int argX, int argY);

    void Mirror(TLocation argxis);

    /// <summary>
    /// The parameter string goes in as a BSTR, and a single-byte boolean comes back. The call can
    /// report success or failure without throwing, so callers need to test the result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);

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

    /// <summary>
    /// Both interface arguments are passed in as COM pointers and are not returned. The location is
    /// passed by value, so the callee works on a copy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ProcessControlsHit(TLocation argLocation, [In][MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsOnSchematicBlock();

    /// <summary>
    /// TSize here is the Rt_Schematic type chosen by the alias at the top of the file.
    /// SetState_LineWidth and GetState_LineWidth therefore agree on one type, even if another
    /// imported namespace defines a TSize of its own.
    /// </summary>
    void SetState_LineWidth(TSize argValue);

    void SetState_LineStyle(TLineStyle argValue);

    void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_SelectedVertexIndex(int argValue);

    /// <summary>
    /// The vertex index is a plain 32-bit int. Its range is checked, if at all, by the implementing
    /// object, so callers should use GetState_VerticesCount to stay within the vertex list.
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
    /// A ref int is passed by address in both directions, so the callee can write a different index
    /// back into the caller's variable. The caller must pass an assignable variable and should read
    /// it again after the call instead of reusing the value it passed in.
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
    /// Each out int crosses as a pointer that only the callee writes. Whatever was in the caller's
    /// variables beforehand is not sent. The single-byte boolean result is returned separately from
    /// the two outputs.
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

    int IsPointOnPolyline(TLocation argHitLocation, [MarshalAs(UnmanagedType.I1)] bool argIncludingVertices);

    int CompareSegmentsHorizontal([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);

    int CompareSegmentsVertical([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsRedundant();

    [return: MarshalAs(UnmanagedType.I1)]
    bool ExtremitiesAreColinear([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argP2, int argIndex1, int argIndex2);

    /// <summary>
    /// [In] on a by-value struct only restates the default direction. The location is copied to the
    /// callee, and nothing is copied back.
    /// </summary>
    int IsPointInPolylineVertices([In] TLocation argHitLocation);

    [return: MarshalAs(UnmanagedType.I1)]
    bool HorizontalLinesOverlap([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool VerticalLinesOverlap([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);

    /// <summary>
    /// The ref bool is marshaled as one byte both in and out. The caller's starting value reaches
    /// the callee, and whatever the callee stores replaces it after the call. The overlap result is
    /// returned separately as another single byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool HorizontalLinesOverlapEx([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);

    /// <summary>
    /// This is the vertical counterpart of HorizontalLinesOverlapEx. It has the same argument
    /// shapes: an interface pointer passed in and a one-byte boolean passed by reference in both
    /// directions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool VerticalLinesOverlapEx([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);

    void SetPolylineX1(int argValue);

    void SetPolylineY1(int argValue);

    void SetPolylineX2(int argValue);

    void SetPolylineY2(int argValue);

    void SetState_AutoWire([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_EditingEndPoint([MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_UnderlineColor(uint argValue);

    /// <summary>
    /// Each masked-segment flag is addressed by a 32-bit int index and set with a one-byte boolean.
    /// GetState_CompilationMaskedSegment reads it back through the same kind of index.
    /// </summary>
    void SetState_CompilationMaskedSegment(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetState_AssignedInterface([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetState_AssignedInterfaceSignal([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_AutoWire();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_EditingEndPoint();

    /// <summary>
    /// The cross-over array is returned as a COM interface pointer. The caller receives a wrapper
    /// around whatever object the callee hands out, or null if the pointer is null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ICrossOversArray GetState_CrossOversArray();

    uint GetState_UnderlineColor();

    /// <summary>
    /// The index goes in as a plain int, and the flag comes back as a single byte. Any out-of-range
    /// handling happens on the implementing side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_CompilationMaskedSegment(int argIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_AssignedInterface();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_AssignedInterfaceSignal();

    void OrderCrossOverArray();

    void ResetCompilationMaskedSegments();
}
