/*
 * Defines the COM vtable for a schematic virtual parameter: container bookkeeping, save indices,
 * copy and replicate calls, parameter lookup, display state, geometry, placement and snap lines.
 * Callers reach it through an IUnknown pointer matched by the GUID below. Every bool crosses as
 * one byte, strings as BSTRs and object arguments as raw interface pointers, so both sides must
 * agree on these widths. Slot numbers come from declaration order alone, so the long run of
 * getters and setters is a fixed layout, and new members can go only at the end.
 */
namespace SCHInterfaces;

using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using Rt_Schematic;
using RT_Workspace;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

/// <summary>
/// The listed base interfaces add no slots to this one. A member they declare can be called through
/// this interface pointer only if it is declared again in this body.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("7FD4C3A2-18B1-4B07-B801-81BDB804AA56")]
public interface ISchVirtualParameter : IGraphicalObject, IBasicContainer
{
    /// <summary>
    /// The plain fields are 16-bit unsigned (0 to 65535) and the Long ones 32-bit signed. A value
    /// held in an int must be cast first, and an unchecked cast wraps: 70000 becomes 4464.
    /// </summary>
    void SetState_GeneralField(ushort argValue);
    void SetState_GeneralField2(ushort argValue);
    void SetState_LongGeneralField(int argValue);
    void SetState_LongGeneralField2(int argValue);
    /// <summary>
    /// A raw interface pointer is passed, so the callee receives the caller's object itself, not a
    /// copy, and later changes made through either side are shared.
    /// </summary>
    void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
    void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// For an [In] BStr the marshaler allocates a BSTR for the call and frees it afterwards, so a
    /// native implementation must copy the text rather than keep the pointer.
    /// </summary>
    void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_TextForFindReplace([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_IndexInSheetForSave(int argValue);
    void SetState_OwnerIndexForSave(int argValue);
    void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetState_IndexAtDeletion(int argValue);
    /// <summary>
    /// Both UniqueId setters take a by-value BSTR. Here [In] only restates the default direction,
    /// so the two marshal identically.
    /// </summary>
    void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argS);
    void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
    TObjectId GetState_ObjectId();

    /// <summary>
    /// Each container getter has its own slot. All five return an IBasicContainer interface
    /// pointer, which the runtime wraps for managed callers.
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
    ISchParameter GetState_ParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
    int GetState_ParameterCount();
    /// <summary>
    /// The returned BSTR is copied into a managed string and then freed by the marshaler, so the
    /// caller owns only the managed copy.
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
    /// <summary>
    /// This setter's position among the getters is part of the layout. Moving it beside
    /// GetState_IgnoreOnLoad would renumber every later slot.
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

    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_SetOriginal();

    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_ForgetOriginal();

    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_TransferOriginal();
    /// <summary>
    /// The restore and the two CopyTo calls take the other container as an input-only interface
    /// pointer. The callee works on that object directly, so its state can change even though
    /// nothing is marshaled back.
    /// </summary>
    void I_RestoreFromCopy([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
    void I_CopyTo_ForgetOriginal([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
    void I_CopyTo_KeepOriginal([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
    /// <summary>
    /// Positions here, as in InsertObjectAt and MoveObjectToIndex, are plain 32-bit ints, and the
    /// declaration does not bound them.
    /// </summary>
    int I_IndexOfObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void AddContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void RemoveContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void InsertObjectAt([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);
    void RestoreOriginal();
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsContainedIn([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsAsFieldObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void DeleteAll();
    void FreeAllContainedObjects();
    /// <summary>
    /// The caller's TObjectSet is passed by reference, as a pointer. [In] declares it input-only,
    /// so no copy-back is promised by this signature.
    /// </summary>
    void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
    void SetState_Default(TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);

    /// <summary>
    /// The two AddParameter overloads occupy separate consecutive slots. Because the interface is
    /// IUnknown-based, sharing a name causes no clash: calls bind by slot, not by name.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter();

    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter(TParameterType argParamType, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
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
    /// The list is passed as an interface pointer, so objects the callee adds go into the caller's
    /// own list. The save-list calls below work the same way.
    /// </summary>
    void GetIteratedObjects(TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
    void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);
    void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
    /// <summary>
    /// The flags are by-value one-byte bools, so [In] here matches their default direction.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In, MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In, MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
    /// <summary>
    /// The description is passed as a BSTR pointer in both directions. The callee may replace it,
    /// and the caller sees the new text after the call, alongside the int result.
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
    ISchDataObject GetSchDataObject();
    /// <summary>
    /// These two calls are separate slots from GetState_IndexAtDeletion and
    /// SetState_IndexAtDeletion above. The interface itself does not make them share a value.
    /// </summary>
    void SetIndexAtDeletion(int argIndex);
    int GetIndexAtDeletion();
    void BeforePlacing();
    void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);
    TLocation GetState_Location();
    /// <summary>
    /// Colours cross as raw unsigned 32-bit values, and nothing in this declaration converts or
    /// validates them.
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
    /// The display mode and the selection-memory flags are single bytes, so values run from 0 to
    /// 255.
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
    /// The memory index is a plain int here and in SetState_InSelectionMemory. Any range check
    /// belongs to the implementation.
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
    /// TLocation is passed by value, so the callee receives a copy of the caller's point, and its
    /// managed layout must match the native one.
    /// </summary>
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
    /// The rotation enum crosses as its underlying integer, and the centre is a by-value copy.
    /// </summary>
    void RotateBy90(TLocation argCenter, TRotationBy90 arg);
    void MoveByXY(int argX, int argY);
    void MoveToXY(int argX, int argY);
    void Mirror(TLocation argxis);
    [return: MarshalAs(UnmanagedType.I1)]
    bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
    void InitiatePlacementProcess([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
    void FinalizePlacementProcess([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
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
    /// <summary>
    /// ISchSubcircuitControl declares the same signature. A C# class implementing both can satisfy
    /// the two slots with one public method, although each interface keeps its own slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsControlHit(TLocation argLocation, int argTolerance);
    [return: MarshalAs(UnmanagedType.I1)]
    bool ProcessControlsHit(TLocation argLocation, [In, MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In, MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsOnSchematicBlock();
    int GetState_XSize();
    int GetState_YSize();
    uint GetState_BackgroundColor();
    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_IsHidden();
    void SetState_FontId(int argFontId);
    void SetState_BackgroundColor(uint argColor);
    void SetState_SnapLineBegin(TLocation argPoint);
    void SetState_SnapLineStyle(TLineStyle argLineStyle);
    void SetState_IsHidden([MarshalAs(UnmanagedType.I1)] bool argIsHidden);

    /// <summary>
    /// These two parameterless calls are the last slots, so any member added later goes below them.
    /// </summary>
    void CalculatePosition();
    void CalculateSnapLines();
}
