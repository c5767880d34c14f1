/*
 * Declares the COM contract through which managed code calls a native object that acts both as a
 * line-like graphical item and as a container of other objects. Most members are paired
 * GetState_/SetState_ accessors for flags, colours, indices, strings and geometry. Container
 * members take and return IBasicContainer pointers to add, move, copy and replicate children and
 * to walk up to owning containers. Other groups cover parameters, placement, selection, error
 * display and two string-based connection end points. Several members come in before/after or
 * push/pop pairs, but the interface itself enforces no call order, so callers must keep any
 * pairing.
 */
using Rt_Schematic;
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces;

/// <summary>
/// ComVisible exposes the type to COM, and InterfaceIsIUnknown makes it a plain vtable interface
/// with no IDispatch. Each method's slot therefore comes from its position in this declaration.
/// Inserting, deleting or reordering any member shifts every later slot, and calls then land on the
/// wrong native method.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("F5D07C72-80F3-4985-8B4A-106D0A789D78")]
public interface ISchHarnessLogicalSignal : ISchLine, IGraphicalObject, IBasicContainer
{
    /// <summary>
    /// The ushort and int fields each get their own slots. The value crosses as a raw 16-bit or
    /// 32-bit integer, and the managed side does no range checking.
    /// </summary>
    void SetState_GeneralField(ushort argValue);
    void SetState_GeneralField2(ushort argValue);
    void SetState_LongGeneralField(int argValue);
    void SetState_LongGeneralField2(int argValue);
    /// <summary>
    /// MarshalAs Interface passes a COM interface pointer, so the argument must be an object that
    /// can be handed to native code as IGraphicalObject.
    /// </summary>
    void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
    /// <summary>
    /// I1 forces a one-byte boolean on the native side. Dropping it would change the argument's
    /// width and misalign the call.
    /// </summary>
    void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// BStr sends a length-prefixed COM string that the marshaler allocates and releases around the
    /// call. In limits marshaling to the inbound direction.
    /// </summary>
    void SetState_Text([MarshalAs(UnmanagedType.BStr), In] string argValue);
    void SetState_TextForFindReplace([MarshalAs(UnmanagedType.BStr), In] string argValue);
    void SetState_IndexInSheetForSave(int argValue);
    void SetState_OwnerIndexForSave(int argValue);
    void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_IndexAtDeletion(int argValue);
    void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In] string argS);
    /// <summary>
    /// Unlike the UniqueId setter, this parameter has no In. A by-value string is marshaled inbound
    /// only either way, so both behave the same.
    /// </summary>
    void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// TObjectId is returned by value with default marshaling, so its managed layout must match the
    /// native one field for field.
    /// </summary>
    TObjectId GetState_ObjectId();
    /// <summary>
    /// The returned container arrives as a COM interface pointer and is wrapped in a runtime
    /// callable wrapper for managed use.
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
    ISchParameter GetState_ParameterByName([MarshalAs(UnmanagedType.BStr), In] string argName);
    /// <summary>
    /// The count and the parameter string are separate calls. A caller combining them reads two
    /// snapshots, with nothing tying them together.
    /// </summary>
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
    /// This setter sits among the getters rather than with the other setters. Its position fixes
    /// its vtable slot, so it must not be regrouped.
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
    /// <summary>
    /// These three calls return containers without taking any argument, so whatever they change
    /// lives in the native object's state.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_SetOriginal();
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_ForgetOriginal();
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_TransferOriginal();
    /// <summary>
    /// Restore and the two CopyTo calls take the other container as an inbound interface pointer.
    /// The direction of the copy is set by which method is called, not by the parameter.
    /// </summary>
    void I_RestoreFromCopy([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argCopyContainer);
    void I_CopyTo_ForgetOriginal([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer);
    void I_CopyTo_KeepOriginal([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer);
    int I_IndexOfObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
    void AddContainedObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
    void RemoveContainedObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
    /// <summary>
    /// The insertion index is passed as a plain int. Nothing on the managed side checks it against
    /// ObjectsCount.
    /// </summary>
    void InsertObjectAt([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject, int argi);
    void RestoreOriginal();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsContainedIn([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsAsFieldObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
    void DeleteAll();
    void FreeAllContainedObjects();
    /// <summary>
    /// The set is passed by reference but marked In, so marshaling is inbound only. Any copy-back
    /// depends on how TObjectSet is laid out and marshaled.
    /// </summary>
    void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
    /// <summary>
    /// The unit system and two one-byte flags are passed together in this single call.
    /// </summary>
    void SetState_Default(TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
    /// <summary>
    /// COM has no overloading. The two AddParameter methods are simply two consecutive slots, in
    /// this order, and swapping them would route calls to the wrong native entry.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter(
        TParameterType argParamType,
        [In, MarshalAs(UnmanagedType.BStr)] string argName,
        [In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void RemoveParameter(
        [MarshalAs(UnmanagedType.Interface), In] ISchParameter argParameter);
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
    /// The two strings and the flag are inbound only, and the method returns nothing, so its effect
    /// lands on the object itself.
    /// </summary>
    void IncrementString([MarshalAs(UnmanagedType.BStr), In] string argIncStringA,
        [MarshalAs(UnmanagedType.BStr), In] string argIncStringB,
        [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);
    void ResetUniqueIds();
    int ObjectsCount();
    int ObjectsCount_AllLevels();
    void MoveObjectToIndex([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject, int argIndex);
    void MoveObjectToEnd([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
    void MoveObjectToBeginning([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
    void MoveObjectBehindReference(
        [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove,
        [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject);
    void MoveObjectBeforeReference(
        [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove,
        [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject);
    void SetOwnerContainerForFieldObjects();
    /// <summary>
    /// The method returns void and receives an ISafeInterfaceList pointer, so any objects it
    /// gathers can only reach the caller through that list.
    /// </summary>
    void GetIteratedObjects(TIterationDepth argIterationDepth,
        [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
    void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList,
        [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
    void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
    /// <summary>
    /// MarshalAs I1 applies to the inbound flags as well as the return value. All three must stay
    /// one byte to match the native signature.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG,
        [MarshalAs(UnmanagedType.I1), In] bool argSkipServerParameters,
        [MarshalAs(UnmanagedType.I1), In] bool argIgnoreUndoRedoAttributes);
    /// <summary>
    /// The description is a by-reference BStr, so native code can replace the caller's string while
    /// the int comes back as the return value.
    /// </summary>
    int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG,
        [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes,
        [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);
    void ExportToDebug();
    void SetOwnerContainerFor([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer);
    void BeforeRemoveAsContainedObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchDocument GetDocument();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchDocument GetOwnerDocumentExt();
    void CopyUniqueIds([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argSourceContainer);
    void DestroyObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_SchDataModel.ISchDataObject GetSchDataObject();
    /// <summary>
    /// SetIndexAtDeletion and GetIndexAtDeletion occupy slots of their own, separate from
    /// SetState_IndexAtDeletion and GetState_IndexAtDeletion.
    /// </summary>
    void SetIndexAtDeletion(int argIndex);
    int GetIndexAtDeletion();
    void BeforePlacing();
    void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);
    /// <summary>
    /// TLocation is returned by value as a struct, so its layout must match the native definition
    /// exactly.
    /// </summary>
    rt_basic.TLocation GetState_Location();
    /// <summary>
    /// Colours cross as raw 32-bit unsigned values with no conversion.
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
    /// <summary>
    /// The memory index is a plain int. Nothing here ties it to the byte returned by
    /// GetState_SelectionMemoryFlags.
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

    /// <summary>
    /// The setters below mirror the getters above, but in their own order. Each slot is fixed by
    /// where it sits in this sequence, not by the getter it matches.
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
    void SetState_ErrorString([MarshalAs(UnmanagedType.BStr), In] string argValue);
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
    /// This call takes no arguments, so any size it sets must come from state the object already
    /// holds.
    /// </summary>
    void SetState_xSizeySize();
    void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// The rectangle is returned by value as a struct. HasOwnBoundingRectangle is a separate call,
    /// so nothing in the interface ties the two results together.
    /// </summary>
    Basic.TCoordRect GetState_OwnBoundingRectangle();
    [return: MarshalAs(UnmanagedType.I1)]
    bool HasOwnBoundingRectangle();
    void GraphicallyInvalidate();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_LocationString();
    rt_basic.TLocation GetState_CenterLocation();
    void ResetErrorFields();
    /// <summary>
    /// The rotation takes a centre location and a TRotationBy90 value, both passed by value.
    /// </summary>
    void RotateBy90(rt_basic.TLocation argCenter,
                    TRotationBy90 arg);
    /// <summary>
    /// MoveByXY and MoveToXY share the same signature of two ints. Only the slot decides which one
    /// runs, so their order matters.
    /// </summary>
    void MoveByXY(int argX, int argY);
    void MoveToXY(int argX, int argY);
    void Mirror(rt_basic.TLocation argxis);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
    void InitiatePlacementProcess([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject);
    void FinalizePlacementProcess([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject);
    void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// The flag and the hit location are passed together in one call, unlike SetState_Selection,
    /// which takes the flag alone.
    /// </summary>
    void SetSelectionWithHitLocation(
        [MarshalAs(UnmanagedType.I1)] bool argValue,
        rt_basic.TLocation argLocation);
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
    /// Push returns nothing, while Pop reports a one-byte bool result. The interface does not stop
    /// a Pop that has no matching Push.
    /// </summary>
    void PushOwnerContainer();
    [return: MarshalAs(UnmanagedType.I1)]
    bool PopOwnerContainer();
    void SaveStateBeforeScrapCompile();
    void ClearScrapCompileChanges();
    void RegisterDefaultParameters();
    /// <summary>
    /// The location and the int tolerance are passed by value, and the answer comes back as a
    /// one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsControlHit(rt_basic.TLocation argLocation, int argTolerance);
    /// <summary>
    /// The document and the view are inbound interface pointers supplied by the caller, and the
    /// result is a one-byte bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ProcessControlsHit(
        rt_basic.TLocation argLocation,
        [MarshalAs(UnmanagedType.Interface), In] ISchDocument argISchDocument,
        [MarshalAs(UnmanagedType.Interface), In] ISCH_GraphicalViewInterface argGraphicalInterface);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsOnSchematicBlock();
    /// <summary>
    /// The corner, width and style getters here are matched by setters placed right after them, in
    /// their own slots.
    /// </summary>
    rt_basic.TLocation GetState_Corner();
    TSize GetState_LineWidth();
    TLineStyle GetState_LineStyle();

    void SetState_Corner(rt_basic.TLocation argLocation);
    void SetState_LineWidth(TSize argSize);
    void SetState_LineStyle(TLineStyle argStyle);

    /// <summary>
    /// Each end point is read through two separate string getters, while the setters below take
    /// both strings in one call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Connection1Comp();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Connection2Comp();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Connection1Pin();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Connection2Pin();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsFullyConnected();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_Name();
    int GetState_FontId();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Visible();

    /// <summary>
    /// Both strings for one end point go over in a single call, as inbound BSTRs.
    /// </summary>
    void SetState_Connection1([MarshalAs(UnmanagedType.BStr), In] string argComp, [MarshalAs(UnmanagedType.BStr), In] string argPin);
    void SetState_Connection2([MarshalAs(UnmanagedType.BStr), In] string argComp, [MarshalAs(UnmanagedType.BStr), In] string argPin);
    /// <summary>
    /// The setter comes before its getter here, and that order fixes their last two slots.
    /// </summary>
    void SetState_SystemDesignUniqueId([MarshalAs(UnmanagedType.BStr), In] string argUniqueId);
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SystemDesignUniqueId();
}
