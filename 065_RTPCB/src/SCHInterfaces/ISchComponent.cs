/*
 * Declares the COM contract for a schematic component as one flat vtable. It covers ownership and
 * copying inside a container tree, placement, drawing and error state, geometry, and the parameter
 * list. After those come parts, display modes, pins, implementations, aliases and the library
 * link. Under .NET COM interop a derived interface's vtable does not include the members of its
 * base interfaces, so the inherited slots are declared again here so that native callers can reach
 * them all through this one pointer. Every slot natively returns an HRESULT: a declared return
 * value travels as a trailing out argument, and a failing HRESULT reaches managed callers as an
 * exception. Booleans cross as one byte and strings as BSTRs throughout, so the native side must
 * use the same widths.
 */
using System;
using System.Runtime.InteropServices;
using RT_SafeInterfaceList;
using Rt_Schematic;
using RT_Workspace;
using RT_SchDataModel;
using Basic;
using System.Drawing;
using rt_basic;

namespace SCHInterfaces
{
    /// <summary>
    /// A schematic component: parts, display modes, pins, implementations and library link. The
    /// container, graphical object and parameter group slots come first. The slots are the ones that
    /// ISchHarnessComponent repeat for this interface, in the same order. Members are COM vtable slots
    /// in declaration order, so the order must not change.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchComponent : IParametrizedGroup, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// Slots from here through AfterPlacing deal with identity, ownership, copying and saving
        /// within the container tree. The two ushort fields hold 0 to 65535 and the two int fields
        /// hold any 32-bit value. Their getters sit in separate slots further down, so a type
        /// change must be made to both halves of each pair.
        /// </summary>
        void SetState_GeneralField(ushort argValue);
        void SetState_GeneralField2(ushort argValue);
        void SetState_LongGeneralField(int argValue);
        void SetState_LongGeneralField2(int argValue);
        /// <summary>
        /// The object crosses as an interface pointer, so a null reference goes over as a null
        /// pointer. The matching getter uses the same interface marshaling, so a null pointer comes
        /// back as null.
        /// </summary>
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// I1 replaces the two-byte VARIANT_BOOL that COM interop uses for bool by default, so
        /// native code must read and write a single byte here. Coming back, any nonzero byte
        /// becomes true.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// [In] with BStr sends a BSTR built for the call that is never copied back into the
        /// managed string. A null string crosses as a null BSTR.
        /// </summary>
        void SetState_Text([MarshalAs(UnmanagedType.BStr)][In] string argValue);
        void SetState_TextForFindReplace([MarshalAs(UnmanagedType.BStr)][In] string argValue);
        void SetState_IndexInSheetForSave(int argValue);
        void SetState_OwnerIndexForSave(int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion(int argValue);
        void SetState_UniqueId([MarshalAs(UnmanagedType.BStr)][In] string argS);
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The identifier comes back by value with default struct marshaling and no MarshalAs, so
        /// the managed and native layouts of TObjectId must agree field for field.
        /// </summary>
        TObjectId GetState_ObjectId();
        /// <summary>
        /// The five container getters return interface pointers. A null pointer from the
        /// implementation arrives as a null reference rather than as an exception, so callers
        /// walking up the tree must test each result.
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
        /// <summary>
        /// The lookup is by name, and a miss can only be reported through a null interface, because
        /// the slot has no other way to signal it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName([MarshalAs(UnmanagedType.BStr)][In] string argName);
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_ParameterCount();
        /// <summary>
        /// For a BStr return the implementation allocates the BSTR, and the marshaler copies it
        /// into a managed string and frees the native copy, so callers never release it themselves.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString();
        [return: MarshalAs(UnmanagedType.U2)]
        ushort GetState_GeneralField();
        [return: MarshalAs(UnmanagedType.U2)]
        ushort GetState_GeneralField2();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_LongGeneralField();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_LongGeneralField2();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalObjectField();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAccessible();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TextForFindReplace();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_IndexInSheetForSave();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_OwnerIndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnerIndexForSaveAdditionalList();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_IndexAtDeletion();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalContainer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnoreOnLoad();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditable();
        /// <summary>
        /// This setter sits among the getters rather than with the other setters above. Because
        /// slots follow declaration order, moving it next to its siblings would shift every later
        /// slot by one and send native calls to the wrong method.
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
        /// The three replicate slots take no arguments and return a container interface. Whatever
        /// they produce arrives only through that returned pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal();
        /// <summary>
        /// The copy and restore slots take the other container as an [In] interface pointer that is
        /// only borrowed for the call. Their void return means any outcome must be read back
        /// through later state getters.
        /// </summary>
        void I_RestoreFromCopy([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argContainer);
        /// <summary>
        /// A plain int with no MarshalAs still crosses as a 4-byte value, so this slot has the same
        /// native width as the I4-attributed counts.
        /// </summary>
        int I_IndexOfObject([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject);
        void AddContainedObject([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject);
        void RemoveContainedObject([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject);
        /// <summary>
        /// The insert position is an unrestricted 32-bit int. Nothing in the signature limits it to
        /// the current child count, so any bound check belongs to the implementation.
        /// </summary>
        void InsertObjectAt([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject, int argi);
        void RestoreOriginal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject);
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// The object set is passed by reference with [In]. That tells the marshaler not to copy a
        /// marshaled copy of the set back into the caller's variable after the call.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
        /// <summary>
        /// The unit system uses default marshaling, and the two flags that follow are one-byte
        /// booleans. Both flags have the same type, so swapping them at a call site still compiles.
        /// </summary>
        void SetState_Default(TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
        /// <summary>
        /// The parameterless and the three-argument AddParameter each take their own slot, in this
        /// order. C# chooses between them by arguments, but native code sees two separate entries,
        /// so reordering them would exchange their behaviour for native callers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter(TParameterType argParamType, [MarshalAs(UnmanagedType.BStr)][In] string argName, [MarshalAs(UnmanagedType.BStr)][In] string argValue);
        void RemoveParameter([MarshalAs(UnmanagedType.Interface)][In] ISchParameter argParameter);
        /// <summary>
        /// The import slots, together with the separate pre- and post-processing hooks below,
        /// return or take only flags. This contract itself enforces no calling order among them.
        /// </summary>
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
        /// Two BSTR inputs and a one-byte flag go in and nothing comes back, so any resulting
        /// change is visible only through later reads of the object's state.
        /// </summary>
        void IncrementString([MarshalAs(UnmanagedType.BStr)][In] string argIncStringA, [MarshalAs(UnmanagedType.BStr)][In] string argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);
        void ResetUniqueIds();
        [return: MarshalAs(UnmanagedType.I4)]
        int ObjectsCount();
        [return: MarshalAs(UnmanagedType.I4)]
        int ObjectsCount_AllLevels();
        /// <summary>
        /// The move slots from here down take the object to move as an interface pointer. The index
        /// form again accepts any 32-bit int.
        /// </summary>
        void MoveObjectToIndex([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject, int argIndex);
        void MoveObjectToEnd([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject);
        void MoveObjectToBeginning([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObject);
        /// <summary>
        /// The object to move comes first and the reference object second. Both are
        /// IBasicContainer, so a swapped call compiles and must be caught by reading the call site.
        /// </summary>
        void MoveObjectBehindReference([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObjectToMove, [MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argReferenceObject);
        void MoveObjectBeforeReference([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argObjectToMove, [MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        /// <summary>
        /// The slot returns nothing, so its results can only come back through the
        /// ISafeInterfaceList that the caller creates, passes in and keeps owning.
        /// </summary>
        void GetIteratedObjects(TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// The old-objects list comes first and the new-objects list second. Both have the same
        /// type, so a swapped pair compiles silently.
        /// </summary>
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// The two [In] flags are positional one-byte booleans of the same type, so passing them in
        /// the wrong order compiles without complaint.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)][In] bool argSkipServerParameters, [MarshalAs(UnmanagedType.I1)][In] bool argIgnoreUndoRedoAttributes);
        /// <summary>
        /// The description string is passed as a pointer to a BSTR in both directions. The
        /// implementation may replace it, and the marshaler writes the new value back into the
        /// caller's variable, separately from the 32-bit int that is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);
        void ExportToDebug();
        void SetOwnerContainerFor([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argContainer);
        void BeforeRemoveAsContainedObject();
        /// <summary>
        /// The two document getters are distinct slots with the same return type. Exchanging their
        /// order would swap which one native callers reach.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetOwnerDocumentExt();
        void CopyUniqueIds([MarshalAs(UnmanagedType.Interface)][In] IBasicContainer argSourceContainer);
        void DestroyObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SchDataModel.ISchDataObject GetSchDataObject();
        /// <summary>
        /// This pair occupies its own two slots, separate from SetState_IndexAtDeletion and
        /// GetState_IndexAtDeletion above, and all four must stay where they are.
        /// </summary>
        void SetIndexAtDeletion(int argIndex);
        int GetIndexAtDeletion();
        /// <summary>
        /// The before and after placing hooks are separate slots. The one-byte flag on the second
        /// lets the caller pass whether placement was cancelled.
        /// </summary>
        void BeforePlacing();
        void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);
        /// <summary>
        /// Slots from here through IsOnSchematicBlock cover location, colour, drawing and error
        /// flags, selection, geometry and hit testing. TLocation comes back by value, so its layout
        /// must match on both sides.
        /// </summary>
        rt_basic.TLocation GetState_Location();
        /// <summary>
        /// Colours cross as U4, so the full 32-bit unsigned value passes through unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U4)]
        uint GetState_Color();
        [return: MarshalAs(UnmanagedType.U4)]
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
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_OwnerPartId();
        /// <summary>
        /// The owner's display mode is a single byte (0 to 255), the same width as the component's
        /// own display-mode slots further down, while the owner part id beside it is a full int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        byte GetState_OwnerPartDisplayMode();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LiveHighlightValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PopupString();
        /// <summary>
        /// The I4 attribute forces this enum to cross as a 4-byte integer. The matching setter
        /// below has no attribute and uses the enum's default marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        RT_Workspace.TErrorKind GetState_ErrorKind();
        [return: MarshalAs(UnmanagedType.U4)]
        uint GetState_ErrorColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ErrorString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();
        [return: MarshalAs(UnmanagedType.U1)]
        byte GetState_SelectionMemoryFlags();
        /// <summary>
        /// The memory index is a full int, while the flags getter above returns a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argMemoryIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableAddToHotSpots();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ContextHelpTopicName();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_UnionIndex();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPlacementMode();
        /// <summary>
        /// The setters follow in the same order as the getters above. Because slot positions are
        /// fixed, any new state pair has to be added after the last member rather than here.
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
        void SetState_OwnerPartDisplayMode([MarshalAs(UnmanagedType.U1)] byte argValue);
        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
        void SetState_ErrorColor([MarshalAs(UnmanagedType.U4)] uint argValue);
        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ErrorString([MarshalAs(UnmanagedType.BStr)][In] string argValue);
        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SelectionMemoryFlags([MarshalAs(UnmanagedType.U1)] byte argValue);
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
        /// The rectangle comes back by value. HasOwnBoundingRectangle is the separate slot that
        /// reports whether this object has one of its own.
        /// </summary>
        TCoordRect GetState_OwnBoundingRectangle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnBoundingRectangle();
        void GraphicallyInvalidate();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LocationString();
        rt_basic.TLocation GetState_CenterLocation();
        void ResetErrorFields();
        /// <summary>
        /// The rotation takes a centre location and a TRotationBy90 step, both by value.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, TRotationBy90 arg);
        /// <summary>
        /// MoveByXY, MoveToXY and ShiftPositionByXY all take two ints with X first and Y second. A
        /// call to the wrong one compiles, so the name is the only guard.
        /// </summary>
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        void Mirror(rt_basic.TLocation argxis);
        /// <summary>
        /// The parameter text goes in as a BSTR, and the one-byte result is the only feedback this
        /// slot gives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
        /// <summary>
        /// Initiate and finalize placement each take the graphical object as an [In] interface
        /// pointer borrowed for the call.
        /// </summary>
        void InitiatePlacementProcess([MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
        void FinalizePlacementProcess([MarshalAs(UnmanagedType.Interface)][In] IGraphicalObject argGraphicalObject);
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
        /// Push returns nothing while Pop returns a one-byte flag, so only the pop side can report
        /// an outcome to the caller.
        /// </summary>
        void PushOwnerContainer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PopOwnerContainer();
        void SaveStateBeforeScrapCompile();
        void ClearScrapCompileChanges();
        void RegisterDefaultParameters();
        /// <summary>
        /// The tolerance is explicitly a 4-byte int, passed next to a by-value location.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit(rt_basic.TLocation argLocation, [MarshalAs(UnmanagedType.I4)] int argTolerance);
        /// <summary>
        /// The hit test also receives the document and the graphical view as borrowed interface
        /// pointers, so the caller must hold both for the duration of the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit(rt_basic.TLocation argLocation, [MarshalAs(UnmanagedType.Interface)][In] ISchDocument argISchDocument, [MarshalAs(UnmanagedType.Interface)][In] ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();
        /// <summary>
        /// Slots from here through AddImageParameter operate on the parameter list as a whole.
        /// </summary>
        void RemoveAllParameters();
        /// <summary>
        /// Results come back only through the caller-supplied list, because the slot returns
        /// nothing.
        /// </summary>
        void GetState_AllParameters([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        void ResetAllSchParametersPosition();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Parameters();
        void OffsetParameters_Default();
        /// <summary>
        /// The new parameter is delivered through an out interface slot that the implementation
        /// fills. If it leaves the slot empty, the managed variable receives null, separately from
        /// the one-byte result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddImageParameter([MarshalAs(UnmanagedType.BStr)][In] string argName, [MarshalAs(UnmanagedType.BStr)][In] string argValue, [MarshalAs(UnmanagedType.Interface)]out ISch_Parameter argParameter);
        /// <summary>
        /// From here on, the slots belong to the component itself. Display mode is a byte, while
        /// the count setter below takes an int: a count of 300 fits that argument, yet modes
        /// numbered 256 and up cannot be passed to byte-based slots such as DeleteDisplayMode or
        /// GetState_CustomDisplayModeName.
        /// </summary>
        void SetState_DisplayMode([MarshalAs(UnmanagedType.U1)] byte argValue);
        void SetState_DisplayModeCount_Check([MarshalAs(UnmanagedType.I4)] int argValue);
        void SetState_ShowHiddenPins([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DisplayFieldNames([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Part id and part count cross as I4. The _NoCheck forms further down are separate slots,
        /// and this interface does not link them to these.
        /// </summary>
        void SetState_CurrentPartID([MarshalAs(UnmanagedType.I4)] int argValue);
        void SetState_PartCount_CheckValidity([MarshalAs(UnmanagedType.I4)] int argValue);
        /// <summary>
        /// Orientation setting has a second slot, SetState_OrientationWithoutRotating, further
        /// down. Both take the same enum, so picking one over the other is the caller's choice.
        /// </summary>
        void SetState_Orientation(TRotationBy90 argValue);
        void SetState_DesignatorLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PartIdLocked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PinsMoveable([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_PinColor([MarshalAs(UnmanagedType.U4)] uint argValue);
        void SetState_OverideColors([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IsMirrored([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ShowHiddenFields([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ComponentKind(RT_Workspace.TComponentKind argValue);
        void SetState_LibraryPath([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SourceLibraryName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_DatabaseTableName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_UseLibraryName([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_UseDBTableName([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_DesignItemId([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SymbolReference([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_LibReference([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SheetPartFileName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_TargetFileName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ComponentDescription([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_AliasAsText([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The alias index is an int paired with a BSTR value. GetState_AliasCount and
        /// GetState_AliasAt read the same indexed collection back.
        /// </summary>
        void SetState_AliasAt([MarshalAs(UnmanagedType.I4)] int argi, [MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_FilePosition([MarshalAs(UnmanagedType.I4)] int argValue);
        void SetState_FromDatabaseParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
        void SetState_FromDesignLibraryParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
        void SetState_VariantOption([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IVariantOption argValue);
        void SetState_IsUserConfigurable([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The GUID values cross as BSTR strings rather than System.Guid, so the marshaling layer
        /// does no format checking on them.
        /// </summary>
        void SetState_VaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_RevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SymbolVaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SymbolItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SymbolRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SmartUpdateParams([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The custom name is keyed by a one-byte display mode, and GetState_CustomDisplayModeName
        /// reads it back with the same key width.
        /// </summary>
        void SetState_CustomDisplayModeName([MarshalAs(UnmanagedType.U1)] byte argDisplayMode, [MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.U1)]
        byte GetState_DisplayMode();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_DisplayModeCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowHiddenPins();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayFieldNames();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_CurrentPartID();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_PartCount();
        /// <summary>
        /// Orientation comes back as a 4-byte integer because of I4, even though its setter above
        /// uses default enum marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        TRotationBy90 GetState_Orientation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DesignatorLocked();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PartIdLocked();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PinsMoveable();
        [return: MarshalAs(UnmanagedType.U4)]
        uint GetState_PinColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OverideColors();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMirrored();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowHiddenFields();
        [return: MarshalAs(UnmanagedType.I4)]
        RT_Workspace.TComponentKind GetState_ComponentKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryPath();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SourceLibraryName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DatabaseTableName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseLibraryName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseDBTableName();
        /// <summary>
        /// RT_Library is not among this file's using directives, so this enum type has to stay
        /// fully qualified here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        RT_Library.TLibIdentifierKind GetState_LibIdentifierKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibraryIdentifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DesignItemId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolReference();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LibReference();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SheetPartFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TargetFileName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ComponentDescription();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AliasAsText();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_AliasCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AliasAt([MarshalAs(UnmanagedType.I4)] int argi);
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_FilePosition();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConfiguratorName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsUserConfigurable();
        /// <summary>
        /// The three implementation lookups return interface pointers. A miss can only appear as
        /// null, since no other result channel exists.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IImplementation GetState_ImplementationByModelName([MarshalAs(UnmanagedType.BStr)][In] string argS);
        [return: MarshalAs(UnmanagedType.Interface)]
        IImplementation GetState_ImplementationByModelNameAndType([MarshalAs(UnmanagedType.BStr)][In] string argModelName, [MarshalAs(UnmanagedType.BStr)][In] string argModelType);
        [return: MarshalAs(UnmanagedType.Interface)]
        IImplementation GetState_ImplementationCurrentByModelType([MarshalAs(UnmanagedType.BStr)][In] string argModelType);
        [return: MarshalAs(UnmanagedType.Interface)]
        IDesignator GetState_Designator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_Comment();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IVariantOption GetState_VariantOption();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolRevisionGUID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HasOnlyCurrentPartInfo();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SaveItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SaveVaultGUID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SmartUpdateParams();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CustomDisplayModeName([MarshalAs(UnmanagedType.U1)] byte argDisplayMode);
        /// <summary>
        /// Aliases can be removed either by string or by int position through separate slots, and
        /// Alias_Clear empties them without arguments.
        /// </summary>
        void Alias_Add([MarshalAs(UnmanagedType.BStr)] string argS);
        void Alias_Remove([MarshalAs(UnmanagedType.BStr)] string argS);
        void Alias_Delete(int argi);
        void Alias_Clear();
        /// <summary>
        /// DeletePart takes an int id while DeleteDisplayMode takes a byte mode, so the two deletes
        /// have different value ranges.
        /// </summary>
        void AddPart();
        void AddDisplayMode();
        void DeletePart(int argPartId);
        void DeleteDisplayMode(byte argMode);
        /// <summary>
        /// The set of modes to keep or drop is passed in as an IBits interface that the caller
        /// supplies.
        /// </summary>
        void PurgeUnusedDisplayModes([MarshalAs(UnmanagedType.Interface)] IBits argBits);
        [return: MarshalAs(UnmanagedType.BStr)]
        string FullPartDesignator(int argPartId);
        /// <summary>
        /// These _NoCheck setters sit in their own slots, apart from the checking setters above.
        /// The interface does not tie the two families together, so the caller decides which path a
        /// value takes.
        /// </summary>
        void SetState_CurrentPartID_NoCheck([MarshalAs(UnmanagedType.I4)] int argValue);
        void SetState_PartCount_NoCheck([MarshalAs(UnmanagedType.I4)] int argPartCount);
        void SetState_DisplayModeCount_NoCheck([MarshalAs(UnmanagedType.I4)] int argCount);
        /// <summary>
        /// Another component is passed in as the source of display modes, borrowed for the call.
        /// </summary>
        void AddDisplayModesFromReference_Symbol([MarshalAs(UnmanagedType.Interface)] ISchComponent argSymbol);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CanIncrementCurrentPartID();
        void IncrementCurrentPartID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSubPartImplementedForDisplayMode(int argSubPartId, [MarshalAs(UnmanagedType.I4)] int argDisplayMode);
        /// <summary>
        /// Only this pin count carries an explicit I4. The ones below return plain int, which
        /// crosses with the same 4-byte width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_PinsForAllParts_ForCurrentMode_Count();
        int GetState_PinsForPart_ForCurrentMode_Count(int argPartId);
        int GetState_PinsForPartId_ForMode_Count(int argPartId, byte argMode);
        int GetState_PinsByDesignator_ForAllModes_Count([MarshalAs(UnmanagedType.BStr)] string argPinDes);
        int GetState_PinsForAllParts_ForMode_Count(byte argMode);
        /// <summary>
        /// The pin is selected by a bare int index. Nothing in the signature ties that index to any
        /// of the count slots above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchPin GetState_Pins_Pin(int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchPin GetState_PinByDesignator_ForCurrentMode([MarshalAs(UnmanagedType.BStr)] string argPinDesignator);
        void SetHiddenNetForHiddenPins();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_NewPinDesignator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetShowHiddenPins();
        /// <summary>
        /// Like AddParameter, the two AddImplementation overloads below occupy consecutive slots
        /// whose order native callers depend on.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int ImplementationCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IImplementation AddImplementation();
        [return: MarshalAs(UnmanagedType.Interface)]
        IImplementation AddImplementation([MarshalAs(UnmanagedType.BStr)] string argModelName, [MarshalAs(UnmanagedType.BStr)] string argModelType, [MarshalAs(UnmanagedType.BStr)] string argDescription);
        void RemoveAllImplementations();
        void RemoveImplementation([MarshalAs(UnmanagedType.Interface)] IImplementation argnImplementation);
        void ValidateImplementationsCurrentState();
        void GetState_AllImplementations([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// Both list-filling lookups return nothing and deliver matches only through the caller's
        /// list. The name comes before the type in the second one.
        /// </summary>
        void GetState_ImplementationsByModelType([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList, [MarshalAs(UnmanagedType.BStr)] string argModelType);
        void GetState_ImplementationsByModelNameAndType([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList, [MarshalAs(UnmanagedType.BStr)] string argModelName, [MarshalAs(UnmanagedType.BStr)] string argModelType);
        void RemoveAndFreeDefinerFromAllImplementations([MarshalAs(UnmanagedType.BStr)] string argDesignator_Interface);
        void RebuildCurrentImplementationsList();
        void LockImplementationsIfIntegrated();
        void UnlockAllImplementations();
        /// <summary>
        /// The rotate and mirror variants below take the same location and enum arguments as
        /// RotateBy90 and Mirror. The Autopos forms add one [In] one-byte flag.
        /// </summary>
        void RotateBy90DontMoveParams(rt_basic.TLocation argCenter, TRotationBy90 arg);
        void RotateBy90DontMoveAutoposParams(rt_basic.TLocation argCenter, TRotationBy90 arg, [MarshalAs(UnmanagedType.I1)][In] bool argSkipComplexText);
        void MirrorDontMoveParams(rt_basic.TLocation argxis);
        void MirrorDontMoveAutoposParams(rt_basic.TLocation argxis, [MarshalAs(UnmanagedType.I1)][In] bool argSkipComplexText);
        void UpdatePrimitivesAccessibility();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsIntegratedComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMultiPartComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InSheet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InLibrary();
        void SetCommentForLoad([MarshalAs(UnmanagedType.Interface)] ISchParameter argComment);
        [return: MarshalAs(UnmanagedType.BStr)]
        string PartIdString(int argPartId);
        /// <summary>
        /// In the three CopyTo slots the argument is the destination component, passed as an [In]
        /// interface pointer.
        /// </summary>
        void CopyTo_ImplementationsOnly([MarshalAs(UnmanagedType.Interface)][In] ISchComponent argComponent);
        void CopyTo_PrimitivesOnly([MarshalAs(UnmanagedType.Interface)][In] ISchComponent argComponent);
        void CopyTo_ParametersOnlyForLibUpdate([MarshalAs(UnmanagedType.Interface)][In] ISchComponent argComponent, [MarshalAs(UnmanagedType.Interface)][In] RT_Workspace.IUpdateParameterOptions argUpdateParameterOptions);
        /// <summary>
        /// The saved design item id and the options interface are inputs only, and the one-byte
        /// flag sits between them.
        /// </summary>
        void UpdateComponentFromLibrary([MarshalAs(UnmanagedType.BStr)][In] string argSaveDesignItemID, [MarshalAs(UnmanagedType.I1)] bool argQuiet, [MarshalAs(UnmanagedType.Interface)][In] RT_Workspace.IUpdateParameterOptions argUpdateParameterOptions);
        /// <summary>
        /// Both reference-update slots return a one-byte result. The full form also takes a command
        /// manager interface that the caller supplies.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdatePartFromReferenceFull([MarshalAs(UnmanagedType.Interface)][In] ISchComponent argReferencePart, [MarshalAs(UnmanagedType.Interface)][In] RT_Workspace.IUpdateParameterOptions argUpdateParameterOptions, [MarshalAs(UnmanagedType.Interface)][In] ISchCommandManagerExt argCmdManager);
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdatePartFromReferenceSymbol([MarshalAs(UnmanagedType.Interface)][In] ISchComponent argReferencePart, [MarshalAs(UnmanagedType.I1)] bool argUpdateComponentKind, [MarshalAs(UnmanagedType.Interface)][In] RT_Workspace.IUpdateParameterOptions argUpdateParameterOptions);
        /// <summary>
        /// Both conversions return a new sheet-symbol interface. The second takes a pin-to-port
        /// name transform as a borrowed [In] pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchSheetSymbol CopyAsSheetSymbol();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchSheetSymbol ConvertToSheetSymbol([MarshalAs(UnmanagedType.Interface)][In] ITransformPinNameToPortName argTransformPinNameToPortName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Allow_SwapToPart(int argPartId);
        void SetCommentToLibRefIfNecessary();
        void ResetReferenceLocation();
        void ResetOrientation();
        void AddConfiguratorNameIfNecessary();
        void ConvertLibraryData_OldToNew();
        void SetState_OrientationWithoutRotating(TRotationBy90 argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string SuggestedSearchKeywords();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConfigurationParameters();
        void SetState_ConfigurationParameters([MarshalAs(UnmanagedType.BStr)] string argValue);
        void ResetDesignator();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchComponent GetState_VariantComponent();
        /// <summary>
        /// The variant component is set from a library link interface. GetState_VariantComponent
        /// and GetState_HasVariantComponent read it back through separate slots.
        /// </summary>
        void SetVariantComponentFromLibLink([MarshalAs(UnmanagedType.Interface)][In] RT_Workspace.IComponentLibraryLink argLibraryLink);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HasVariantComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SelectedInLibrary();
        void SetState_SelectedInLibrary([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both arguments are BSTR strings of the same type, with the parameters text first and the
        /// name second, so a swapped call compiles.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UserParameterExists([MarshalAs(UnmanagedType.BStr)] string argParameters, [MarshalAs(UnmanagedType.BStr)] string argParameterName);
        void DeleteInactivePartPrimitives();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetAllPinCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool TrySetCurrentFootprintFromParameters([MarshalAs(UnmanagedType.BStr)][In] string argParameters);
        void PrepareForPlacingFromDesignLibrary([MarshalAs(UnmanagedType.BStr)][In] string argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDifferentFrom([MarshalAs(UnmanagedType.Interface)] ISchComponent argOriginalComponent);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGenericComponent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_GenericComponentTemplateGuid();
        void SetState_GenericComponentTemplateGuid([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IAlternatePinFunctionHover GetState_AlternatePinFunctionHover();
        [return: MarshalAs(UnmanagedType.I4)]
        int GetState_MatchingSubcircuitsCount();
        void SetState_MatchingSubcircuitsCount(int argValue);
        /// <summary>
        /// GetState_PlacementMode and SetState_PlacementMode are separate slots from
        /// GetState_InPlacementMode and SetState_InPlacementMode above, and all of them must keep
        /// their positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PlacementMode();
        void SetState_PlacementMode([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSubcircuitEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSubcircuitCapable();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchControl GetSubcircuitControl();
        void Placed();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AssignedKeyComponent();
        void SetState_AssignedKeyComponent([MarshalAs(UnmanagedType.BStr)][In] string argKeyComponentUniqueId);
        void SetToFirstImplementedSubpart();
        void AdjustSizeForPinFunctions();
        /// <summary>
        /// This is the final slot, so new members can go after it without moving any existing slot.
        /// The rectangle comes back by value.
        /// </summary>
        TCoordRect ComponentRectangle();
    }
}
