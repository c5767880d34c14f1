/*
 * Declares, as an IUnknown-based COM interface, a straight polygon that ends its container,
 * graphical and polygon slots with a collapsed flag and a collapse button rectangle. Callers hold
 * an interface pointer, and each call goes through the slot table in declaration order. The
 * redeclared members decide where the last three sit, so every member above them must keep its
 * place and its signature. Strings cross as BSTRs, flags as single bytes and objects as interface
 * pointers, and the native implementation must read them in the same forms. The interface holds no
 * state; everything lives behind the pointer.
 */
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// A polygon that can be collapsed. The inherited slots are declared again first, in base order, as
    /// the interfaces beside it do.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICollapsiblePolygon : IStraightPolygon, IPolygon, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// Takes a 16-bit unsigned value, and GetState_GeneralField further down returns the same
        /// width, so both sides of the pair must keep the ushort type or the native side reads the
        /// wrong size.
        /// </summary>
        void SetState_GeneralField(ushort argValue);
        void SetState_GeneralField2(ushort argValue);
        void SetState_LongGeneralField(int argValue);
        void SetState_LongGeneralField2(int argValue);
        /// <summary>
        /// The object crosses as a COM interface pointer, so the callee receives an interface on
        /// the same object rather than a copy of its data.
        /// </summary>
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte, zero for false and nonzero for true;
        /// without it interop would pass the wider default bool form for COM methods, and the
        /// native side would read the wrong width.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// [In] with BStr hands the string over as a BSTR for this call only; strings are immutable
        /// on the managed side, so nothing the callee writes comes back into the caller's string.
        /// </summary>
        void SetState_Text([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_TextForFindReplace([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IndexInSheetForSave(int argValue);
        void SetState_OwnerIndexForSave(int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion(int argValue);
        void SetState_UniqueId([In()] [MarshalAs(UnmanagedType.BStr)] string argS);
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Types from other namespaces carry their namespace here because this file imports only
        /// System.Runtime.InteropServices; TObjectId is the call's return value, not an out
        /// argument.
        /// </summary>
        Rt_Schematic.TObjectId GetState_ObjectId();
        /// <summary>
        /// Each container result arrives as an interface pointer that interop wraps for managed
        /// use; a null pointer comes back as null, so a caller can get null from any of these
        /// getters.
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
        /// The [return: MarshalAs(I1)] form applies to the result only: the native side returns one
        /// byte, and any nonzero value reads as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsInContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName([In()] [MarshalAs(UnmanagedType.BStr)] string argName);
        int GetState_ParameterCount();
        /// <summary>
        /// The callee allocates the returned BSTR; the marshaler copies it into a managed string
        /// and frees the native buffer, so callers never free it themselves.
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
        /// The three I_Replicate slots take no arguments and return an IBasicContainer pointer, so
        /// their binary signatures are identical and only their order tells them apart; swapping
        /// two declarations would compile and call the other method.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal();
        /// <summary>
        /// The copy and restore slots take the other container as an [In] interface pointer, so the
        /// callee may work through it but cannot hand a different object back in that argument.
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
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// The object set goes by reference, so the callee works through a pointer to the caller's
        /// variable instead of receiving a by-value copy on the call.
        /// </summary>
        void RemoveAndFreeChildObjects([In()] ref Rt_Schematic.TObjectSet argObjectSet);
        void SetState_Default(Rt_Schematic.TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [MarshalAs(UnmanagedType.I1)] bool argByDataObject);
        /// <summary>
        /// The two AddParameter overloads take two separate slots in this order; dispatch through
        /// IUnknown ignores names, so the parameterless one must stay ahead of the three-argument
        /// one.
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
        /// The method returns nothing; the caller supplies the ISafeInterfaceList as an interface
        /// pointer, and that list is the only argument through which objects can come back.
        /// </summary>
        void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// Two lists are passed, old objects first and new objects second; both are interface
        /// pointers of the same type, so swapping them still compiles but would exchange the lists.
        /// </summary>
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// Both option flags are positional one-byte values of the same type, so the
        /// server-parameter flag must stay ahead of the undo/redo flag, and the result is also a
        /// single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In()] [MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In()] [MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
        /// <summary>
        /// argDiffDescription goes by reference as a BSTR; the callee may replace it, and on return
        /// the marshaler converts whatever BSTR is left there back into the caller's string.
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
        /// The location travels by value both ways, here as a return and in SetState_Location
        /// further down, so no buffer is shared between caller and callee.
        /// </summary>
        rt_basic.TLocation GetState_Location();
        /// <summary>
        /// Colors are unsigned 32-bit values, and the area color uses the same width; how the bits
        /// split into channels is not set by this interface.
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
        /// Selection memory is addressed by an int index; this getter takes the index alone, and
        /// SetState_InSelectionMemory below takes the same index first, then the one-byte value.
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
        /// The setters follow the getters as a run of slots of their own, so a member inserted
        /// anywhere above shifts every one of them.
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
        void SetState_ErrorString([In()] [MarshalAs(UnmanagedType.BStr)] string argValue);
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
        /// <summary>
        /// Basic.TCoordRect comes back by value; HasOwnBoundingRectangle is a separate slot right
        /// below that returns a one-byte flag.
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
        /// Rotation takes a center location and a TRotationBy90 step by value; MoveByXY and
        /// MoveToXY below both take two ints, so the offset and absolute forms have the same binary
        /// signature and differ only by slot.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        void Mirror(rt_basic.TLocation argxis);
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
        /// IsControlHit takes a location and an int tolerance, while ProcessControlsHit takes the
        /// location with the document and graphical view as interface pointers; both return a
        /// one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit(rt_basic.TLocation argLocation, int argTolerance);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit(rt_basic.TLocation argLocation, [In()] [MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In()] [MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();
        /// <summary>
        /// Line, fill and vertex members begin here, after every container and graphical slot, so
        /// their slot numbers depend on the full count of members above.
        /// </summary>
        void SetState_LineWidth(Rt_Schematic.TSize argValue);
        void SetState_LineStyle(Rt_Schematic.TLineStyle argValue);
        void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Transparent([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SelectedVertexIndex(int argValue);
        /// <summary>
        /// Vertices are addressed by an int index in both SetState_Vertex and GetState_Vertex, and
        /// the count has its own setter, separate from writing each vertex.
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
        rt_basic.TLocation GetState_Vertex(int argi);
        int GetState_VerticesCount();
        /// <summary>
        /// Unlike GetState_SelectedVertexIndex, this second index has no setter among these slots,
        /// so it can only be read through this interface.
        /// </summary>
        int GetState_SelectedVertexIndex2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditing();
        void SetState_IsEditing([MarshalAs(UnmanagedType.I1)] bool argState);
        /// <summary>
        /// InsertVertex takes its index by value, while RemoveVertex below takes it by reference,
        /// so the removal call can write a changed index back into the caller's variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InsertVertex(int argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveVertex(ref int argIndex);
        /// <summary>
        /// SameVerticesAs, SameVerticesAs_Reverse and VerticesMatch each take another IPolygon
        /// pointer and return a byte; with identical signatures, only their order keeps them apart.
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
        /// GetState_HitSegment takes a location and a tolerance and returns an int;
        /// GetState_HitVertex takes a location and an int segment, such as that result, so a hit
        /// can be resolved in two calls.
        /// </summary>
        int GetState_HitSegment(rt_basic.TLocation argHitLocation, int argTolerance);
        int GetState_HitVertex(rt_basic.TLocation argHitLocation, int argHitSegment);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Vertex(int argVertexIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_VertexReadOnly();
        /// <summary>
        /// The two synchronize slots take no arguments and sit next to each other with the same
        /// signature, so swapping their declarations would compile and call the opposite direction.
        /// </summary>
        void SynchronizeLocationCountFromInner();
        void SynchronizeLocationCountToInner();
        /// <summary>
        /// Both outputs are out parameters that the callee writes, and they are copied back when
        /// the call returns, next to the one-byte flag from the same call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGetLongestSegmentData(out int argIndex, out int argLength);
        /// <summary>
        /// The collapsed flag and the collapse button rectangle are reached only through these last
        /// slots; new members belong after them so that no existing slot moves.
        /// </summary>
        bool GetState_Collapsed();
        void SetState_Collapsed(bool value);
        Basic.TCoordRect GetState_CollapseButtonRectangle();
    }
}
