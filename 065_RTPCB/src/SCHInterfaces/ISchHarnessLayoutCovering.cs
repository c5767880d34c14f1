/*
 * Declares the COM contract through which managed code drives a harness layout covering object
 * held on the native side. Because the interface derives from IUnknown, .NET lays out its vtable
 * purely in declaration order and ignores the C# base interfaces, so the members of
 * IGraphicalObject and IBasicContainer are declared again here ahead of the covering members. Any
 * reordering, insertion or removal shifts every later slot and calls the wrong native method, so
 * new members belong at the end. Strings cross as BSTRs, bools as single bytes and object
 * references as COM interface pointers, as the attributes below specify.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// Interface for harness covering
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("80F49AFD-FC0B-455C-BA04-435AA6B71032")]
    public interface ISchHarnessLayoutCovering : IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// The ushort needs no marshalling attribute and crosses as a plain 16-bit value, so only 0
        /// to 65535 can be stored; GetState_GeneralField reads the same field back.
        /// </summary>
        void SetState_GeneralField(UInt16 argValue);

        void SetState_GeneralField2(UInt16 argValue);

        /// <summary>
        /// A signed 32-bit value, so unlike the ushort general fields it can hold negatives;
        /// GetState_LongGeneralField reads it back.
        /// </summary>
        void SetState_LongGeneralField(System.Int32 argValue);

        void SetState_LongGeneralField2(System.Int32 argValue);

        /// <summary>
        /// The object crosses as a COM interface pointer; a null reference is sent as a null
        /// pointer.
        /// </summary>
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);

        /// <summary>
        /// UnmanagedType.I1 sends the flag as one byte instead of the default four-byte Win32 BOOL,
        /// and the native slot expects one byte, so the attribute must stay on every bool in this
        /// interface.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// With [In] and BStr the marshaller builds a temporary BSTR from the managed string for
        /// the call and frees it afterwards; nothing the callee does to it comes back to the
        /// caller.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_TextForFindReplace([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_IndexInSheetForSave(System.Int32 argValue);

        void SetState_OwnerIndexForSave(System.Int32 argValue);

        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_IndexAtDeletion(System.Int32 argValue);

        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] System.String argS);

        /// <summary>
        /// This parameter has no [In], unlike SetState_UniqueId, but a by-value string defaults to
        /// in-only, so both pass the same way.
        /// </summary>
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);

        Rt_Schematic.TObjectId GetState_ObjectId();

        /// <summary>
        /// The runtime wraps the returned pointer in a runtime callable wrapper that manages the
        /// COM reference count; a null pointer comes back as null.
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

        /// <summary>
        /// The result is read as a single byte, so any non-zero byte from native code counts as
        /// true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsInContainer();

        /// <summary>
        /// The name goes in as a BSTR; the result is a wrapped ISchParameter, or null if the native
        /// side returns a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName([In, MarshalAs(UnmanagedType.BStr)] System.String argName);

        int GetState_ParameterCount();

        /// <summary>
        /// The returned BSTR becomes a managed string, and the marshaller frees the native copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_ParameterString();

        UInt16 GetState_GeneralField();

        UInt16 GetState_GeneralField2();

        System.Int32 GetState_LongGeneralField();

        System.Int32 GetState_LongGeneralField2();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalObjectField();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAccessible();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Text();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_TextForFindReplace();

        System.Int32 GetState_IndexInSheetForSave();

        System.Int32 GetState_OwnerIndexForSave();

        /// <summary>
        /// This reads the flag written by SetState_OwnerIndexForSaveAdditionalList; both ends use
        /// the one-byte form.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnerIndexForSaveAdditionalList();

        System.Int32 GetState_IndexAtDeletion();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalContainer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnoreOnLoad();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditable();

        /// <summary>
        /// This setter sits among the getters and not beside its getter, and it must keep this
        /// place because the slot position decides which native method runs.
        /// </summary>
        void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_UniqueId();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_UniqueIdInReuseBlock();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSchematicBlockObject();

        /// <summary>
        /// The three I_Replicate methods take no arguments and each returns a new container
        /// reference, so a caller gets the replica only from the return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal();

        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal();

        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal();

        void I_RestoreFromCopy([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);

        void I_CopyTo_ForgetOriginal([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

        void I_CopyTo_KeepOriginal([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

        /// <summary>
        /// The index is a signed 32-bit integer, so the native side can use a negative value if it
        /// chooses to.
        /// </summary>
        System.Int32 I_IndexOfObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void AddContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void RemoveContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void InsertObjectAt([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, System.Int32 argi);

        void RestoreOriginal();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void DeleteAll();

        void FreeAllContainedObjects();

        /// <summary>
        /// The set goes by reference, so native code gets its address; [In] limits any copying the
        /// marshaller does to the inbound direction, so if a copy is made, changes made by the
        /// callee are not copied back.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref Rt_Schematic.TObjectSet argObjectSet);

        /// <summary>
        /// Two one-byte flags follow the unit system, and their order must match the native
        /// signature because both have the same type and a swap would not be caught at compile
        /// time.
        /// </summary>
        void SetState_Default(Rt_Schematic.TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);

        /// <summary>
        /// COM has no overloading: this overload and the three-argument one below get separate
        /// vtable slots in declaration order, so their position, not their name, picks the native
        /// method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter(Rt_Schematic.TParameterType argParamType, [In, MarshalAs(UnmanagedType.BStr)] System.String argName, [In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void RemoveParameter([In, MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_ReadOnly();

        void PreProcess_Import_FromUser();

        void PostProcess_Import_FromUser();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_IdentifierString();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_DescriptionString();

        void IncrementString([In, MarshalAs(UnmanagedType.BStr)] System.String argIncStringA, [In, MarshalAs(UnmanagedType.BStr)] System.String argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);

        void ResetUniqueIds();

        int ObjectsCount();

        int ObjectsCount_AllLevels();

        void MoveObjectToIndex([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, System.Int32 argIndex);

        void MoveObjectToEnd([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void MoveObjectToBeginning([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void MoveObjectBehindReference([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);

        void MoveObjectBeforeReference([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);

        void SetOwnerContainerForFieldObjects();

        /// <summary>
        /// The method returns nothing, so it can hand back its results only through the
        /// caller-supplied list; the caller creates the list and owns it.
        /// </summary>
        void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);

        /// <summary>
        /// Two separate lists are passed, so old and new objects can be collected into distinct
        /// lists in one call.
        /// </summary>
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);

        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In, MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In, MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);

        /// <summary>
        /// The ref BStr string is in and out: the caller's text is sent as a BSTR, the callee may
        /// replace it, and the new BSTR comes back as a new managed string. The int is returned
        /// separately from that text.
        /// </summary>
        int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref System.String argDiffDescription);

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

        void SetIndexAtDeletion(int argIndex);

        int GetIndexAtDeletion();

        void BeforePlacing();

        void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);

        /// <summary>
        /// TLocation has no marshalling attribute and is returned with the default marshalling for
        /// its type.
        /// </summary>
        rt_basic.TLocation GetState_Location();

        /// <summary>
        /// The colour comes back as an unsigned 32-bit value with no particular format enforced by
        /// this signature.
        /// </summary>
        UInt32 GetState_Color();

        UInt32 GetState_AreaColor();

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

        System.Int32 GetState_OwnerPartId();

        Byte GetState_OwnerPartDisplayMode();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_LiveHighlightValue();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_PopupString();

        RT_Workspace.TErrorKind GetState_ErrorKind();

        UInt32 GetState_ErrorColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_ErrorString();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();

        Byte GetState_SelectionMemoryFlags();

        /// <summary>
        /// The memory slot is chosen by an Int32 index; SetState_InSelectionMemory takes the same
        /// index to write a single slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(System.Int32 argMemoryIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableAddToHotSpots();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_ContextHelpTopicName();

        System.Int32 GetState_UnionIndex();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPlacementMode();

        void SetState_Location(rt_basic.TLocation argLocation);

        void SetState_Color(UInt32 argColor);

        void SetState_AreaColor(UInt32 argColor);

        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Thickened([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_OwnerPartId(Int32 argValue);

        void SetState_OwnerPartDisplayMode(Byte argValue);

        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);

        void SetState_ErrorColor(UInt32 argValue);

        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);

        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_SelectionMemoryFlags(Byte argValue);

        /// <summary>
        /// The index comes first and the one-byte flag second, matching GetState_InSelectionMemory.
        /// </summary>
        void SetState_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UnionIndex(System.Int32 argValue);

        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangesEffectOwnerContainer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnDisableStatus();

        /// <summary>
        /// This method takes no arguments and returns nothing, so whatever it sets must come from
        /// state the object already holds.
        /// </summary>
        void SetState_xSizeySize();

        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        Basic.TCoordRect GetState_OwnBoundingRectangle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnBoundingRectangle();

        void GraphicallyInvalidate();

        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetState_LocationString();

        rt_basic.TLocation GetState_CenterLocation();

        void ResetErrorFields();

        /// <summary>
        /// Rotation is about the given centre, not about the object's own location, and the amount
        /// comes from the TRotationBy90 value.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);

        /// <summary>
        /// This takes relative X and Y offsets, while MoveToXY below takes the same two Int32
        /// arguments as a target; a caller that swaps the two gets no type error.
        /// </summary>
        void MoveByXY(Int32 argX, Int32 argY);

        void MoveToXY(Int32 argX, Int32 argY);

        void Mirror(rt_basic.TLocation argxis);

        /// <summary>
        /// The whole parameter set goes in as one BSTR, and the one-byte result is the only sign of
        /// whether it was applied.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] System.String argParameters);

        void InitiatePlacementProcess([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

        void FinalizePlacementProcess([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

        void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1)] bool argValue, rt_basic.TLocation argLocation);

        void ShiftPositionByXY(Int32 argX, Int32 argY);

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

        /// <summary>
        /// A single byte decides whether child objects are included as well.
        /// </summary>
        void InvalidateBoundsRect([MarshalAs(UnmanagedType.I1)] bool argWithChildren);

        /// <summary>
        /// The hash comes back as a BSTR string, not as a number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        System.String GetHash();

        void PushOwnerContainer();

        /// <summary>
        /// Push takes and returns nothing, while Pop returns a one-byte result, so only the pop
        /// tells the caller anything about the outcome.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PopOwnerContainer();

        void SaveStateBeforeScrapCompile();

        void ClearScrapCompileChanges();

        void RegisterDefaultParameters();

        /// <summary>
        /// The tolerance is a plain Int32 and is not tied to any unit by this signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit(rt_basic.TLocation argLocation, System.Int32 argTolerance);

        /// <summary>
        /// The document and the view are both passed in as interface pointers, so the caller
        /// provides the context for handling the hit.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit(rt_basic.TLocation argLocation, [In, MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In, MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();


        // --------------------------------------------------------
        //
        //	ISch_HarnessLayoutCovering	methods,         
        //
        // --------------------------------------------------------


        void SetState_BorderSize(Rt_Schematic.TSize argValue);

        /// <summary>
        /// The covering-specific members start with SetState_BorderSize, so their slots come after
        /// every redeclared base member; any base member added later would shift all of them.
        /// </summary>
        void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The thickness is a single unsigned byte, so only 0 to 255 can be represented.
        /// </summary>
        void SetState_Thickness(Byte argValue);

        /// <summary>
        /// The start and end distances here are Int32, while the physical variants below are Int64
        /// with their own setters; this signature does not link the two pairs.
        /// </summary>
        void SetState_StartPointDistance(System.Int32 argValue);

        void SetState_EndPointDistance(System.Int32 argValue);

        /// <summary>
        /// The item is placed by an Int32 index together with an ICoveredItem pointer;
        /// GetState_ItemsCount and GetState_Item read the items back by index.
        /// </summary>
        void SetState_Item(System.Int32 argIndex, [In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ICoveredItem argItem);

        /// <summary>
        /// Removal is by object reference, not by index; RemoveAllItems takes no argument.
        /// </summary>
        void RemoveItem([In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ICoveredItem argItem);

        void RemoveAllItems();

        /// <summary>
        /// The start and end points are set through plain methods, not SetState_ names, and
        /// GetStartPoint and GetEndPoint read them back.
        /// </summary>
        void SetStartPoint(rt_basic.TLocation argValue);

        void SetEndPoint(rt_basic.TLocation argValue);

        void SetState_Brush(Rt_Schematic.THarnessBrush argValue);

        void SetState_ComponentKind(RT_Workspace.TComponentKind argValue);

        /// <summary>
        /// Physical distances are 64-bit, so they can hold values beyond the Int32 range of the
        /// plain distances.
        /// </summary>
        void SetState_PhysicalStartPointDistance([In] System.Int64 argValue);

        void SetState_PhysicalEndPointDistance([In] System.Int64 argValue);

        Rt_Schematic.TSize GetState_BorderSize();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();

        Byte GetState_Thickness();

        System.Int32 GetState_StartPointDistance();

        System.Int32 GetState_EndPointDistance();

        /// <summary>
        /// The count is returned as Int32 and is the natural bound when calling GetState_Item by
        /// index.
        /// </summary>
        System.Int32 GetState_ItemsCount();

        /// <summary>
        /// The length is Int32, while GetState_PhysicalLength returns Int64, so the two can differ
        /// in range.
        /// </summary>
        System.Int32 GetState_Length();

        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ICoveredItem GetState_Item(System.Int32 argIndex);

        /// <summary>
        /// The designator and the comment come back as separate interface pointers, a designator
        /// object and a parameter object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDesignator GetState_Designator();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_Comment();

        Rt_Schematic.THarnessBrush GetState_Brush();

        RT_Workspace.TComponentKind GetState_ComponentKind();

        System.Int64 GetState_PhysicalStartPointDistance();

        System.Int64 GetState_PhysicalEndPointDistance();

        System.Int64 GetState_PhysicalLength();

        /// <summary>
        /// The replacement component goes in as an interface pointer, and the one-byte result
        /// reports whether the update was applied.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateFromLibrary([In, MarshalAs(UnmanagedType.Interface)] ISchComponent argNewComponent);

        /// <summary>
        /// Each Add method returns the ICoveredItem it creates as a wrapped pointer, so a caller
        /// that needs the item must keep the return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ICoveredItem AddBundleItem([In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_HarnessBundle argBundle);

        /// <summary>
        /// The first and last pins go in as BSTR strings and not as objects, so they are named by
        /// text.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ICoveredItem AddComponentItem([In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_HarnessComponent argComponent, [In, MarshalAs(UnmanagedType.BStr)] System.String argFirstPin, [In, MarshalAs(UnmanagedType.BStr)] System.String argLastPin);

        [return: MarshalAs(UnmanagedType.Interface)]
        Rt_Schematic.ICoveredItem AddConnectionPointItem([In, MarshalAs(UnmanagedType.Interface)] Rt_Schematic.ISch_HarnessLayoutConnectionPoint argConnectionPoint);

        rt_basic.TLocation GetStartPoint();

        rt_basic.TLocation GetEndPoint();

        /// <summary>
        /// The point is passed by value, and the answer comes back as a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PointInPolygon(rt_basic.TLocation argPoint);

        /// <summary>
        /// BeginUpdate and EndUpdate take no arguments, so any state between the two calls is held
        /// by the object itself.
        /// </summary>
        void BeginUpdate();

        void EndUpdate();

        void RemoveUnnecessaryItems();

        /// <summary>
        /// This is the last slot in the vtable, so any new member must be declared after it to keep
        /// the existing slot numbers.
        /// </summary>
        void ResetDesignatorAndCommentPosition();
    }

}
