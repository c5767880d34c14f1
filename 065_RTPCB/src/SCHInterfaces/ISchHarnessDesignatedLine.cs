/*
 * Declares the COM contract through which managed code drives a schematic harness designated line
 * object. Callers read and write its state through GetState_ and SetState_ pairs, manage contained
 * objects and their order, add and remove parameters, edit polyline vertices and segments, set
 * wire state such as cross-overs and per-segment compilation masks, and reach the designator and
 * comment. The interface holds no state or logic of its own, and each call crosses the COM
 * boundary as its marshalling attributes describe. Nothing in these declarations enforces an order
 * between paired calls such as BeforePlacing and AfterPlacing, or PushOwnerContainer and
 * PopOwnerContainer.
 */
using System;
using System.Runtime.InteropServices;


namespace SCHInterfaces
{
    /// <summary>
    /// Because the interface is IUnknown-based rather than dispatch-based, callers bind early
    /// through the vtable: after the three IUnknown slots, each method declared in this body takes
    /// the next slot in the order it is written. .NET does not place the members of the listed base
    /// interfaces into this interface's vtable, so only the members written here count. Inserting,
    /// removing or reordering a member shifts every later slot and breaks binary callers. Changing
    /// the Guid gives the interface a new IID that QueryInterface will no longer match.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("65DEF7C6-28DE-4980-9263-1A6FABF35E03")]
    public interface ISchHarnessDesignatedLine : IWire, IBasicPolyline, IPolygon, IGraphicalObject, IBasicContainer
    {
        // SCH
        void SetState_GeneralField([In] UInt16 argValue);
        void SetState_GeneralField2([In] UInt16 argValue);
        void SetState_LongGeneralField([In] Int32 argValue);
        void SetState_LongGeneralField2([In] Int32 argValue);
        void SetState_GraphicalObjectField([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// UnmanagedType.I1 passes the flag as a single byte. The interop default for bool on COM
        /// interfaces would be a two-byte VARIANT_BOOL, so any bool parameter or return added later
        /// needs the same attribute, or the two sides will read different widths.
        /// </summary>
        void SetState_IsAccessible([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// BStr marshalling gives the native side a length-prefixed BSTR. For an [In] string the
        /// marshaller allocates the BSTR for the duration of the call and releases it afterwards.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_TextForFindReplace([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IndexInSheetForSave([In] Int32 argValue);
        void SetState_OwnerIndexForSave([In] Int32 argValue);
        void SetState_OwnerIndexForSaveAdditionalList([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion([In] Int32 argValue);
        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argS);
        void SetState_UniqueIdInReuseBlock([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_IsSchematicBlockObject([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// TObjectId comes back by value, so the caller gets its own copy of the struct. Changing
        /// that copy does not change the object's identifier.
        /// </summary>
        Rt_Schematic.TObjectId GetState_ObjectId();

        /// <summary>
        /// The five container getters each return a separate interface pointer with no arguments.
        /// Each one occupies its own slot, even where two of them may resolve to the same object.
        /// </summary>
        IBasicContainer GetState_Original();
        IBasicContainer GetState_Container();
        IBasicContainer GetState_OriginalContainer();
        IBasicContainer GetState_TopMostContainer();
        IBasicContainer GetState_OriginalTopMostContainer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsInContainer();
        ISchParameter GetState_ParameterByName([In] [MarshalAs(UnmanagedType.BStr)] string argName);
        Int32 GetState_ParameterCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString();
        UInt16 GetState_GeneralField();
        UInt16 GetState_GeneralField2();
        Int32 GetState_LongGeneralField();
        Int32 GetState_LongGeneralField2();
        IGraphicalObject GetState_GraphicalObjectField();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAccessible();
        /// <summary>
        /// These string returns carry no MarshalAs attribute, so they use the COM-interface default
        /// for strings, which is BSTR. That matches the explicitly marked GetState_ParameterString,
        /// and the marshaller frees the native BSTR after copying it into a managed string.
        /// </summary>
        string GetState_Text();
        string GetState_TextForFindReplace();
        Int32 GetState_IndexInSheetForSave();
        Int32 GetState_OwnerIndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnerIndexForSaveAdditionalList();
        Int32 GetState_IndexAtDeletion();
        IGraphicalObject GetState_GraphicalContainer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnoreOnLoad();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditable();
        /// <summary>
        /// This setter sits among the getters, and its slot number comes from that position. Moving
        /// it next to the other setters would renumber every slot that follows.
        /// </summary>
        void SetState_IgnoreOnLoad([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        string GetState_UniqueId();
        string GetState_UniqueIdInReuseBlock();
        string GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSchematicBlockObject();

        //  --------------------------------- I_ interface -------------------------
        IBasicContainer I_Replicate_SetOriginal();
        IBasicContainer I_Replicate_ForgetOriginal();
        IBasicContainer I_Replicate_TransferOriginal();
        void I_RestoreFromCopy([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        /// <summary>
        /// This returns a plain int. The declaration fixes no sentinel value for an object that is
        /// not found, so callers must not assume one.
        /// </summary>
        int I_IndexOfObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void AddContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void RemoveContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        /// <summary>
        /// Parameters without In or MarshalAs, like the Int32 here, are blittable and passed by
        /// value. By-value arguments default to In, so the missing attribute changes nothing.
        /// </summary>
        void InsertObjectAt([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, Int32 argi);

        void RestoreOriginal();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// The TObjectSet struct is passed by address because of ref. The In attribute tells the
        /// marshaller to copy the value only into the call, not back out.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref Rt_Schematic.TObjectSet argObjectSet);

        //  --------------------------------- I_ interface -------------------------

        // other stuff
        void SetState_Default([In] Rt_Schematic.TUnitSystem argUnit, [In, MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [In, MarshalAs(UnmanagedType.I1)] bool argByDataObject);

        /// <summary>
        /// COM has no overloading, so these two AddParameter declarations are two separate vtable
        /// slots in this order. Swapping them would route existing callers to the wrong method.
        /// </summary>
        ISchParameter AddParameter();
        ISchParameter AddParameter([In] Rt_Schematic.TParameterType argParamType, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void RemoveParameter([In, MarshalAs(UnmanagedType.Interface)]  ISchParameter argParameter);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_ReadOnly();
        void PreProcess_Import_FromUser();
        void PostProcess_Import_FromUser();
        string GetState_IdentifierString();
        string GetState_DescriptionString();
        /// <summary>
        /// All three arguments are inputs: two BSTRs and a one-byte flag. Any incremented result
        /// has to be read back through other getters, because nothing is returned here.
        /// </summary>
        void IncrementString([In, MarshalAs(UnmanagedType.BStr)] string argIncStringA, [In, MarshalAs(UnmanagedType.BStr)] string argIncStringB, [In, MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);

        void ResetUniqueIds();
        Int32 ObjectsCount();
        Int32 ObjectsCount_AllLevels();
        void MoveObjectToIndex([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, Int32 argIndex);
        void MoveObjectToEnd([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void MoveObjectToBeginning([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void MoveObjectBehindReference([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        void MoveObjectBeforeReference([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        /// <summary>
        /// Neither parameter has a MarshalAs attribute. The enum is passed by value as its
        /// underlying integer, and the list goes across as an interface pointer, which is the
        /// default for interface-typed parameters. The callee can fill the caller's list in place.
        /// </summary>
        void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, RT_SafeInterfaceList.ISafeInterfaceList argList);
        void AddAllToListForSave([In, MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [In, MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([In, MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In, MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [In, MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);
        /// <summary>
        /// The description is passed by reference as a BSTR, so the callee can replace it and the
        /// caller sees the new string after the call. Pass an initialised string, because its value
        /// is also marshalled in.
        /// </summary>
        Int32 ReportAttributesDifferences([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [In, MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);
        void ExportToDebug();

        void SetOwnerContainerFor([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        void BeforeRemoveAsContainedObject();
        ISchDocument GetDocument();
        ISchDocument GetOwnerDocumentExt();

        void CopyUniqueIds([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);
        void DestroyObject();
        RT_SchDataModel.ISchDataObject GetSchDataObject();
        /// <summary>
        /// SetIndexAtDeletion and GetIndexAtDeletion are slots separate from
        /// SetState_IndexAtDeletion and GetState_IndexAtDeletion. The interface alone does not
        /// guarantee they share the same value.
        /// </summary>
        void SetIndexAtDeletion(Int32 argIndex);
        Int32 GetIndexAtDeletion();

        void BeforePlacing();
        void AfterPlacing([In, MarshalAs(UnmanagedType.I1)] bool argCancelled);

        /// <summary>
        /// From here to GetState_InPlacementMode the block lists getters, and the setters that
        /// follow repeat most of them in the same order. Each getter and setter is still its own
        /// slot.
        /// </summary>
        rt_basic.TLocation GetState_Location();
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
        Int32 GetState_OwnerPartId();
        byte GetState_OwnerPartDisplayMode();
        string GetState_LiveHighlightValue();
        string GetState_PopupString();
        RT_Workspace.TErrorKind GetState_ErrorKind();
        UInt32 GetState_ErrorColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();
        string GetState_ErrorString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();
        byte GetState_SelectionMemoryFlags();
        /// <summary>
        /// The memory index selects which selection memory to query. The declaration gives no valid
        /// range, so values must stay within whatever the implementation accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory([In] Int32 argMemoryIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableAddToHotSpots();
        string GetState_ContextHelpTopicName();
        Int32 GetState_UnionIndex();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPlacementMode();

        void SetState_Location([In] rt_basic.TLocation argLocation);
        void SetState_Color([In] UInt32 argColor);
        void SetState_AreaColor([In] UInt32 argColor);
        void SetState_Selection([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_EnableDraw([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Disabled([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Dimmed([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Thickened([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_OwnerPartId([In] Int32 argValue);
        void SetState_OwnerPartDisplayMode([In] byte argValue);
        void SetState_LiveHighlightValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ErrorKind([In] RT_Workspace.TErrorKind argValue);
        void SetState_ErrorColor([In] UInt32 argValue);
        void SetState_DisplayError([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_CompilationMasked([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SelectionMemoryFlags([In] byte argValue);
        /// <summary>
        /// This takes the same index as GetState_InSelectionMemory together with the one-byte value
        /// to store under that index.
        /// </summary>
        void SetState_InSelectionMemory([In] Int32 argMemoryIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_EnableAddToHotSpots([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_UnionIndex([In] Int32 argValue);
        void SetState_GraphicallyLocked([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_InPlacementMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangesEffectOwnerContainer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnDisableStatus();
        /// <summary>
        /// This takes no arguments and returns nothing, so any size it sets comes only from the
        /// object's existing state.
        /// </summary>
        void SetState_xSizeySize();
        void SetEnableDraw([In, MarshalAs(UnmanagedType.I1)] bool argB);
        Basic.TCoordRect GetState_OwnBoundingRectangle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnBoundingRectangle();
        void GraphicallyInvalidate();
        string GetState_LocationString();
        rt_basic.TLocation GetState_CenterLocation();
        void ResetErrorFields();
        /// <summary>
        /// Both arguments are passed by value: a TLocation struct and a TRotationBy90 enum. The
        /// missing In attribute is the default for by-value parameters.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);
        /// <summary>
        /// MoveByXY and MoveToXY share one signature of two Int32 values. Only the method name
        /// selects which of the two runs.
        /// </summary>
        void MoveByXY(Int32 argX, Int32 argY);
        void MoveToXY(Int32 argX, Int32 argY);
        void Mirror(rt_basic.TLocation argxis);
        /// <summary>
        /// The parameter string goes in as a BSTR. The one-byte result is the only signal of how
        /// the call went.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        void InitiatePlacementProcess([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        void FinalizePlacementProcess([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        void SetState_SelectionFlag([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectionWithHitLocation([In, MarshalAs(UnmanagedType.I1)] bool argValue, rt_basic.TLocation argLocation);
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

        void InvalidateBoundsRect([In, MarshalAs(UnmanagedType.I1)] bool argWithChildren);

        string GetHash();

        void PushOwnerContainer();
        /// <summary>
        /// This returns a one-byte result while PushOwnerContainer returns nothing, so only the pop
        /// reports an outcome to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PopOwnerContainer();

        void SaveStateBeforeScrapCompile();
        void ClearScrapCompileChanges();
        void RegisterDefaultParameters();

        /// <summary>
        /// The hit location and tolerance are both passed by value. ProcessControlsHit then also
        /// takes the document and view as interface pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit([In] rt_basic.TLocation argLocation, [In] Int32 argTolerance);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit([In] rt_basic.TLocation argLocation, [In, MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In, MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();
        void SetState_LineWidth([In] Rt_Schematic.TSize argValue);
        void SetState_LineStyle([In] Rt_Schematic.TLineStyle argValue);
        void SetState_IsSolid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Transparent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SelectedVertexIndex([In] Int32 argValue);
        /// <summary>
        /// The vertex index and the new location are plain by-value inputs. GetState_Vertex reads
        /// back through the same index argument.
        /// </summary>
        void SetState_Vertex([In] Int32 argi, [In]rt_basic.TLocation argLocation);
        void SetState_VerticesCount([In] Int32 argValue);
        Rt_Schematic.TSize GetState_LineWidth();
        Rt_Schematic.TLineStyle GetState_LineStyle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();
        Int32 GetState_SelectedVertexIndex();
        rt_basic.TLocation GetState_Vertex([In] Int32 argi);
        Int32 GetState_VerticesCount();
        Int32 GetState_SelectedVertexIndex2();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditing();
        void SetState_IsEditing([In, MarshalAs(UnmanagedType.I1)] bool argState);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InsertVertex([In] Int32 argIndex);
        /// <summary>
        /// The index is passed In and Out by reference. The callee may overwrite it, so read the
        /// variable again after the call instead of reusing the value passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveVertex([In, Out] ref Int32 argIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameVerticesAs([In, MarshalAs(UnmanagedType.Interface)] IPolygon argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameVerticesAs_Reverse([In, MarshalAs(UnmanagedType.Interface)] IPolygon argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticesMatch([In, MarshalAs(UnmanagedType.Interface)] IPolygon argP);
        void ReverseVertices();
        void ClearAllVertices();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClearRedundantVertices();
        void CheckSelectedVertex();
        Int32 GetState_HitSegment([In] rt_basic.TLocation argHitLocation, [In] Int32 argTolerance);
        Int32 GetState_HitVertex([In] rt_basic.TLocation argHitLocation, [In] Int32 argHitSegment);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Vertex([In] Int32 argVertexIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_VertexReadOnly();
        void SynchronizeLocationCountFromInner();
        void SynchronizeLocationCountToInner();
        /// <summary>
        /// The two out values are written by the callee through pointers. The one-byte result is
        /// separate from them, and nothing in the declaration ties their validity to it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGetLongestSegmentData(out int argIndex, out int argLength);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSuitableForOptimization();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreCompatibleForOptimization([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPolyline);

        // new added to polyline
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHorizontalLine();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVerticalLine();
        /// <summary>
        /// This returns an int, not a flag. The declaration does not define its values, so do not
        /// treat it as a boolean.
        /// </summary>
        int IsPointOnPolyline([In] rt_basic.TLocation argHitLocation, [In, MarshalAs(UnmanagedType.I1)] bool argIncludingVertices);
        int CompareSegmentsHorizontal([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);
        int CompareSegmentsVertical([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundant();
        /// <summary>
        /// Two polylines' extremities are compared using two int indexes passed by value. The
        /// result crosses as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExtremitiesAreColinear([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argP2,
                                    [In] int        argIndex1,
                                    [In] int        argIndex2);
        int IsPointInPolylineVertices([In] rt_basic.TLocation argHitLocation);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HorizontalLinesOverlap([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticalLinesOverlap([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);
        /// <summary>
        /// The swap flag is copied in and back out as one byte. The callee can change it, and the
        /// caller should read it after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HorizontalLinesOverlapEx([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [In, Out, MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);
        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticalLinesOverlapEx([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [In, Out, MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);
        /// <summary>
        /// SetPolylineX1 through SetPolylineY2 each take one Int32 by value. They are four separate
        /// slots that must keep this order.
        /// </summary>
        void SetPolylineX1(Int32 argValue);
        void SetPolylineY1(Int32 argValue);
        void SetPolylineX2(Int32 argValue);
        void SetPolylineY2(Int32 argValue);

        // itegrate the additional ISch_Wire elements

        void SetState_AutoWire([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_EditingEndPoint([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_UnderlineColor([In] UInt32 argValue);
        /// <summary>
        /// The compilation mask is set per segment by index. GetState_CompilationMaskedSegment
        /// reads it by the same index, and ResetCompilationMaskedSegments clears them without
        /// needing one.
        /// </summary>
        void SetState_CompilationMaskedSegment([In] Int32 argIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_AssignedInterface([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_AssignedInterfaceSignal([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AutoWire();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EditingEndPoint();
        /// <summary>
        /// The cross-overs come back as an ICrossOversArray interface pointer. OrderCrossOverArray
        /// takes no arguments and acts on the array the object holds.
        /// </summary>
        ICrossOversArray GetState_CrossOversArray();
        UInt32 GetState_UnderlineColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMaskedSegment([In] Int32 argIndex);
        string GetState_AssignedInterface();
        string GetState_AssignedInterfaceSignal();

        void OrderCrossOverArray();
        void ResetCompilationMaskedSegments();

        // ISCHparam
        IDesignator GetState_Designator();
        /// <summary>
        /// The comment is returned as an ISchParameter, the same interface that AddParameter and
        /// GetState_ParameterByName return.
        /// </summary>
        ISchParameter GetState_Comment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHighlighted();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseCustomHighlightColor();
        UInt32 GetState_CustomHighlightColor();
        void SetState_ShouldSetDesignatorVisible();
        void ResetDesignatorAndCommentPosition();
        /// <summary>
        /// The parameter whose position is reset is passed as an interface pointer.
        /// ResetDesignatorAndCommentPosition needs no argument.
        /// </summary>
        void ResetParameterPosition([In, MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);
    }
}
