/*
 * Declares the COM contract for a harness pin object used across the managed and native boundary.
 * It covers plain state accessors, container and copy operations, graphical placement and editing
 * calls, parameter management, and pin-specific text, symbol, swap and function data. The
 * interface is IUnknown-based, so each call goes through a vtable whose slots follow the
 * declaration order below, and that order is part of the binary contract with the native
 * implementation. Strings cross as BSTRs, bools as one-byte values and object references as COM
 * interface pointers, each set by the MarshalAs attribute on its parameter or return. The
 * interface holds no state; all state lives in the implementing object.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.Marshalling;
using Rt_Schematic;
using RT_SafeInterfaceList;
using Basic;
using rt_basic;
using RT_Workspace;
using RT_SchDataModel;
using TSize = Rt_Schematic.TSize;

namespace SCHInterfaces
{
    /// <summary>
    /// ComVisible exposes the interface to COM, and InterfaceIsIUnknown makes it a vtable-only
    /// interface with no IDispatch late binding. The Guid is the IID that QueryInterface matches,
    /// so changing it breaks binding with any native side built against the current identity.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("2C53A271-20AB-4033-A2F9-C85E5635EA98")]
    public interface ISchHarnessPin : ISchPin, IParametrizedGroup, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// With classic COM interop the vtable holds IUnknown's three entries and then the members
        /// declared in this interface, in source order. Inserting, removing or reordering any
        /// member shifts every later slot, and calls then land on the wrong native method. Members
        /// of the listed base interfaces are reached through their own IIDs and add no slots to
        /// this layout.
        /// </summary>
        void SetState_GeneralField(ushort argValue);
        void SetState_GeneralField2(ushort argValue);
        void SetState_LongGeneralField(int argValue);
        void SetState_LongGeneralField2(int argValue);
        /// <summary>
        /// The graphical object crosses as a raw interface pointer; passing null sends a null
        /// pointer.
        /// </summary>
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// I1 marshals the bool as a single byte instead of the four-byte Win32 BOOL default, so
        /// the native signature must take a one-byte boolean. On return a nonzero byte reads as
        /// true. This holds for every I1 bool in the interface.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// BStr with In makes the marshaler allocate a BSTR from the managed string for the
        /// duration of the call and free it afterwards. The callee must copy the text if it keeps
        /// it. A null string arrives as a null BSTR.
        /// </summary>
        void SetState_Text([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetState_TextForFindReplace([MarshalAs(UnmanagedType.BStr), In] string argValue);
        void SetState_IndexInSheetForSave(int argValue);
        void SetState_OwnerIndexForSave(int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion(int argValue);
        void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In] string argS);
        /// <summary>
        /// Without an explicit In the string still travels one way only, because by-value strings
        /// are In by default. It marshals the same way as the In-marked setters around it.
        /// </summary>
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
        TObjectId GetState_ObjectId();
        /// <summary>
        /// The native side returns an interface pointer that the runtime wraps for managed use; a
        /// null pointer comes back as null. The container getters that follow are each separate
        /// slots with the same return marshaling.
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
        int GetState_ParameterCount();
        /// <summary>
        /// For a BStr return, the callee allocates the BSTR and the marshaler copies it into a
        /// managed string and frees the native buffer. The implementation must therefore return a
        /// fresh BSTR it no longer owns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString();
        /// <summary>
        /// These return raw 16-bit unsigned and 32-bit signed values with no conversion. The native
        /// getters must use exactly those widths, matching the setter types at the top of the
        /// interface.
        /// </summary>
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
        /// <summary>
        /// An In interface parameter passes the pointer into the call and expects no replacement
        /// back. Under COM reference rules the callee must AddRef it if it keeps the reference past
        /// the call.
        /// </summary>
        void I_RestoreFromCopy([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer);
        int I_IndexOfObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
        void AddContainedObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
        void RemoveContainedObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
        void InsertObjectAt([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject, int argi);
        void RestoreOriginal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// The set is passed by reference as a pointer to the caller's value. The In attribute
        /// limits marshaling to the inbound direction, so for a non-blittable layout the callee's
        /// changes are not copied back to the caller.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
        void SetState_Default(TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject,
            [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
        /// <summary>
        /// The two AddParameter overloads become two separate vtable slots in declaration order,
        /// because COM has no overloading. The parameterless one must stay in the slot before the
        /// three-argument one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter(TParameterType argParamType, [MarshalAs(UnmanagedType.BStr), In] string argName,
            [MarshalAs(UnmanagedType.BStr), In] string argValue);
        void RemoveParameter([MarshalAs(UnmanagedType.Interface), In] ISchParameter argParameter);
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
        void IncrementString([MarshalAs(UnmanagedType.BStr), In] string argIncStringA, [MarshalAs(UnmanagedType.BStr), In] string argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);
        void ResetUniqueIds();
        int ObjectsCount();
        int ObjectsCount_AllLevels();
        void MoveObjectToIndex([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject, int argIndex);
        void MoveObjectToEnd([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);
        void MoveObjectToBeginning([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject);

        void MoveObjectBehindReference([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove,
            [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject);

        void MoveObjectBeforeReference([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove,
            [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        /// <summary>
        /// The call returns nothing, so any results come back only through the caller-supplied list
        /// object. The caller creates that list and keeps ownership of it, and the same shape is
        /// used by AddAllToListForSave and GetState_AllParameters.
        /// </summary>
        void GetIteratedObjects(TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList,
            [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);

        /// <summary>
        /// argG has no explicit In, but by-value interface parameters are In by default, so it
        /// marshals like the In-marked ones elsewhere.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1), In] bool argSkipServerParameters,
            [MarshalAs(UnmanagedType.I1), In] bool argIgnoreUndoRedoAttributes);

        /// <summary>
        /// The description travels both ways. The caller's string goes out as a BSTR, and after the
        /// call the marshaler turns whatever BSTR the callee left in place back into the managed
        /// string and frees the native one.
        /// </summary>
        int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes,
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
        ISchDataObject GetSchDataObject();

        /// <summary>
        /// This is a second index-at-deletion pair, distinct from GetState_IndexAtDeletion and
        /// SetState_IndexAtDeletion. Each pair has its own slots, and the implementation decides
        /// whether they share storage.
        /// </summary>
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
        TErrorKind GetState_ErrorKind();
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
        /// The graphical setters follow the getter list above in the same order, except that
        /// PopupString and ContextHelpTopicName have getters only. Adding a setter for either in
        /// the middle would shift every slot after it.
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
        void SetState_xSizeySize();
        /// <summary>
        /// SetEnableDraw is its own slot, separate from SetState_EnableDraw declared above. Each
        /// must be implemented at its own position in the native vtable.
        /// </summary>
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
        void InitiatePlacementProcess([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject);
        void FinalizePlacementProcess([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject);
        /// <summary>
        /// This is distinct from SetState_Selection and SetSelectionWithHitLocation; the three are
        /// separate entry points with separate slots.
        /// </summary>
        void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1)] bool argValue,
            TLocation argLocation);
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
        bool ProcessControlsHit(TLocation argLocation, [MarshalAs(UnmanagedType.Interface), In] ISchDocument argISchDocument,
            [MarshalAs(UnmanagedType.Interface), In] ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();
        void RemoveAllParameters();
        void GetState_AllParameters([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        void ResetAllSchParametersPosition();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Parameters();
        void OffsetParameters_Default();

        /// <summary>
        /// The call returns a one-byte bool and hands the parameter back through an out interface
        /// pointer, which the runtime wraps after the call. The out value is typed as
        /// ISch_Parameter, a different interface from the ISchParameter that AddParameter returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddImageParameter([MarshalAs(UnmanagedType.BStr), In] string argName, [MarshalAs(UnmanagedType.BStr), In] string argValue,
            [MarshalAs(UnmanagedType.Interface)] out ISch_Parameter argParameter);

        /// <summary>
        /// The pin-specific block starts here, with plain setters first and the matching getters
        /// further down. The symbol and swap id members keep the same relative order in both lists.
        /// </summary>
        void SetState_Name([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_Designator([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_Orientation(TRotationBy90 argValue);
        void SetState_Width(int argValue);
        void SetState_FormalType(TStdLogicState argValue);
        void SetState_DefaultValue([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_Description([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ShowName([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ShowDesignator([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Electrical(TPinElectrical argValue);
        void SetState_PinLength(int argValue);
        void SetState_IsHidden([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_HiddenNetName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_Symbol_Inner(TIeeeSymbol argValue);
        void SetState_Symbol_Outer(TIeeeSymbol argValue);
        void SetState_Symbol_InnerEdge(TIeeeSymbol argValue);
        void SetState_Symbol_OuterEdge(TIeeeSymbol argValue);
        void SetState_SwapIdPart([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SwapIdPin([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SwapIdPartPin([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SwapIdPair([MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Designator();
        TRotationBy90 GetState_Orientation();
        int GetState_Width();
        TStdLogicState GetState_FormalType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DefaultValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowDesignator();
        TPinElectrical GetState_Electrical();
        int GetState_PinLength();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHidden();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_HiddenNetName();
        TIeeeSymbol GetState_Symbol_Inner();
        TIeeeSymbol GetState_Symbol_Outer();
        TIeeeSymbol GetState_Symbol_InnerEdge();
        TIeeeSymbol GetState_Symbol_OuterEdge();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SwapIdPart();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SwapIdPin();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SwapIdPartPin();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SwapIdPair();
        TLocation GetState_EndLocation();
        /// <summary>
        /// The Name position and font group is mirrored by the Designator group further down, with
        /// the same member shapes in the same order. In both groups the rotation anchor and
        /// rotation relative pairs declare the setter before the getter, unlike the other pairs,
        /// and that order is part of the slot layout.
        /// </summary>
        TPinItemMode GetState_Name_PositionMode();
        void SetState_Name_PositionMode(TPinItemMode argValue);
        void SetState_Name_CustomPosition_RotationAnchor(TPinTextRotationAnchor argValue);
        TPinTextRotationAnchor GetState_Name_CustomPosition_RotationAnchor();
        void SetState_Name_CustomPosition_RotationRelative(TRotationBy90 argValue);
        TRotationBy90 GetState_Name_CustomPosition_RotationRelative();
        int GetState_Name_CustomPosition_Margin();
        void SetState_Name_CustomPosition_Margin(int argValue);
        int GetState_Name_CustomPosition_HorizontalMargin();
        void SetState_Name_CustomPosition_HorizontalMargin(int argValue);
        int GetState_Name_CustomPosition_VerticalMargin();
        void SetState_Name_CustomPosition_VerticalMargin(int argValue);
        TPinItemMode GetState_Name_FontMode();
        void SetState_Name_FontMode(TPinItemMode argValue);
        int GetState_Name_CustomFontID();
        void SetState_Name_CustomFontID(int argValue);
        uint GetState_Name_CustomColor();
        void SetState_Name_CustomColor(uint argValue);
        TPinItemMode GetState_Designator_PositionMode();
        void SetState_Designator_PositionMode(TPinItemMode argValue);
        void SetState_Designator_CustomPosition_RotationAnchor(TPinTextRotationAnchor argValue);
        TPinTextRotationAnchor GetState_Designator_CustomPosition_RotationAnchor();
        void SetState_Designator_CustomPosition_RotationRelative(TRotationBy90 argValue);
        TRotationBy90 GetState_Designator_CustomPosition_RotationRelative();
        int GetState_Designator_CustomPosition_Margin();
        void SetState_Designator_CustomPosition_Margin(int argValue);
        int GetState_Designator_CustomPosition_HorizontalMargin();
        void SetState_Designator_CustomPosition_HorizontalMargin(int argValue);
        int GetState_Designator_CustomPosition_VerticalMargin();
        void SetState_Designator_CustomPosition_VerticalMargin(int argValue);
        TPinItemMode GetState_Designator_FontMode();
        void SetState_Designator_FontMode(TPinItemMode argValue);
        int GetState_Designator_CustomFontID();
        void SetState_Designator_CustomFontID(int argValue);
        uint GetState_Designator_CustomColor();
        void SetState_Designator_CustomColor(uint argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PadDesignator();
        int GetState_PinDesignatorSuperscriptFontID();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchComponent OwnerComponent();
        [return: MarshalAs(UnmanagedType.BStr)]
        string FullDesignator();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBusPin();
        /// <summary>
        /// Both swap calls take the other pin as an ISchPin pointer rather than an ISchHarnessPin,
        /// so the signature accepts any object exposing ISchPin.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Allow_SwapWithPin([MarshalAs(UnmanagedType.Interface)] ISchPin argPin);
        void SwapWithPin([MarshalAs(UnmanagedType.Interface)] ISchPin argPin);
        /// <summary>
        /// These slots are separate from SwapIdPart and SwapIdPartPin. Here the getter precedes the
        /// setter, the reverse of the pin-specific setter-then-getter block above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SwapIdPartAndPartPin();
        void SetState_SwapIdPartAndPartPin([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// TSize resolves to Rt_Schematic.TSize through the using alias at the top. In C# name
        /// lookup an alias takes precedence over a type of the same name brought in by the
        /// namespace imports.
        /// </summary>
        TSize GetState_Symbol_LineWidth();
        void SetState_Symbol_LineWidth(TSize argValue);
        int GetState_PinPackageLength();
        void SetState_PinPackageLength(int argValue);
        double GetState_PropagationDelay();
        void SetState_PropagationDelay(double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HidePinNameAsFunction();
        void SetState_HidePinNameAsFunction([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolicName();
        void SetState_SymbolicName([MarshalAs(UnmanagedType.BStr), In] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowSymbolicNameAsFunction();
        void SetState_ShowSymbolicNameAsFunction([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This is an indexed read of the selected functions. Alongside it are a count, an add by
        /// name, a removal by position or by name, a clear, and a whole-list string form. The
        /// defined-function group below repeats the same seven-member shape in the same order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedFunction(int argIndex);
        int GetSelectedFunctionsCount();
        void AddSelectedFunction([MarshalAs(UnmanagedType.BStr), In] string argFunctionName);
        void RemoveSelectedFunction(int argIndex);
        void RemoveSelectedFunctionByName([MarshalAs(UnmanagedType.BStr), In] string argFunctionName);
        void ClearSelectedFunctions();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedFunctionsAsString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefinedFunction(int argIndex);
        int GetDefinedFunctionsCount();
        void AddDefinedFunction([MarshalAs(UnmanagedType.BStr), In] string argFunctionName);
        void RemoveDefinedFunction(int argIndex);
        void RemoveDefinedFunctionByName([MarshalAs(UnmanagedType.BStr), In] string argFunctionName);
        void ClearDefinedFunctions();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefinedFunctionsAsString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAlternatePinFunctionsName();
        /// <summary>
        /// This is an indexed accessor whose companion count is
        /// GetState_ConnectedWiresUniqueIdsCount, and each id comes back as a caller-owned BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedWireUniqueId(int argIndex);
        int GetState_ConnectedWiresUniqueIdsCount();
        /// <summary>
        /// This is the last declared slot. A member appended after it extends the vtable without
        /// moving existing slots, whereas inserting one anywhere above shifts every later slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyWire();
    }
}
