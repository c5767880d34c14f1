/*
 * Declares the COM contract for a rectangle-style object that also carries a collapsed flag and a
 * collapse button area, exposed through an IUnknown-based vtable. .NET builds a COM interface's
 * vtable only from members declared in that interface. The base members are therefore redeclared
 * here with new so that each gets a slot in this interface, in this exact order. The three members
 * unique to this interface come last. Native callers and implementers depend on that slot order,
 * so members must not be reordered, inserted or removed without matching the native layout.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces;

/// <summary>
/// ComVisible exposes the interface to COM, the Guid is the identifier QueryInterface uses to find
/// it, and InterfaceIsIUnknown starts the vtable right after the three IUnknown slots with no
/// IDispatch support, so late-bound callers cannot reach these methods by name.
/// </summary>
[ComVisible(true)]
[Guid("9C9115FE-4C86-4EA9-8AA9-ED383BEEA694")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface ICollapsibleRectangle : IRectangle, IGraphicalObject, IBasicContainer
{
    /// <summary>
    /// First redeclared slot: new hides the base member with the same signature, and this
    /// redeclaration is what places it in this interface's own vtable. Without PreserveSig, each
    /// native method returns an HRESULT and the managed return value travels as a trailing out
    /// parameter, so a failure HRESULT surfaces as an exception.
    /// </summary>
    new void SetState_GeneralField(ushort argValue);

    new void SetState_GeneralField2(ushort argValue);

    new void SetState_LongGeneralField(int argValue);

    new void SetState_LongGeneralField2(int argValue);

    /// <summary>
    /// MarshalAs Interface passes the object as a raw COM interface pointer rather than as a
    /// variant.
    /// </summary>
    new void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);

    /// <summary>
    /// UnmanagedType.I1 marshals the bool as one byte, zero for false and nonzero for true, instead
    /// of the default four-byte Win32 BOOL; a size mismatch with the native signature corrupts the
    /// value.
    /// </summary>
    new void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// [In] limits marshaling to the caller-to-callee direction, and BStr sends a length-prefixed
    /// COM string; a null string goes across as a null BSTR.
    /// </summary>
    new void SetState_Text([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetState_TextForFindReplace([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetState_IndexInSheetForSave(int argValue);

    new void SetState_OwnerIndexForSave(int argValue);

    new void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetState_IndexAtDeletion(int argValue);

    new void SetState_UniqueId([In] [MarshalAs(UnmanagedType.BStr)] string argS);

    new void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Returns a struct with default marshaling, so its managed field layout must match the native
    /// definition exactly.
    /// </summary>
    new Rt_Schematic.TObjectId GetState_ObjectId();

    /// <summary>
    /// A returned interface pointer arrives wrapped in a runtime-callable wrapper, and a null
    /// pointer comes back as null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new IBasicContainer GetState_Original();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IBasicContainer GetState_Container();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IBasicContainer GetState_OriginalContainer();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IBasicContainer GetState_TopMostContainer();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IBasicContainer GetState_OriginalTopMostContainer();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsInContainer();

    [return: MarshalAs(UnmanagedType.Interface)]
    new ISchParameter GetState_ParameterByName([In] [MarshalAs(UnmanagedType.BStr)] string argName);

    new int GetState_ParameterCount();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ParameterString();

    new ushort GetState_GeneralField();

    new ushort GetState_GeneralField2();

    new int GetState_LongGeneralField();

    new int GetState_LongGeneralField2();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGraphicalObject GetState_GraphicalObjectField();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsAccessible();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Text();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_TextForFindReplace();

    new int GetState_IndexInSheetForSave();

    new int GetState_OwnerIndexForSave();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_OwnerIndexForSaveAdditionalList();

    new int GetState_IndexAtDeletion();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGraphicalObject GetState_GraphicalContainer();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IgnoreOnLoad();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsEditable();

    new void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_UniqueId();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_UniqueIdInReuseBlock();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Handle();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsSchematicBlockObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IBasicContainer I_Replicate_SetOriginal();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IBasicContainer I_Replicate_ForgetOriginal();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IBasicContainer I_Replicate_TransferOriginal();

    /// <summary>
    /// [In] on an interface pointer passes the reference inward only; the callee still works on the
    /// caller's object, not a copy of it.
    /// </summary>
    new void I_RestoreFromCopy([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);

    new void I_CopyTo_ForgetOriginal([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

    new void I_CopyTo_KeepOriginal([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

    new int I_IndexOfObject([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

    new void AddContainedObject([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

    new void RemoveContainedObject([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

    new void InsertObjectAt([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);

    new void RestoreOriginal();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsContainedIn([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool ContainsAsFieldObject([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

    new void DeleteAll();

    new void FreeAllContainedObjects();

    /// <summary>
    /// The struct is passed by reference, so the callee receives a pointer to the caller's set;
    /// [In] restricts marshaling to the inbound direction.
    /// </summary>
    new void RemoveAndFreeChildObjects([In] ref Rt_Schematic.TObjectSet argObjectSet);

    /// <summary>
    /// Although this declaration spans two lines, it still takes a single slot; the enum goes by
    /// value as its underlying integer.
    /// </summary>
    new void SetState_Default(Rt_Schematic.TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject,
        [MarshalAs(UnmanagedType.I1)] bool argByDataObject);

    [return: MarshalAs(UnmanagedType.Interface)]
    new ISchParameter AddParameter();

    /// <summary>
    /// Overloads are separate COM methods, each with its own slot in declaration order: the
    /// parameterless form is taken first, and swapping the two would route calls to the wrong
    /// native entry.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new ISchParameter AddParameter(Rt_Schematic.TParameterType argParamType,
        [In] [MarshalAs(UnmanagedType.BStr)] string argName,
        [In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    new void RemoveParameter([In] [MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Import_FromUser();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Import_FromUser_ReadOnly();

    new void PreProcess_Import_FromUser();

    new void PostProcess_Import_FromUser();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_IdentifierString();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DescriptionString();

    new void IncrementString([In] [MarshalAs(UnmanagedType.BStr)] string argIncStringA,
        [In] [MarshalAs(UnmanagedType.BStr)] string argIncStringB,
        [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);

    new void ResetUniqueIds();

    new int ObjectsCount();

    new int ObjectsCount_AllLevels();

    new void MoveObjectToIndex([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argIndex);

    new void MoveObjectToEnd([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

    new void MoveObjectToBeginning([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

    new void MoveObjectBehindReference([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove,
        [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);

    new void MoveObjectBeforeReference([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove,
        [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);

    new void SetOwnerContainerForFieldObjects();

    /// <summary>
    /// The list is passed as an interface pointer, so the callee acts on the caller's list
    /// instance.
    /// </summary>
    new void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth,
        [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);

    new void AddAllToListForSave(
        [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList,
        [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);

    new void AddAllToListForSave_Additional(
        [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);

    /// <summary>
    /// [In] on these by-value bools changes nothing, because value parameters are already marshaled
    /// inward only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG,
        [In] [MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters,
        [In] [MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);

    /// <summary>
    /// The BSTR is passed by reference, so the callee may replace it, and the replacement is
    /// marshaled back into the caller's string variable after the call.
    /// </summary>
    new int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG,
        [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes,
        [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);

    new void ExportToDebug();

    new void SetOwnerContainerFor([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

    new void BeforeRemoveAsContainedObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    new ISchDocument GetDocument();

    [return: MarshalAs(UnmanagedType.Interface)]
    new ISchDocument GetOwnerDocumentExt();

    new void CopyUniqueIds([In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);

    new void DestroyObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_SchDataModel.ISchDataObject GetSchDataObject();

    new void SetIndexAtDeletion(int argIndex);

    new int GetIndexAtDeletion();

    new void BeforePlacing();

    new void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);

    /// <summary>
    /// TLocation is a struct passed and returned by value, so its layout has to agree with the
    /// native side.
    /// </summary>
    new rt_basic.TLocation GetState_Location();

    /// <summary>
    /// Colors cross as 32-bit unsigned values; the interface applies no conversion to them.
    /// </summary>
    new uint GetState_Color();

    new uint GetState_AreaColor();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Selection();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_EnableDraw();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Disabled();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Dimmed();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Thickened();

    new int GetState_OwnerPartId();

    new byte GetState_OwnerPartDisplayMode();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_LiveHighlightValue();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_PopupString();

    new RT_Workspace.TErrorKind GetState_ErrorKind();

    new uint GetState_ErrorColor();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_DisplayError();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ErrorString();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_CompilationMasked();

    new byte GetState_SelectionMemoryFlags();

    /// <summary>
    /// argMemoryIndex is a plain int, and the contract itself places no range on it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InSelectionMemory(int argMemoryIndex);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_EnableAddToHotSpots();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ContextHelpTopicName();

    new int GetState_UnionIndex();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_GraphicallyLocked();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InPlacementMode();

    new void SetState_Location(rt_basic.TLocation argLocation);

    new void SetState_Color(uint argColor);

    new void SetState_AreaColor(uint argColor);

    new void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

    new void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

    new void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

    new void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

    new void SetState_Thickened([MarshalAs(UnmanagedType.I1)] bool argB);

    new void SetState_OwnerPartId(int argValue);

    new void SetState_OwnerPartDisplayMode(byte argValue);

    new void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

    new void SetState_ErrorColor(uint argValue);

    new void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetState_ErrorString([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetState_SelectionMemoryFlags(byte argValue);

    new void SetState_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetState_UnionIndex(int argValue);

    new void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool ChangesEffectOwnerContainer();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_OwnDisableStatus();

    new void SetState_xSizeySize();

    new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

    /// <summary>
    /// The rectangle struct is returned by value, with the same layout requirement as TLocation.
    /// </summary>
    new Basic.TCoordRect GetState_OwnBoundingRectangle();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasOwnBoundingRectangle();

    new void GraphicallyInvalidate();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_LocationString();

    new rt_basic.TLocation GetState_CenterLocation();

    new void ResetErrorFields();

    /// <summary>
    /// The center travels by value as a struct, and the rotation choice as an enum integer.
    /// </summary>
    new void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);

    new void MoveByXY(int argX, int argY);

    new void MoveToXY(int argX, int argY);

    new void Mirror(rt_basic.TLocation argxis);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);

    new void InitiatePlacementProcess(
        [In] [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

    new void FinalizePlacementProcess(
        [In] [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

    new void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)] bool argB);

    new void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1)] bool argValue, rt_basic.TLocation argLocation);

    new void ShiftPositionByXY(int argX, int argY);

    new void UpdateHighlightedSpots();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool CanDragWires();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsBusObject();

    new void MarkFontEntryInFontTable();

    new void MarkStyleEntryInStyleTable();

    new void AfterUndoRedoPlace();

    new void AfterUndoRedoModify();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool CanDelete();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Import_FromUserInPhysicalDocument();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsEditableInPhysicalDocument();

    new void InvalidateBoundsRect([MarshalAs(UnmanagedType.I1)] bool argWithChildren);

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetHash();

    new void PushOwnerContainer();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool PopOwnerContainer();

    new void SaveStateBeforeScrapCompile();

    new void ClearScrapCompileChanges();

    new void RegisterDefaultParameters();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsControlHit(rt_basic.TLocation argLocation, int argTolerance);

    /// <summary>
    /// Both interface arguments go in as raw COM pointers next to the by-value location struct.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ProcessControlsHit(rt_basic.TLocation argLocation,
        [In] [MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument,
        [In] [MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsOnSchematicBlock();

    /// <summary>
    /// These corner, line style, width and fill members still come before this interface's own
    /// members, so their relative order is part of the layout too.
    /// </summary>
    new void SetState_Corner(rt_basic.TLocation argLocation);

    new void SetState_LineStyle(Rt_Schematic.TLineStyle argValue);

    new void SetState_LineWidth(Rt_Schematic.TSize argSize);

    new void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argB);

    new void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);

    new rt_basic.TLocation GetState_Corner();

    new Rt_Schematic.TLineStyle GetState_LineStyle();

    new Rt_Schematic.TSize GetState_LineWidth();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsSolid();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Transparent();

    /// <summary>
    /// TSizeChangeDirection is unqualified, so it resolves within the SCHInterfaces namespace or
    /// the imported namespaces.
    /// </summary>
    new void SetState_SizeChanged(rt_basic.TLocation argNewLocation, rt_basic.TLocation argSecondCorner,
        TSizeChangeDirection argSizeChangeDirection);

    new void SetState_IppSizeChanged(rt_basic.TLocation argNewLocation, rt_basic.TLocation argSecondCorner,
        TSizeChangeDirection argSizeChangeDirection);

    /// <summary>
    /// First member declared only here, without new: its slot follows every redeclared base member,
    /// and placing anything above it would shift the slots callers expect.
    /// </summary>
    void SetState_Collapsed([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetState_Collapsed();

    /// <summary>
    /// Last slot; it returns a TCoordRect by value, like GetState_OwnBoundingRectangle.
    /// </summary>
    Basic.TCoordRect GetState_CollapseButtonRectangle();
}
