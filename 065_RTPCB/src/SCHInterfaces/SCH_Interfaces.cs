/*
 * Declares three COM-visible, IUnknown-based interfaces through which native code and .NET code
 * call each other for schematic objects. The first receives events. The second sends messages
 * between objects and looks objects up by name. The third exposes the state, containment,
 * placement and geometry of a rectangular object that holds text. Each interface is bound by its
 * GUID and laid out as a vtable in declaration order after IUnknown's three slots, so adding,
 * removing or reordering members breaks native callers built against the current layout. Strings
 * cross as BSTRs, booleans as single bytes and object references as interface pointers, and the
 * TSize alias pins line widths to the Rt_Schematic type.
 */
using System;
using System.Runtime.InteropServices;
using Rt_Schematic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using rt_basic;
using Basic;
using RT_nGdi;
using RT_Workspace;
using TSize = Rt_Schematic.TSize;

namespace SCHInterfaces
{
    /// <summary>
    /// Callback contract with a single vtable slot; native code finds it by this GUID, so the GUID
    /// and the slot layout have to change together or not at all.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("0F9FB39F-A522-4351-9B41-037FD3911F52")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRobot
    {
        /// <summary>
        /// The event is passed by reference, which marshals as a pointer to an interface pointer:
        /// the handler may replace argSchEvent with another object, and the caller then sees that
        /// replacement, or null if the handler clears it.
        /// </summary>
        void HandleEvent ([MarshalAs(UnmanagedType.Interface)] ref ISchEvent argSchEvent);
    }
    /// <summary>
    /// Manager contract whose members are reached through vtable slots in the order declared, so
    /// each method's position is part of the binary contract with native callers.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute ("3B6A2943-AD76-4FBB-9845-A2EC791E0B0B")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRobotManager
    {
        /// <summary>
        /// Source, destination and message data are passed as untyped interface pointers. The
        /// receiver must query them for the interface it expects; nothing here constrains their
        /// type. Without a message id the message is a begin-modify (SchEventId.SCH_EV_BEGINMODIFY),
        /// without data it carries none.
        /// </summary>
        void SendMessage([In, MarshalAs(UnmanagedType.Interface)] object argSource, [In, MarshalAs(UnmanagedType.Interface)] object argDestination, ushort argMessageID = SchEventId.SCH_EV_BEGINMODIFY, [In, MarshalAs(UnmanagedType.Interface)] object argMessageData = null);
        /// <summary>
        /// The result arrives as an interface pointer typed object; callers cast it to the
        /// interface they need, and for a COM object that cast runs QueryInterface, throwing
        /// InvalidCastException when the object does not support it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetStateRobotByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>
        /// BeginUpdate and EndUpdate take no arguments and return nothing, so any pairing or
        /// nesting rule between them is kept by the implementing object, not by this declaration.
        /// </summary>
        void BeginUpdate();
        void EndUpdate();
        void SetState_Default();
    }
    /// <summary>
    /// Although three base interfaces are named, COM interop gives an IUnknown-based interface a
    /// vtable holding only the members it declares itself. Every method native callers reach
    /// through this GUID is therefore listed below, and the order from here to the end fixes the
    /// slot numbers.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute ("CBF62644-B291-452F-B97A-B145695D0343")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRichTextDocument : IRectangle, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// The setters return nothing; a native implementation that fails with an error HRESULT
        /// surfaces in .NET as an exception rather than as a return value.
        /// </summary>
        void SetState_GeneralField(ushort argValue);
        void SetState_GeneralField2(ushort argValue);
        void SetState_LongGeneralField(int argValue);
        void SetState_LongGeneralField2(int argValue);
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag one byte instead of the default four-byte Win32 BOOL;
        /// zero reads as false and any nonzero byte as true, and the native side must use the same
        /// width or the stack arguments after it are misread.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// For each string argument the marshaller allocates a BSTR for the duration of the call
        /// and frees it afterwards; a null string goes across as a null BSTR.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_TextForFindReplace([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IndexInSheetForSave(int argValue);
        void SetState_OwnerIndexForSave(int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion(int argValue);
        /// <summary>
        /// By-value parameters are [In] by default, so the explicit attribute here and its absence
        /// on the next line marshal identically.
        /// </summary>
        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argS);
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The identifier comes back as a copied value. The container getters that follow wrap the
        /// returned native pointer in a runtime callable wrapper, and a null native pointer arrives
        /// as null.
        /// </summary>
        TObjectId GetState_ObjectId();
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


        /// <summary>
        /// Each replicate method hands back a container interface; the same native object returned
        /// twice maps to the same runtime callable wrapper, so comparing results by reference is
        /// meaningful.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal();
        /// <summary>
        /// None of these copy and restore operations returns a value, so their effect is reached
        /// only through the container passed in or through this object's own state.
        /// </summary>
        void I_RestoreFromCopy([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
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
        /// The set is passed by reference but marked [In]. When the marshaller has to convert the
        /// struct, changes made by the callee are not copied back, so callers should not read
        /// results from argObjectSet.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
        /// <summary>
        /// This overload takes the unit system plus two flags, each flag marshalled as a single
        /// byte.
        /// </summary>
        void SetState_Default(TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
        /// <summary>
        /// The two AddParameter overloads occupy consecutive vtable slots with the parameterless
        /// one first; native callers tell them apart only by slot position.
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
        void IncrementString([In, MarshalAs(UnmanagedType.BStr)] string argIncStringA, [In, MarshalAs(UnmanagedType.BStr)] string argIncStringB, [MarshalAs (UnmanagedType.I1)] bool argRemoveLeadingZero);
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
        /// Nothing is returned, so results can reach the caller only through the supplied argList
        /// or through changes to this object; the caller provides the list.
        /// </summary>
        void GetIteratedObjects(TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);
        /// <summary>
        /// The [In] on the two by-value booleans changes nothing in marshalling; all three
        /// arguments go in only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In, MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In, MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
        /// <summary>
        /// The description is an in/out BSTR: the caller's string goes in, and the native side may
        /// free it and store a new one, which replaces the managed string when the call returns.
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
        void SetIndexAtDeletion(int argIndex);
        int GetIndexAtDeletion();
        void BeforePlacing();
        void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);

        /// <summary>
        /// Location, colour, flag and error members follow; colours travel as unsigned 32-bit
        /// integers that the marshaller passes through unchanged.
        /// </summary>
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
        /// Both hit-test methods return one-byte booleans; ProcessControlsHit also needs the
        /// document and graphical view interfaces supplied by the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool IsControlHit(TLocation argLocation, int argTolerance);
        [return: MarshalAs(UnmanagedType.I1)] 
        bool ProcessControlsHit(TLocation argLocation, [In, MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In, MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: MarshalAs(UnmanagedType.I1)] 
        bool IsOnSchematicBlock();


        /// <summary>
        /// The remaining members cover corner, line, fill and border state; width values use the
        /// aliased Rt_Schematic.TSize.
        /// </summary>
        void SetState_Corner(TLocation argLocation);
        void SetState_LineStyle(TLineStyle argValue);
        void SetState_LineWidth(TSize argSize);
        void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argB);
        TLocation GetState_Corner();
        TLineStyle GetState_LineStyle();
        TSize GetState_LineWidth();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();
        /// <summary>
        /// The two size-change setters share one signature, so only their name and slot position
        /// distinguish them to callers.
        /// </summary>
        void SetState_SizeChanged(TLocation argNewLocation, TLocation argSecondCorner, TSizeChangeDirection argSizeChangeDirection);
        void SetState_IppSizeChanged(TLocation argNewLocation, TLocation argSecondCorner, TSizeChangeDirection argSizeChangeDirection);
        void SetState_ShowBorder([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowBorder();
        /// <summary>
        /// nint is pointer-sized, 32 or 64 bits depending on the process, and is returned as a raw
        /// value: the runtime neither interprets nor frees whatever it refers to.
        /// </summary>
        nint GetState_RTFInfo();
        void SetState_PageSizeForSheet([MarshalAs(UnmanagedType.Interface)] ISchDocument argSchDocument);
        /// <summary>
        /// As the last declared member this holds the last vtable slot; new members can be appended
        /// after it without shifting existing slots.
        /// </summary>
        void RecalculateCornerLocation();
    }
}
