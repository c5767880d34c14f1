/*
 * Declares the COM contract through which managed code drives a harness shield object that lives
 * on the native side. The interface is marked IUnknown-only, so every call goes through a fixed
 * vtable slot. .NET interop does not lay out base-interface members in a derived COM interface's
 * vtable, which is why the container and graphical members of the listed base interfaces are
 * declared again here, followed by the shield-specific members. The marshaling attributes pin each
 * argument to a native form: one-byte bools, BSTR strings and raw interface pointers, so that both
 * sides agree on the binary layout.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
/// <summary>
/// ComVisible with InterfaceIsIUnknown exposes no IDispatch, so late-bound scripting cannot reach
/// these members. Callers must bind early through the vtable, and they obtain it by passing the
/// Guid below to QueryInterface. Slot numbers follow declaration order, so inserting, removing or
/// reordering any member shifts every later slot and breaks binding to the native implementation.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DE0154E2-2A38-48D8-AD0F-90A6B28B54D4")]
public interface ISchHarnessShield : IRectangle, IGraphicalObject, IBasicContainer
{
    /* General Getters/Setters */
    void SetState_GeneralField(ushort argValue);
    /// <summary>
    /// The second general field is a separate slot with its own getter further down. Setter and
    /// getter pairs are not adjacent here, and each keeps the position it already has.
    /// </summary>
    void SetState_GeneralField2(ushort argValue);
    void SetState_LongGeneralField(int argValue);
    void SetState_LongGeneralField2(int argValue);
    /// <summary>
    /// MarshalAs Interface hands the native side a raw COM interface pointer for the object rather
    /// than a wrapper or a copy of its data.
    /// </summary>
    void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
    /// <summary>
    /// Without UnmanagedType.I1, a bool would marshal as a four-byte Win32 BOOL. I1 sends a single
    /// byte instead, where zero is false and anything else is true, matching a one-byte native
    /// boolean.
    /// </summary>
    void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The In attribute with BStr copies the managed string into a length-prefixed BSTR for the
    /// duration of the call only. Nothing is copied back to the caller.
    /// </summary>
    void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_TextForFindReplace([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_IndexInSheetForSave(int argValue);
    void SetState_OwnerIndexForSave(int argValue);
    void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_IndexAtDeletion(int argValue);
    void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argS);
    void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
    
    /// <summary>
    /// The object id comes back by value as a struct, so the managed layout of TObjectId must match
    /// the native one field for field.
    /// </summary>
    Rt_Schematic.TObjectId GetState_ObjectId();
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
    /// <summary>
    /// Looks up a parameter by name and returns it as an interface pointer. The count and the
    /// combined parameter string below read the same parameter set through other slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter GetState_ParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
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
    /// <summary>
    /// This setter sits among the getters rather than with the setters at the top. Because slot
    /// order is binding, it has to stay exactly here.
    /// </summary>
    void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_UniqueId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_UniqueIdInReuseBlock();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Handle();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsSchematicBlockObject();

    /* Container Methods (IBasicContainer) */
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_SetOriginal();
    /// <summary>
    /// The three replicate variants all return a new container interface, and the suffix on each
    /// name is the only difference in their contract shown here.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_ForgetOriginal();
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_TransferOriginal();
    /// <summary>
    /// The restore and copy methods take the other container as an inbound interface pointer. The
    /// ownership and original-link handling that each variant implies is decided on the native
    /// side.
    /// </summary>
    void I_RestoreFromCopy([In, MarshalAs(UnmanagedType.Interface)]IBasicContainer argCopyContainer);
    void I_CopyTo_ForgetOriginal([In, MarshalAs(UnmanagedType.Interface)]IBasicContainer argContainer);
    void I_CopyTo_KeepOriginal([In, MarshalAs(UnmanagedType.Interface)]IBasicContainer argContainer);
    int I_IndexOfObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void AddContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void RemoveContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    /// <summary>
    /// The integer argument gives the position at which the object is inserted in this container's
    /// child list, the same list that ObjectsCount and I_IndexOfObject report on.
    /// </summary>
    void InsertObjectAt([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);
    void RestoreOriginal();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsContainedIn([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsAsFieldObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void DeleteAll();
    void FreeAllContainedObjects();
    /// <summary>
    /// The object set is passed by reference, that is, by pointer. The In attribute limits
    /// marshaling of the struct to the inbound direction.
    /// </summary>
    void RemoveAndFreeChildObjects([In] ref Rt_Schematic.TObjectSet argObjectSet);
    /// <summary>
    /// Takes the unit system plus two one-byte flags for whether the object is new and whether the
    /// defaults come from a data object.
    /// </summary>
    void SetState_Default(Rt_Schematic.TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
    /// <summary>
    /// Both AddParameter overloads occupy their own vtable slots in declaration order, with the
    /// parameterless form first. COM itself has no overloading, so the slot position alone tells
    /// them apart.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter(Rt_Schematic.TParameterType argParamType, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void RemoveParameter([In, MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);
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
    /// Takes two increment strings and a one-byte flag for removing leading zeros.
    /// </summary>
    void IncrementString([In, MarshalAs(UnmanagedType.BStr)] string argIncStringA, [In, MarshalAs(UnmanagedType.BStr)] string argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);
    void ResetUniqueIds();
    int ObjectsCount();
    int ObjectsCount_AllLevels();
    void MoveObjectToIndex([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argIndex);
    void MoveObjectToEnd([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void MoveObjectToBeginning([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void MoveObjectBehindReference([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
    void MoveObjectBeforeReference([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
    void SetOwnerContainerForFieldObjects();
    /// <summary>
    /// Fills a list supplied by the caller, to the requested iteration depth, rather than returning
    /// a new one. The caller owns and creates the list.
    /// </summary>
    void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
    /// <summary>
    /// Receives separate caller-owned lists for old and new objects. The additional variant below
    /// takes a single list, and the bool getter and setter for the save-list flag sit up in the
    /// general section.
    /// </summary>
    void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
    void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In, MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In, MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
    /// <summary>
    /// The description string is marshaled in both directions as a BSTR, so the callee can hand
    /// back a replacement text. The integer result is returned alongside it.
    /// </summary>
    int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);
    void ExportToDebug();
    void SetOwnerContainerFor([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
    void BeforeRemoveAsContainedObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchDocument GetDocument();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchDocument GetOwnerDocumentExt();
    void CopyUniqueIds([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);
    void DestroyObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_SchDataModel.ISchDataObject GetSchDataObject();
    /// <summary>
    /// These index accessors are distinct slots from SetState_IndexAtDeletion and
    /// GetState_IndexAtDeletion declared earlier, even though both pairs take and return an int.
    /// </summary>
    void SetIndexAtDeletion(int argIndex);
    int GetIndexAtDeletion();
    void BeforePlacing();
    void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);

    /* Graphical Methods (IRectangle / IGraphicalObject) */
    rt_basic.TLocation GetState_Location();
    /// <summary>
    /// Colors travel as unsigned 32-bit integers, for the outline, the area and, further down, the
    /// error color.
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

    /// <summary>
    /// Location is passed by value as a TLocation struct, and the same struct type carries the
    /// corner, center and shield pin positions.
    /// </summary>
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
    void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_SelectionMemoryFlags(byte argValue);
    void SetState_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_UnionIndex(int argValue);
    void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ChangesEffectOwnerContainer();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_OwnDisableStatus();
    /// <summary>
    /// Takes no arguments, so any sizing it performs must rely on state the object already holds.
    /// </summary>
    void SetState_xSizeySize();
    void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    Basic.TCoordRect GetState_OwnBoundingRectangle();
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnBoundingRectangle();
    void GraphicallyInvalidate();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LocationString();
    rt_basic.TLocation GetState_CenterLocation();
    void ResetErrorFields();
    /// <summary>
    /// Rotation takes an explicit center location plus a TRotationBy90 step. The orientation getter
    /// and setter further down use the same enum type.
    /// </summary>
    void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);
    void MoveByXY(int argX, int argY);
    void MoveToXY(int argX, int argY);
    void Mirror(rt_basic.TLocation argxis);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
    void InitiatePlacementProcess([In, MarshalAs(UnmanagedType.Interface)]IGraphicalObject argGraphicalObject);
    void FinalizePlacementProcess([In, MarshalAs(UnmanagedType.Interface)]IGraphicalObject argGraphicalObject);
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
    /// <summary>
    /// PushOwnerContainer and PopOwnerContainer form a pair. Pop returns a one-byte bool rather
    /// than the container itself.
    /// </summary>
    void PushOwnerContainer();
    [return: MarshalAs(UnmanagedType.I1)]
    bool PopOwnerContainer();
    void SaveStateBeforeScrapCompile();
    void ClearScrapCompileChanges();
    void RegisterDefaultParameters();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsControlHit(rt_basic.TLocation argLocation, int argTolerance);
    /// <summary>
    /// Receives the hit location together with the document and graphical view interfaces, and
    /// reports through the one-byte result whether the hit was handled.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ProcessControlsHit(rt_basic.TLocation argLocation, [In, MarshalAs(UnmanagedType.Interface)]ISchDocument argISchDocument, [In, MarshalAs(UnmanagedType.Interface)]ISCH_GraphicalViewInterface argGraphicalInterface);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsOnSchematicBlock();

    /* HarnessShield Specific Methods & Getters/Setters */
    void SetState_Corner(rt_basic.TLocation argLocation);
    /// <summary>
    /// Line style and line width use schematic enum and size types that are passed by value, so
    /// their native sizes must match.
    /// </summary>
    void SetState_LineStyle(Rt_Schematic.TLineStyle argValue);
    void SetState_LineWidth(Rt_Schematic.TSize argSize);
    void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argB);
    void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// The corner getter returns the point opposite the location set through SetState_Location, and
    /// together the two points span the rectangle.
    /// </summary>
    rt_basic.TLocation GetState_Corner();
    Rt_Schematic.TLineStyle GetState_LineStyle();
    Rt_Schematic.TSize GetState_LineWidth();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsSolid();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Transparent();
    
    /// <summary>
    /// The plain and Ipp size-change setters share an identical signature: the new location, the
    /// second corner and the direction from the namespace's TSizeChangeDirection type. Only their
    /// slot position and name tell them apart.
    /// </summary>
    void SetState_SizeChanged(rt_basic.TLocation argNewLocation, rt_basic.TLocation argSecondCorner, TSizeChangeDirection argSizeChangeDirection);
    void SetState_IppSizeChanged(rt_basic.TLocation argNewLocation, rt_basic.TLocation argSecondCorner, TSizeChangeDirection argSizeChangeDirection);
    void SetState_Style(Rt_Schematic.THarnessShieldStyle argStyle);
    Rt_Schematic.THarnessShieldStyle GetState_Style();
    void SetState_Orientation(Rt_Schematic.TRotationBy90 argOrientation);
    Rt_Schematic.TRotationBy90 GetState_Orientation();
    void SetState_ComponentKind(RT_Workspace.TComponentKind argValue);
    RT_Workspace.TComponentKind GetState_ComponentKind();
    /// <summary>
    /// Returns the shield pin position as a TLocation, separate from the rectangle location and
    /// corner.
    /// </summary>
    rt_basic.TLocation GetState_ShieldPinLocation();
    
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedWireUniqueId(int argIndex);
    /// <summary>
    /// Pairs with GetState_ConnectedWireUniqueId above, which returns one wire id as a BSTR for
    /// each integer index. The pin-wire and combined lists below follow the same count-plus-index
    /// pattern, each with its own bool shortcut where one is declared.
    /// </summary>
    int GetState_ConnectedWiresUniqueIdsCount();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyWire();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDesignator GetState_Designator();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ConnectedPinWireUniqueId(int argIndex);
    int GetState_ConnectedPinWiresUniqueIdsCount();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsConnectedToAnyPinWire();
    /// <summary>
    /// The combined list has its own indexed getter and count, with no bool shortcut slot of its
    /// own.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_CombinedConnectedWireUniqueId(int argIndex);
    int GetState_CombinedConnectedWiresUniqueIdsCount();
    /// <summary>
    /// This is the last slot in the vtable, so any member added to the contract goes after it
    /// rather than between existing members.
    /// </summary>
    void ResetDesignatorAndCommentPosition();
}
}
