/*
 * Declares the COM contract through which managed code drives a native polyline object in a
 * schematic: state getters and setters, container and parameter handling, placement, selection,
 * error display and vertex editing. The runtime binds each member, in declaration order, to one
 * slot of a native IUnknown vtable. Each call returns an HRESULT natively, and the declared return
 * value comes back through a hidden out parameter. Strings cross as BSTRs, flags as one-byte
 * booleans and object references as interface pointers wrapped in runtime callable wrappers.
 * Several methods take or return the listed base types, so one native object can be passed around
 * under any of them.
 */
namespace SCHInterfaces {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// ComVisible exposes the type to COM. InterfaceIsIUnknown gives it a plain IUnknown vtable
    /// with no IDispatch, so late-bound callers cannot invoke members by name. The Guid is the IID
    /// passed to QueryInterface when a wrapped object is cast to this type, so it must equal the
    /// IID the native object answers to, or the cast throws InvalidCastException.
    /// </summary>
    [ComVisibleAttribute(true)]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [GuidAttribute("D1AEC6F6-06A4-4BF7-9CFA-F87F8E1A70F1")]
    public interface IBasicPolyline : IPolygon, IGraphicalObject, IBasicContainer, rt_basic.IBasicPolyline {
        
        /// <summary>
        /// For an IUnknown-based interface the runtime builds the vtable only from the members
        /// declared directly here, not from the listed base interfaces, so this list must match the
        /// native layout slot for slot; inserting, deleting or moving any line shifts every later
        /// slot and sends calls to the wrong native method.
        /// </summary>
        void SetState_GeneralField(ushort argValue);
        
        void SetState_GeneralField2(ushort argValue);
        
        /// <summary>
        /// ushort and int map to 16- and 32-bit native integers; changing either parameter type
        /// changes the signature the native slot expects, even though C# would still compile.
        /// </summary>
        void SetState_LongGeneralField(int argValue);
        
        void SetState_LongGeneralField2(int argValue);
        
        /// <summary>
        /// The marshaler passes the COM interface pointer for the argument, obtained by
        /// QueryInterface for IGraphicalObject, and a null argument arrives as a null pointer.
        /// </summary>
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        
        /// <summary>
        /// UnmanagedType.I1 sends the flag as a single byte; without it, COM interop marshals bool
        /// as a two-byte VARIANT_BOOL and the native side would read a value of the wrong width.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// With [In] and BStr the marshaler allocates a BSTR copy for the duration of the call and
        /// frees it afterwards, so nothing the callee does to that buffer reaches the managed
        /// string.
        /// </summary>
        void SetState_Text([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        void SetState_TextForFindReplace([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        void SetState_IndexInSheetForSave(int argValue);
        
        void SetState_OwnerIndexForSave(int argValue);
        
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        void SetState_IndexAtDeletion(int argValue);
        
        /// <summary>
        /// Binding goes by position and type only, so this parameter's name has no effect on which
        /// native argument it fills.
        /// </summary>
        void SetState_UniqueId([In()] [MarshalAs(UnmanagedType.BStr)] string argS);
        
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
        
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The TObjectId struct comes back through the hidden retval pointer because PreserveSig is
        /// not set; a failing HRESULT raises an exception instead of producing a value.
        /// </summary>
        Rt_Schematic.TObjectId GetState_ObjectId();
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime callable wrapper, and a null
        /// pointer from the native side comes back as null, so callers should check before using
        /// the result.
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
        /// The name goes in as a BSTR copy, and the result is an ISchParameter wrapper, or null
        /// when the native side returns a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName([In()] [MarshalAs(UnmanagedType.BStr)] string argName);
        
        int GetState_ParameterCount();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString();
        
        /// <summary>
        /// Each getter here and its matching setter above are two separate vtable slots, so adding
        /// a property means adding both entries in the positions the native table uses.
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
        /// [In] on an interface parameter only states the default direction; the pointer is passed
        /// in and no new reference is written back to the caller.
        /// </summary>
        void I_RestoreFromCopy([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
        
        void I_CopyTo_ForgetOriginal([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        
        void I_CopyTo_KeepOriginal([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        
        int I_IndexOfObject([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        
        void AddContainedObject([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        
        void RemoveContainedObject([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        
        void InsertObjectAt([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);
        
        void RestoreOriginal();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        
        /// <summary>
        /// Even void members return an HRESULT natively, and a failure code surfaces as a managed
        /// exception at the call site rather than being ignored.
        /// </summary>
        void DeleteAll();
        
        void FreeAllContainedObjects();
        
        /// <summary>
        /// ref passes a pointer to the caller's TObjectSet, and [In] tells the marshaler not to
        /// copy a marshaled struct back; if the struct is blittable it is pinned instead, and the
        /// callee then works on the caller's own memory.
        /// </summary>
        void RemoveAndFreeChildObjects([In()] ref Rt_Schematic.TObjectSet argObjectSet);
        
        void SetState_Default(Rt_Schematic.TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
        
        /// <summary>
        /// COM has no overloading, so the two AddParameter declarations take two consecutive vtable
        /// slots and C# picks one by its argument list; swapping their order swaps which native
        /// method each call reaches.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter(Rt_Schematic.TParameterType argParamType, [In()] [MarshalAs(UnmanagedType.BStr)] string argName, [In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        void RemoveParameter([In()] [MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);
        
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
        /// Both strings go in as BSTR copies and the flag as one byte; nothing comes back, so any
        /// effect is on the native object's own state.
        /// </summary>
        void IncrementString([In()] [MarshalAs(UnmanagedType.BStr)] string argIncStringA, [In()] [MarshalAs(UnmanagedType.BStr)] string argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);
        
        void ResetUniqueIds();
        
        int ObjectsCount();
        
        int ObjectsCount_AllLevels();
        
        void MoveObjectToIndex([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argIndex);
        
        void MoveObjectToEnd([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        
        void MoveObjectToBeginning([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        
        void MoveObjectBehindReference([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        
        void MoveObjectBeforeReference([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        
        void SetOwnerContainerForFieldObjects();
        
        /// <summary>
        /// The method returns nothing, so any objects it gathers can reach the caller only through
        /// the ISafeInterfaceList object passed in.
        /// </summary>
        void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        
        /// <summary>
        /// As with GetIteratedObjects, results can come back only through the two list objects,
        /// which the caller must create before the call.
        /// </summary>
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
        
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In()] [MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In()] [MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
        
        /// <summary>
        /// argDiffDescription is a ref BSTR: the current string goes in, and whatever BSTR the
        /// callee leaves in that slot is turned into a new managed string and assigned to the
        /// caller's variable; a null variable goes in as a null BSTR.
        /// </summary>
        int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);
        
        void ExportToDebug();
        
        void SetOwnerContainerFor([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        
        void BeforeRemoveAsContainedObject();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetDocument();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetOwnerDocumentExt();
        
        void CopyUniqueIds([In()] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);
        
        void DestroyObject();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SchDataModel.ISchDataObject GetSchDataObject();
        
        void SetIndexAtDeletion(int argIndex);
        
        int GetIndexAtDeletion();
        
        void BeforePlacing();
        
        void AfterPlacing([MarshalAs(UnmanagedType.I1)] bool argCancelled);
        
        /// <summary>
        /// TLocation is a struct returned by value, so the caller gets its own copy, and changing
        /// it does not move the object until it is passed to SetState_Location.
        /// </summary>
        rt_basic.TLocation GetState_Location();
        
        /// <summary>
        /// Colors cross as 32-bit unsigned integers; the interface itself fixes no channel layout,
        /// so callers must use whatever encoding the native side reads.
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
        /// The memory index is a plain int passed by value; the interface sets no range, so
        /// validation, if any, happens on the native side.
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
        
        void SetState_ErrorString([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        
        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        void SetState_SelectionMemoryFlags(byte argValue);
        
        /// <summary>
        /// The index comes first and the flag second, the same order as the getter's single
        /// argument plus the value, and the flag is again a one-byte bool.
        /// </summary>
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
        /// Basic.TCoordRect is returned by value through the hidden retval pointer, like the
        /// location structs, so its layout must match the native struct exactly.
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
        /// The center is a TLocation copied by value and the rotation an Rt_Schematic enum, which
        /// crosses as its underlying integer.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);
        
        void MoveByXY(int argX, int argY);
        
        void MoveToXY(int argX, int argY);
        
        void Mirror(rt_basic.TLocation argxis);
        
        /// <summary>
        /// The parameter text goes in as a BSTR and the result returns as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] string argParameters);
        
        void InitiatePlacementProcess([In()] [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        
        void FinalizePlacementProcess([In()] [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        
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
        
        /// <summary>
        /// argWithChildren is the only input; with I1 marshaling, any nonzero byte from managed
        /// true is sent as 1.
        /// </summary>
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
        /// Location and tolerance are both passed by value, so the call has no output except the
        /// returned one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit(rt_basic.TLocation argLocation, int argTolerance);
        
        /// <summary>
        /// The document and view arguments are interface pointers, and null arguments are sent as
        /// null pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit(rt_basic.TLocation argLocation, [In()] [MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In()] [MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();
        
        void SetState_LineWidth(Rt_Schematic.TSize argValue);
        
        void SetState_LineStyle(Rt_Schematic.TLineStyle argValue);
        
        void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        void SetState_SelectedVertexIndex(int argValue);
        
        /// <summary>
        /// argi selects the vertex and argLocation is copied by value, so later edits to the
        /// caller's struct do not affect the stored vertex.
        /// </summary>
        void SetState_Vertex(int argi, rt_basic.TLocation argLocation);
        
        void SetState_VerticesCount(int argValue);
        
        Rt_Schematic.TSize GetState_LineWidth();
        
        Rt_Schematic.TLineStyle GetState_LineStyle();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();
        
        int GetState_SelectedVertexIndex();
        
        /// <summary>
        /// The interface declares no bounds for argi; whether an index outside the vertex count
        /// fails with an HRESULT is up to the native side.
        /// </summary>
        rt_basic.TLocation GetState_Vertex(int argi);
        
        int GetState_VerticesCount();
        
        int GetState_SelectedVertexIndex2();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditing();
        
        void SetState_IsEditing([MarshalAs(UnmanagedType.I1)] bool argState);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool InsertVertex(int argIndex);
        
        /// <summary>
        /// argIndex is passed by reference, so the callee can write a different index back into the
        /// caller's variable; read it again after the call rather than reusing the value passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveVertex(ref int argIndex);
        
        /// <summary>
        /// The other polygon is passed as an IPolygon pointer, so any object whose wrapper answers
        /// QueryInterface for IPolygon can be compared, not only polylines.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameVerticesAs([MarshalAs(UnmanagedType.Interface)] IPolygon argP);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameVerticesAs_Reverse([MarshalAs(UnmanagedType.Interface)] IPolygon argP);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticesMatch([MarshalAs(UnmanagedType.Interface)] IPolygon argP);
        
        void ReverseVertices();
        
        void ClearAllVertices();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClearRedundantVertices();
        
        void CheckSelectedVertex();
        
        /// <summary>
        /// Both hit tests take a location by value; the segment number returned here is the second
        /// argument GetState_HitVertex expects.
        /// </summary>
        int GetState_HitSegment(rt_basic.TLocation argHitLocation, int argTolerance);
        
        int GetState_HitVertex(rt_basic.TLocation argHitLocation, int argHitSegment);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Vertex(int argVertexIndex);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_VertexReadOnly();
        
        void SynchronizeLocationCountFromInner();
        
        void SynchronizeLocationCountToInner();
        
        /// <summary>
        /// With out parameters the caller need not initialize argIndex or argLength, and the
        /// compiler treats both as assigned once the call returns without throwing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGetLongestSegmentData(out int argIndex, out int argLength);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSuitableForOptimization();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreCompatibleForOptimization([MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPolyline);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHorizontalLine();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVerticalLine();
        
        /// <summary>
        /// The result is an int rather than a bool, so callers should not treat it as a plain yes
        /// or no.
        /// </summary>
        int IsPointOnPolyline(rt_basic.TLocation argHitLocation, [MarshalAs(UnmanagedType.I1)] bool argIncludingVertices);
        
        int CompareSegmentsHorizontal([In()] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);
        
        int CompareSegmentsVertical([In()] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundant();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExtremitiesAreColinear([In()] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argP2, int argIndex1, int argIndex2);
        
        /// <summary>
        /// [In] on a struct passed by value only states the default direction; the native side gets
        /// a copy.
        /// </summary>
        int IsPointInPolylineVertices([In()] rt_basic.TLocation argHitLocation);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool HorizontalLinesOverlap([In()] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticalLinesOverlap([In()] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);
        
        /// <summary>
        /// argDoSwap is a one-byte bool passed by reference, so the caller's value goes in and the
        /// value the callee leaves comes back into the same variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HorizontalLinesOverlapEx([In()] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);
        
        /// <summary>
        /// Same shape as HorizontalLinesOverlapEx, including the in-and-out argDoSwap flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticalLinesOverlapEx([In()] [MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);
        
        /// <summary>
        /// SetPolylineX1 through SetPolylineY2 each set one coordinate in its own native call, so
        /// moving both ends of a line takes four calls, with the object in an intermediate state
        /// between them.
        /// </summary>
        void SetPolylineX1(int argValue);
        
        void SetPolylineY1(int argValue);
        
        void SetPolylineX2(int argValue);
        
        void SetPolylineY2(int argValue);
    }
}
