/*
 * Declares the COM slot table through which managed code drives a native sheet symbol: a
 * rectangular container of sheet entries that also holds parameters, draws as a graphical object
 * and sits in a tree of containers. Calls go straight through the IUnknown-based table, so a
 * method's position, not its name, picks the native function it reaches. The repeated base members
 * fill the first slots, and the symbol's own members follow them: solid and hidden-field flags,
 * symbol type, size, identifier strings, sheet entries, line width, sheet name and file name.
 * Strings cross as BSTRs, and booleans cross as single bytes wherever MarshalAs I1 is declared.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// A sheet symbol that stands for a child sheet. The inherited slots are declared again first, in
    /// base order, as the interfaces beside it do.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchSheetSymbol : IRectangularEntryContainer, IParametrizedGroup, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// The base members start here, and their order must match the native table exactly.
        /// Inserting, removing or reordering any line shifts every later slot and sends each call
        /// after it to a different native function.
        /// </summary>
        void SetState_GeneralField(UInt16 argValue);
        void SetState_GeneralField2(UInt16 argValue);
        void SetState_LongGeneralField(int argValue);
        void SetState_LongGeneralField2(int argValue);
        /// <summary>
        /// The object crosses as a COM interface pointer, so whatever is passed must be a
        /// COM-visible object implementing IGraphicalObject.
        /// </summary>
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// MarshalAs I1 makes the bool a one-byte value. Without it the marshaler would send a
        /// four-byte Win32 BOOL, and the native side would read a value of the wrong width.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// With [In] and BStr, the marshaler allocates a BSTR for the call and frees it afterwards,
        /// and nothing the callee does to it is copied back into the managed string.
        /// </summary>
        void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_TextForFindReplace([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IndexInSheetForSave(int argValue);
        void SetState_OwnerIndexForSave(int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion(int argValue);
        void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argS);
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
        TObjectId GetState_ObjectId();
        /// <summary>
        /// The native side returns a COM pointer, which the runtime wraps for managed use. A null
        /// pointer comes back as null, so callers must check before using the container.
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
        /// <summary>
        /// The count comes back as a plain 32-bit int with no conversion.
        /// </summary>
        int GetState_ParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString();
        UInt16 GetState_GeneralField();
        UInt16 GetState_GeneralField2();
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
        /// Copying and restoring take the other container as an [In] interface pointer, so only the
        /// object reference crosses the boundary, not a snapshot of its contents.
        /// </summary>
        void I_RestoreFromCopy([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        int I_IndexOfObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void AddContainedObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void RemoveContainedObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        /// <summary>
        /// The object comes first and the int position second. Swapping the two in a caller would
        /// not compile, but reordering them here would break the native call.
        /// </summary>
        void InsertObjectAt([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);
        void RestoreOriginal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// TObjectSet goes by reference, so the native side receives the address of the caller's
        /// variable rather than a value copy.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
        /// <summary>
        /// An enum is passed by value, followed by two one-byte booleans in that order.
        /// </summary>
        void SetState_Default( TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter( TParameterType argParamType, [In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue);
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
        void GetIteratedObjects( TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In][MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In][MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
        /// <summary>
        /// The description is passed as a ref BSTR. The native side may replace it, and the new
        /// text is copied back into argDiffDescription after the call. The int result is returned
        /// separately.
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
        /// <summary>
        /// Colors cross as raw 32-bit unsigned values, and the marshaler performs no conversion on
        /// them.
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
        int GetState_OwnerPartId();
        /// <summary>
        /// A single byte passes through unchanged in both directions.
        /// </summary>
        Byte GetState_OwnerPartDisplayMode();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LiveHighlightValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PopupString();
        TErrorKind GetState_ErrorKind();
        UInt32 GetState_ErrorColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ErrorString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();
        Byte GetState_SelectionMemoryFlags();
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
        /// TLocation is passed by value, so the native side gets its own copy and cannot change the
        /// caller's location.
        /// </summary>
        void SetState_Location(TLocation argLocation);
        void SetState_Color(UInt32 argColor);
        void SetState_AreaColor(UInt32 argColor);
        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Thickened([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_OwnerPartId(int argValue);
        void SetState_OwnerPartDisplayMode(byte argValue);
        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ErrorKind(TErrorKind argValue);
        void SetState_ErrorColor(UInt32 argValue);
        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ErrorString([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SelectionMemoryFlags(Byte argValue);
        void SetState_InSelectionMemory( int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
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
        /// The center location comes first, then the rotation step as a separate value.
        /// </summary>
        void RotateBy90( TLocation argCenter, TRotationBy90 arg);
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        void Mirror( TLocation argxis);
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit( TLocation argLocation, [In][MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();
        void RemoveAllParameters();
        /// <summary>
        /// The results are written into the caller's list instead of being returned, so the caller
        /// must create the list before the call.
        /// </summary>
        void GetState_AllParameters([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        void ResetAllSchParametersPosition();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Parameters();
        void OffsetParameters_Default();
        /// <summary>
        /// Two results come back: the bool return value, and a parameter pointer written to the out
        /// argument. The out value is whatever pointer the native side wrote, which may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddImageParameter([In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [MarshalAs(UnmanagedType.Interface)] out ISch_Parameter argParameter);

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Like all the members after the base block, this is a one-byte boolean setter with a
        /// matching getter declared further down.
        /// </summary>
        void SetState_ShowHiddenFields([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SymbolType(Rt_Schematic.TSheetSymbolType argValue);
        // The symbol type changed with what goes with it (the data model's SchSheetSymbol).
        void ChangeSymbolType(Rt_Schematic.TSheetSymbolType argValue);
        void SetState_DesignItemId([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SourceLibraryName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_VaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_RevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_RevisionName([MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowHiddenFields();
        /// <summary>
        /// The return type is written unqualified here, while the setters qualify it with
        /// Rt_Schematic. Both resolve to the same type only as long as no other imported namespace
        /// declares a type of that name; if one did, this line would become ambiguous and fail to
        /// compile.
        /// </summary>
        TSheetSymbolType GetState_SymbolType();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SheetFileNamesAsText();
        /// <summary>
        /// The document is passed in as an argument, and the width comes back as an int.
        /// </summary>
        int CalculateWidthToFit([MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDoc);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMultichannel();
        /// <summary>
        /// The size setters come first and the getters follow, all as plain ints. Their order fixes
        /// four consecutive slots.
        /// </summary>
        void SetState_XSize(int argValue);
        void SetState_YSize(int argValue);
        int GetState_XSize();
        int GetState_YSize();
        /// <summary>
        /// As with the parameter list above, the sheet entries are added to a list the caller
        /// supplies. The type is fully qualified here, while the using directive resolves it
        /// without qualification elsewhere.
        /// </summary>
        void GetState_AllSheetEntrys([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// TSize comes back by value as the return value.
        /// </summary>
        Rt_Schematic.TSize GetState_LineWidth();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetName GetState_SheetName();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISheetFileName GetState_SheetFileName();
    }
}
