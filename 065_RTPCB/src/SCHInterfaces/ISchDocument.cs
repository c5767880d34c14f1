/*
 * Declares the COM slot table through which managed code and the native schematic engine call a
 * schematic document object. It holds no method bodies, only slots. The interface is
 * IUnknown-based, so each declaration maps, in order, to one native slot after QueryInterface,
 * AddRef and Release. The position of a line, not its name, decides which native routine a call
 * reaches. Marshaling attributes fix each argument's native shape: one-byte booleans, BSTR
 * strings, raw interface pointers and value arguments passed in declaration order.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// A schematic document (sheet or library) as a parametrized graphical object. The inherited slots
    /// are declared again first, in base order, as the interfaces beside it do.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchDocument : IParametrizedGroup, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// Interop does not copy an inherited interface's members into a derived COM interface's
        /// slot table. These redeclarations are therefore what put the base members at the start of
        /// the table. Moving, adding or deleting one shifts every slot below it, and native calls
        /// then land on the wrong method without any compile error.
        /// </summary>
        void SetState_GeneralField(UInt16 argValue);
        void SetState_GeneralField2(UInt16 argValue);
        void SetState_LongGeneralField(int argValue);
        void SetState_LongGeneralField2(int argValue);
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// MarshalAs I1 passes the bool as a single byte, zero for false. Without it, COM interop
        /// would use a two-byte VARIANT_BOOL, and the native side would read or write the wrong
        /// width. Every bool in this table relies on the same attribute.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The string goes out as a newly allocated BSTR, which the marshaler frees once the call
        /// returns. The native side must copy the text if it keeps it. A null managed string
        /// arrives as a null BSTR.
        /// </summary>
        void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_TextForFindReplace([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IndexInSheetForSave(int argValue);
        void SetState_OwnerIndexForSave(int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion(int argValue);
        void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] string argS);
        /// <summary>
        /// This has no [In], unlike its neighbours, but a string passed by value is marshaled
        /// inbound only either way, so the behaviour matches SetState_UniqueId.
        /// </summary>
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// No member carries PreserveSig, so interop treats each native slot as returning an
        /// HRESULT. A failure code surfaces as a managed exception, and the declared result, here
        /// the TObjectId, travels back through a trailing out-pointer.
        /// </summary>
        TObjectId GetState_ObjectId();
        /// <summary>
        /// An interface-typed result arrives as a raw COM pointer, which interop wraps in a runtime
        /// callable wrapper. A null native pointer comes back as null, so callers of these
        /// container getters must allow for it.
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
        /// Interop converts a returned BSTR to a managed string and then frees the native BSTR. The
        /// native method must therefore hand over a newly allocated BSTR, not one it still owns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString();
        /// <summary>
        /// The general fields come in two widths, this unsigned 16-bit pair and the int pair after
        /// it. Their setters sit at the top of the table, so each getter and its setter are dozens
        /// of slots apart and must each keep their own position.
        /// </summary>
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
        /// <summary>
        /// The three replicate variants sit in consecutive slots with identical signatures.
        /// Swapping two of them would still compile and would silently call a different native
        /// routine.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal();
        void I_RestoreFromCopy([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
        /// <summary>
        /// The Forget and Keep copy variants share one signature, so their relative order is the
        /// only thing that tells interop which native routine is which.
        /// </summary>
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
        /// The set is passed by address, so the callee works on the caller's storage. [In] limits
        /// marshaling to the inbound direction: if the marshaler has to copy the set, changes made
        /// by the callee are not copied back.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
        /// <summary>
        /// Arguments are marshaled in declaration order: the unit system first, then two one-byte
        /// flags. Reordering them would change the native argument layout even though the slot
        /// stays the same.
        /// </summary>
        void SetState_Default( TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();
        /// <summary>
        /// Both AddParameter overloads are separate slots, the parameterless one first. Overloading
        /// by name is harmless for slot calls, but swapping the two declarations would pass three
        /// arguments to a routine that expects none.
        /// </summary>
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
        /// <summary>
        /// Two BSTRs and a one-byte flag go in; the method returns nothing, so any incremented
        /// result has to appear in the object's own state.
        /// </summary>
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
        /// <summary>
        /// The method returns nothing, so the objects it iterates can reach the caller only through
        /// the list the caller passes in.
        /// </summary>
        void GetIteratedObjects( TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        /// <summary>
        /// Both lists are supplied by the caller, and as a void method it can hand objects back
        /// only by changing those lists.
        /// </summary>
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In][MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In][MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
        /// <summary>
        /// argDiffDescription crosses in both directions. The current text goes in as a BSTR, the
        /// callee may replace it, and whatever BSTR is there on return becomes the new managed
        /// string. The int count comes back separately.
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
        /// <summary>
        /// Selection memory is addressed by an int index, in this getter and in
        /// SetState_InSelectionMemory. The declaration itself puts no bound on that index.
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
        /// The setters start here, after the full run of graphical getters, so a getter and its
        /// setter are far apart in slot order and neither may be moved to sit beside the other.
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
        /// <summary>
        /// Arguments go index first, then the one-byte flag, matching GetState_InSelectionMemory's
        /// index argument.
        /// </summary>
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
        /// Arguments go centre location first, then the rotation step, both by value.
        /// </summary>
        void RotateBy90( TLocation argCenter, TRotationBy90 arg);
        /// <summary>
        /// MoveByXY, MoveToXY and ShiftPositionByXY all take two ints. Interop cannot catch a
        /// mix-up among them; only their slot positions keep them apart.
        /// </summary>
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
        void GetState_AllParameters([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        void ResetAllSchParametersPosition();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Parameters();
        void OffsetParameters_Default();
        /// <summary>
        /// argParameter is out-only, so nothing the caller holds is sent. The interface pointer the
        /// native side writes is wrapped on return, and the bool result arrives as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddImageParameter([In][MarshalAs(UnmanagedType.BStr)] string argName, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [MarshalAs(UnmanagedType.Interface)] out ISch_Parameter argParameter);

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IConnectionsArray GetState_HarnessWireConnections();
        /// <summary>
        /// The setter spells HotSpot and the getter below spells Hotspot. Slot calls do not use
        /// names, so the spelling has no effect on which native routine runs.
        /// </summary>
        void SetState_HotSpotGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HotspotGridOn();
        /// <summary>
        /// The container type is qualified with this namespace, so it binds to
        /// SCHInterfaces.IBasicContainer even when another imported namespace declares a type with
        /// that name. I_UnRegisterFromDocument uses the same qualification.
        /// </summary>
        void I_RegisterInDocument([MarshalAs(UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argContainer);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_FolderGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LifeCycleDefinitionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_RevisionNamingSchemeGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DocumentName();
        int GetState_MinorVersion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SuccessfullyLoaded();
        TUnitSystem GetState_UnitSystem();
        /// <summary>
        /// TUnit is qualified with Rt_Schematic so it resolves to that namespace's type. It is
        /// distinct from the TUnitSystem returned just above.
        /// </summary>
        Rt_Schematic.TUnit GetState_Unit();
        void SetState_Unit(Rt_Schematic.TUnit argValue);
        int GetState_InternalTolerance();
        [return: MarshalAs(UnmanagedType.Interface)]
        IViewNotifier GetState_ViewNotifier();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISelectedObjects GetState_SelectedObjects();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_SelectionFilter GetState_SelectionFilter();
        /// <summary>
        /// Two different interface types come back from ServerDocument and ServerDocumentBasic.
        /// SetOwner further down takes the IServerDocument type that ServerDocumentBasic returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISCH_DocumentInterface ServerDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        IServerDocument ServerDocumentBasic();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISCH_GraphicalViewInterface GetGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInEditorView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEditableInCurrentView([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);
        void I_UnRegisterFromDocument([MarshalAs(UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argContainer);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateUniqueID();
        /// <summary>
        /// The id goes in as a BSTR together with an object pointer, and the answer returns as one
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsIDUnique([In][MarshalAs(UnmanagedType.BStr)] string argUniqueId, [In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        /// <summary>
        /// argIID is marshaled by value as a 16-byte Guid, not by pointer. argObject is out-only,
        /// and whatever pointer the native side writes is wrapped on return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsObject([In][MarshalAs(UnmanagedType.BStr)] string argUniqueID, [In] Guid argIID, [MarshalAs(UnmanagedType.Interface)] out IBasicContainer argObject);
        /// <summary>
        /// The highlight set is passed by value, and the trailing one-byte flag sits after it in
        /// argument order.
        /// </summary>
        void Navigate_HighlightObjectList([In][MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argObjectList, THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISch_HitTest CreateHitTest(THitTestMode argMode, [In] TLocation argLocation);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISafeInterfaceList GetAllObjectsOfKind(TObjectId argObjectId);
        void UnregisterAllObjectsOfKind([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList, TObjectId argObjectId);
        void SetState_ObjectsDisableState([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IsMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_HighlightedSpotsArrays([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);
        /// <summary>
        /// The TLocation result comes back through the hidden out-pointer. The hotspot array and a
        /// one-byte grid flag go in.
        /// </summary>
        TLocation GetOffset_ForBestGrid([In][MarshalAs(UnmanagedType.Interface)] IHotSpotArray argHotSpots, [MarshalAs(UnmanagedType.I1)] bool argHotSpotGridOn);
        int GridCoordinateUp(int argValue);
        int GridCoordinateClosest(int argValue);
        UInt32 Get_UnderlineColorForDrawing([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void UpdateEnvironmentVariables();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOwnerProjectFullPath();
        void UpdateDisplayForCurrentSheet();
        void UpdateDisplayForLogicalSheet();
        void UpdateDisplayForChangedPhysicalSheet([In][MarshalAs(UnmanagedType.BStr)] string argPhysicalName);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ShowAlternateSymbols();
        void SetState_ActivePage([In][MarshalAs(UnmanagedType.BStr)] string argPageName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject PlaceSingleSource([In][MarshalAs(UnmanagedType.BStr)] string argSourceKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject PlaceSingleProbe([In][MarshalAs(UnmanagedType.BStr)] string argMeasurementType);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ReleasevaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateVaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateRevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateRevisionHRID();
        /// <summary>
        /// Each grid has an on/off flag and a size, with getters grouped before setters. The
        /// hotspot grid's on/off pair sits earlier in the table, beside the harness-wire getter,
        /// not in this block.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_SnapGridOn();
        int GetState_SnapGridSize();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_VisibleGridOn();
        int GetState_VisibleGridSize();
        int GetState_HotspotGridSize();
        void SetState_SnapGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SnapGridSize(int argValue);
        void SetState_VisibleGridOn([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_VisibleGridSize(int argValue);
        void SetState_HotSpotGridSize(int argValue);
        TSheetStyle GetState_SheetStyle();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_CustomSheetStyle();
        TSheetDocumentBorderStyle GetState_DocumentBorderStyle();
        TSheetOrientation GetState_WorkspaceOrientation();
        TSheetReferenceZoneStyle GetState_ReferenceZoneStyle();
        int GetState_SystemFont();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TitleBlockOn();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BorderOn();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ReferenceZonesOn();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowTemplateGraphics();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TemplateFileName();
        int GetState_SheetNumberSpaceSize();
        /// <summary>
        /// The standard sheet values come first: size, then zones, then margin. The custom values
        /// follow in the same pattern, and GetState_UseCustomSheet sits between the two groups.
        /// </summary>
        int GetState_SheetSizeX();
        int GetState_SheetSizeY();
        int GetState_SheetZonesX();
        int GetState_SheetZonesY();
        int GetState_SheetMarginWidth();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseCustomSheet();
        int GetState_CustomX();
        int GetState_CustomY();
        int GetState_CustomXZones();
        int GetState_CustomYZones();
        int GetState_CustomMarginWidth();
        bool GetState_Layer1EngineImportActive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanDeleteObject([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);
        /// <summary>
        /// argDocumentFocused is a one-byte bool passed by reference, so its value goes in and
        /// whatever the callee writes comes back. The logical variant below has the same shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastCrossSelectPhysical([MarshalAs(UnmanagedType.Interface)] ISCHCrossSelectList argCrossSelectList, [MarshalAs(UnmanagedType.I1)] ref bool argDocumentFocused, [MarshalAs(UnmanagedType.I1)] bool argClearSelected);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastCrossSelectLogical([MarshalAs(UnmanagedType.Interface)] ISCHCrossSelectList argCrossSelectList, [MarshalAs(UnmanagedType.I1)] ref bool argDocumentFocused, [MarshalAs(UnmanagedType.I1)] bool argClearSelected);
        /// <summary>
        /// The four zoom members take no arguments and share one signature, so only their order
        /// separates them.
        /// </summary>
        void Zoom_Document();
        void Zoom_All();
        void Zoom_Selected();
        void Zoom_Filter();
        void UnregisterAndFreeAllObjectsOfKind(TObjectId argObjectId);
        void Update_SheetStyle();
        void SetVirtualWorldToWorkspaceSize();
        void DocumentModifiedChanged([MarshalAs(UnmanagedType.I1)] bool argChanged);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_VisibleGrid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_SnapGrid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_ElectricalGrid();
        // The document's own load, owner and release members (the engine's SchDocument; parts 085 and
        // 139 read them on the document).
        void SetState_InFileLoad([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// These setters pair with getters much earlier in the table, such as GetState_DocumentName
        /// and GetState_SuccessfullyLoaded. Each one holds its own slot regardless of where its
        /// getter sits.
        /// </summary>
        void SetState_DocumentName([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_SuccessfullyLoaded([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ModifiedInLoad([MarshalAs(UnmanagedType.I1)] bool argValue);
        void MoveTemplateToBeginning();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LoadFormat();
        void RegisterSystemParameters();
        /// <summary>
        /// The owner is qualified with RT_ClientServerInterface, so it is the same IServerDocument
        /// type that ServerDocumentBasic returns.
        /// </summary>
        void SetOwner([MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocument argServerDocument);
        /// <summary>
        /// The three GUID setters share one signature, so their order alone decides which native
        /// field each call reaches. The getter above is spelled ReleasevaultGUID, which does not
        /// affect slot calls.
        /// </summary>
        void SetState_ReleaseVaultGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ReleaseItemGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ItemRevisionGUID([MarshalAs(UnmanagedType.BStr)] string argValue);
        void UpdateVaultNameFromGUID();
    }
}
