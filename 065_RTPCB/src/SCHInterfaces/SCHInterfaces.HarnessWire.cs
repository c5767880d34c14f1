/*
 * Declares a COM-visible, IUnknown-based interface that gives callers the full call surface of a
 * harness wire object: state getters and setters, container and ownership management, vertex
 * editing and geometry tests, placement and undo hooks, connection queries by unique id, and
 * library linkage. Callers on either side of the COM boundary bind through this one IID, so every
 * call passes through the interop marshaler and its types follow COM rules. No member carries
 * PreserveSig. Each native slot therefore returns an HRESULT, with the C# return value as a
 * trailing out pointer, and a failing HRESULT reaches managed callers as an exception.
 */
namespace SCHInterfaces
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the interface ID that QueryInterface asks for, and InterfaceIsIUnknown gives a
    /// plain vtable with no IDispatch slots. .NET builds that vtable only from the members declared
    /// in this body, in declaration order, after the three IUnknown slots. The listed base
    /// interfaces add no slots to it. Reordering, inserting or removing a member shifts every later
    /// slot and breaks binding with an implementation built against the earlier layout, so new
    /// members can only go at the end.
    /// </summary>
    [ComVisible(true), Guid("2D99133C-922F-4852-B9A4-4636967403B1"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISchHarnessWire : ISchHarnessDesignatedLine, IWire, IBasicPolyline, IPolygon, IGraphicalObject, IBasicContainer, ISchParametrizedWire, ISchHarnessDesignatorAndCommentOwner
    {
        /// <summary>
        /// The General setters take a 16-bit unsigned value and the LongGeneral setters take a
        /// 32-bit signed value. Each has a getter further down with the same width, and both types
        /// are blittable, so they cross by value with no conversion.
        /// </summary>
        void SetState_GeneralField([In] ushort argValue);
        void SetState_GeneralField2([In] ushort argValue);
        void SetState_LongGeneralField([In] int argValue);
        void SetState_LongGeneralField2([In] int argValue);
        /// <summary>
        /// Parameters marshaled as Interface travel as COM interface pointers. The callee receives
        /// a pointer to the caller's object itself rather than a copy of its data, and a null
        /// reference crosses as a null pointer.
        /// </summary>
        void SetState_GraphicalObjectField([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// UnmanagedType.I1 makes this bool a single byte on the native side, instead of the
        /// two-byte VARIANT_BOOL that bool marshals to by default in COM interfaces. The native
        /// signature must take a one-byte value to match. Every bool parameter and bool return in
        /// this interface carries the same attribute.
        /// </summary>
        void SetState_IsAccessible([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Strings marked BStr cross as COM BSTRs. For an input argument, the marshaler allocates
        /// the BSTR for the call and releases it afterwards, so a callee that keeps the text has to
        /// copy it. A null string crosses as a null BSTR.
        /// </summary>
        void SetState_Text([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_TextForFindReplace([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IndexInSheetForSave([In] int argValue);
        void SetState_OwnerIndexForSave([In] int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_IndexAtDeletion([In] int argValue);
        /// <summary>
        /// The unique id goes in as BSTR text and comes back the same way through
        /// GetState_UniqueId. The reuse-block id has its own setter and getter with the same
        /// marshaling.
        /// </summary>
        void SetState_UniqueId([In, MarshalAs(UnmanagedType.BStr)] string argS);
        void SetState_UniqueIdInReuseBlock([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_IsSchematicBlockObject([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TObjectId is returned by value as a struct. Because there is no PreserveSig, the native
        /// slot writes the struct through a trailing out pointer and returns an HRESULT, so the
        /// struct layout must match the native one field for field.
        /// </summary>
        Rt_Schematic.TObjectId GetState_ObjectId();

        /// <summary>
        /// The container getters return COM interface pointers typed as IBasicContainer. The
        /// marshaler wraps a native pointer in a runtime-callable wrapper, or hands back the
        /// managed object when the pointer belongs to one. A null pointer from the callee arrives
        /// as null.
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
        /// The name goes in as a BSTR and the parameter comes back as an interface pointer, so a
        /// lookup that finds nothing can only be seen as a null result or as a failing HRESULT. The
        /// count and the combined string are separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        int GetState_ParameterCount();
        /// <summary>
        /// The marshaler converts a returned BSTR to a managed string and then frees it. The callee
        /// therefore hands ownership of each string it returns to the caller and must not free it
        /// itself.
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
        void SetState_IgnoreOnLoad([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueIdInReuseBlock();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSchematicBlockObject();

        /// <summary>
        /// The three I_Replicate methods take no argument and return an IBasicContainer pointer.
        /// I_RestoreFromCopy and the two I_CopyTo methods instead take the other container as input
        /// and return nothing.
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
        int I_IndexOfObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        /// <summary>
        /// The methods that add, remove, insert and index contained objects all take
        /// IBasicContainer pointers. InsertObjectAt and MoveObjectToIndex both take the object
        /// first and a 32-bit position second.
        /// </summary>
        void AddContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void RemoveContainedObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void InsertObjectAt([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, [In] int argi);
        void RestoreOriginal();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// TObjectSet is passed by reference, so the native side receives the address of the
        /// caller's struct rather than its value. The In attribute marks the data as flowing toward
        /// the callee.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref Rt_Schematic.TObjectSet argObjectSet);
        /// <summary>
        /// The TUnitSystem enum crosses as its underlying integer. The two bools follow it as
        /// single bytes, in the order shown.
        /// </summary>
        void SetState_Default([In] Rt_Schematic.TUnitSystem argUnit, [In, MarshalAs(UnmanagedType.I1)] bool argIsNewObject, [In, MarshalAs(UnmanagedType.I1)] bool argByDataObject);

        /// <summary>
        /// These two AddParameter overloads occupy separate vtable slots, in declaration order. COM
        /// has no overloading, so native code tells them apart only by slot. The second overload
        /// passes its TParameterType enum and two BSTRs by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter([In] Rt_Schematic.TParameterType argParamType, [In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void RemoveParameter([In, MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);

        /// <summary>
        /// Both import methods report their outcome as a one-byte bool. The pre- and
        /// post-processing slots take nothing and return nothing, so any failure in them surfaces
        /// only as a failing HRESULT.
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
        /// IncrementString passes two BSTRs and a one-byte bool. The bool has no In attribute,
        /// which changes nothing for a by-value argument, since by-value arguments only flow to the
        /// callee.
        /// </summary>
        void IncrementString([In, MarshalAs(UnmanagedType.BStr)] string argIncStringA, [In, MarshalAs(UnmanagedType.BStr)] string argIncStringB, [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);
        void ResetUniqueIds();
        /// <summary>
        /// ObjectsCount and ObjectsCount_AllLevels return plain 32-bit ints through the HRESULT out
        /// pointer.
        /// </summary>
        int ObjectsCount();
        int ObjectsCount_AllLevels();
        /// <summary>
        /// Each move method takes the object to move as an interface pointer. The index variant
        /// adds a 32-bit position, and the reference variants add a second object that the move is
        /// placed before or behind.
        /// </summary>
        void MoveObjectToIndex([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, [In] int argIndex);
        void MoveObjectToEnd([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void MoveObjectToBeginning([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
        void MoveObjectBehindReference([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        void MoveObjectBeforeReference([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        /// <summary>
        /// The iteration depth crosses as its enum integer. The list goes as an interface pointer,
        /// so any items the callee adds land in the caller's own list object and no copy comes
        /// back.
        /// </summary>
        void GetIteratedObjects([In] Rt_Schematic.TIterationDepth argIterationDepth, [In, MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// Both save helpers take ISafeInterfaceList pointers, so the callee fills the caller's
        /// lists in place. The first takes an old list and a new list; the second takes a single
        /// list.
        /// </summary>
        void AddAllToListForSave([In, MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [In, MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([In, MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);

        /// <summary>
        /// ObjectAttributesSame compares against another container, and its two flags cross as
        /// single bytes, in the order shown.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters, [MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);

        /// <summary>
        /// The int result is marked I4, which is already the width of int. The description string
        /// is passed by reference as a BSTR: the current text goes in, and whatever BSTR the callee
        /// leaves there is converted back into the caller's variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int ReportAttributesDifferences([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);
        void ExportToDebug();
        void SetOwnerContainerFor([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
        void BeforeRemoveAsContainedObject();

        /// <summary>
        /// Both document getters return ISchDocument interface pointers. They are separate slots,
        /// even though they have the same signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetDocument();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetOwnerDocumentExt();
        void CopyUniqueIds([In, MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);
        void DestroyObject();

        /// <summary>
        /// The data object comes back as an interface pointer from the RT_SchDataModel namespace,
        /// and a null pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SchDataModel.ISchDataObject GetSchDataObject();
        /// <summary>
        /// SetIndexAtDeletion and GetIndexAtDeletion mark their int as I4, which is the default
        /// width for int. They therefore marshal exactly like SetState_IndexAtDeletion and
        /// GetState_IndexAtDeletion, yet each pair still holds its own vtable slots.
        /// </summary>
        void SetIndexAtDeletion([In, MarshalAs(UnmanagedType.I4)] int argIndex);

        [return: MarshalAs(UnmanagedType.I4)]
        int GetIndexAtDeletion();
        /// <summary>
        /// BeforePlacing takes nothing. AfterPlacing receives the cancellation flag as a one-byte
        /// bool.
        /// </summary>
        void BeforePlacing();
        void AfterPlacing([In, MarshalAs(UnmanagedType.I1)] bool argCancelled);
        /// <summary>
        /// TLocation travels by value as a struct. This applies to this getter, to
        /// SetState_Location and to the rotate, mirror, hit and vertex methods, so its layout must
        /// match the native struct exactly.
        /// </summary>
        rt_basic.TLocation GetState_Location();
        /// <summary>
        /// Colours cross as unsigned 32-bit integers with no conversion. This interface does not
        /// define how channels are packed inside the value.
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
        /// <summary>
        /// The selection memory flags are read and written as a single byte here. Separately,
        /// GetState_InSelectionMemory and SetState_InSelectionMemory address entries by a 32-bit
        /// index and carry a one-byte bool.
        /// </summary>
        byte GetState_SelectionMemoryFlags();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory([In] int argMemoryIndex);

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
        /// Each of these setters is the counterpart of a getter above and uses the same type and
        /// width. Bools cross as single bytes, colours as unsigned 32-bit values, enums as their
        /// integers and strings as BSTRs.
        /// </summary>
        void SetState_Location([In] rt_basic.TLocation argLocation);
        void SetState_Color([In] uint argColor);
        void SetState_AreaColor([In] uint argColor);
        void SetState_Selection([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_EnableDraw([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Disabled([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Dimmed([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_Thickened([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetState_OwnerPartId([In] int argValue);
        void SetState_OwnerPartDisplayMode([In] byte argValue);
        void SetState_LiveHighlightValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_ErrorKind([In] RT_Workspace.TErrorKind argValue);
        void SetState_ErrorColor([In] uint argValue);
        void SetState_DisplayError([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_ErrorString([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_CompilationMasked([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SelectionMemoryFlags([In] byte argValue);
        /// <summary>
        /// This setter takes the memory index first and the new one-byte flag second. The getter
        /// takes the same index.
        /// </summary>
        void SetState_InSelectionMemory([In] int argMemoryIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_EnableAddToHotSpots([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_UnionIndex([In] int argValue);
        void SetState_GraphicallyLocked([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_InPlacementMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangesEffectOwnerContainer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnDisableStatus();
        /// <summary>
        /// SetState_xSizeySize takes no argument, so whatever it sets can only come from state the
        /// callee already holds.
        /// </summary>
        void SetState_xSizeySize();
        void SetEnableDraw([In, MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// TCoordRect comes back by value as a struct from the Basic namespace.
        /// HasOwnBoundingRectangle is a separate one-byte bool query.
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
        /// RotateBy90 takes the centre as a TLocation and the turn as a TRotationBy90 enum. Mirror
        /// takes a single TLocation.
        /// </summary>
        void RotateBy90([In] rt_basic.TLocation argCenter, [In] Rt_Schematic.TRotationBy90 arg);
        /// <summary>
        /// MoveByXY, MoveToXY and ShiftPositionByXY each take two 32-bit ints by value, x first.
        /// </summary>
        void MoveByXY([In] int argX, [In] int argY);
        void MoveToXY([In] int argX, [In] int argY);
        void Mirror([In] rt_basic.TLocation argxis);

        /// <summary>
        /// All settings arrive as one BSTR, and the result is a one-byte bool. The format of that
        /// string is fixed by the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.BStr)] string argParameters);
        /// <summary>
        /// The placement-process methods and SetSelectionWithHitLocation pass an interface pointer
        /// or a TLocation by value alongside a one-byte bool.
        /// </summary>
        void InitiatePlacementProcess([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        void FinalizePlacementProcess([In, MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        void SetState_SelectionFlag([In, MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectionWithHitLocation([In, MarshalAs(UnmanagedType.I1)] bool argValue, [In] rt_basic.TLocation argLocation);
        void ShiftPositionByXY([In] int argX, [In] int argY);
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

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash();
        /// <summary>
        /// PushOwnerContainer takes nothing and PopOwnerContainer returns only a one-byte bool. Any
        /// owners they keep between calls therefore have to live inside the object.
        /// </summary>
        void PushOwnerContainer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool PopOwnerContainer();
        void SaveStateBeforeScrapCompile();
        void ClearScrapCompileChanges();
        void RegisterDefaultParameters();

        /// <summary>
        /// IsControlHit takes the location by value and a 32-bit tolerance.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit([In] rt_basic.TLocation argLocation, [In] int argTolerance);

        /// <summary>
        /// ProcessControlsHit passes the document and the graphical view as interface pointers, so
        /// the callee works on the caller's live objects.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit([In] rt_basic.TLocation argLocation, [In, MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In, MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();
        /// <summary>
        /// The line and polygon setters pass the TSize and TLineStyle values by value, bools as
        /// single bytes, and vertex data as a 32-bit index plus a TLocation. SetState_Vertex takes
        /// the index first.
        /// </summary>
        void SetState_LineWidth([In] Rt_Schematic.TSize argValue);
        void SetState_LineStyle([In] Rt_Schematic.TLineStyle argValue);
        void SetState_IsSolid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_Transparent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_SelectedVertexIndex([In] int argValue);
        void SetState_Vertex([In] int argi, [In] rt_basic.TLocation argLocation);
        void SetState_VerticesCount([In] int argValue);
        Rt_Schematic.TSize GetState_LineWidth();
        Rt_Schematic.TLineStyle GetState_LineStyle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent();
        int GetState_SelectedVertexIndex();
        /// <summary>
        /// GetState_Vertex takes the vertex index by value and returns the location struct through
        /// the HRESULT out pointer. GetState_VerticesCount is a separate slot.
        /// </summary>
        rt_basic.TLocation GetState_Vertex([In] int argi);
        int GetState_VerticesCount();
        int GetState_SelectedVertexIndex2();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditing();
        void SetState_IsEditing([In, MarshalAs(UnmanagedType.I1)] bool argState);

        /// <summary>
        /// InsertVertex passes its index by value, so the caller's variable is never changed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InsertVertex([In] int argIndex);

        /// <summary>
        /// RemoveVertex takes its index by ref without In. The marshaler passes a pointer to the
        /// caller's int, so any value the callee stores there is seen by the caller after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RemoveVertex(ref int argIndex);

        /// <summary>
        /// The three vertex comparison methods take the other shape as an IPolygon pointer and
        /// return one-byte bools.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameVerticesAs([In, MarshalAs(UnmanagedType.Interface)] IPolygon argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameVerticesAs_Reverse([In, MarshalAs(UnmanagedType.Interface)] IPolygon argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticesMatch([In, MarshalAs(UnmanagedType.Interface)] IPolygon argP);
        void ReverseVertices();
        void ClearAllVertices();

        /// <summary>
        /// ClearRedundantVertices reports through a one-byte bool, while ReverseVertices and
        /// ClearAllVertices return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClearRedundantVertices();
        void CheckSelectedVertex();
        /// <summary>
        /// The hit tests return plain 32-bit ints. GetState_HitVertex takes a hit segment as its
        /// second argument, so it takes a value of the kind GetState_HitSegment returns.
        /// </summary>
        int GetState_HitSegment([In] rt_basic.TLocation argHitLocation, [In] int argTolerance);
        int GetState_HitVertex([In] rt_basic.TLocation argHitLocation, [In] int argHitSegment);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Vertex([In] int argVertexIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_VertexReadOnly();
        void SynchronizeLocationCountFromInner();
        void SynchronizeLocationCountToInner();

        /// <summary>
        /// Both ints are out parameters, so nothing flows in through them and the callee alone
        /// supplies argIndex and argLength. The one-byte bool is returned separately through the
        /// HRESULT out pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryGetLongestSegmentData(out int argIndex, out int argLength);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSuitableForOptimization();

        /// <summary>
        /// AreCompatibleForOptimization takes the other polyline as an IBasicPolyline pointer,
        /// whereas IsSuitableForOptimization takes no argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreCompatibleForOptimization([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPolyline);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHorizontalLine();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsVerticalLine();

        /// <summary>
        /// IsPointOnPolyline and IsPointInPolylineVertices return I4 ints rather than bools, so
        /// they can carry more than two outcomes. What each value means is fixed by the
        /// implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int IsPointOnPolyline([In] rt_basic.TLocation argHitLocation, [In, MarshalAs(UnmanagedType.I1)] bool argIncludingVertices);

        /// <summary>
        /// Both segment comparisons take the other polyline as an interface pointer and return an
        /// I4 int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I4)]
        int CompareSegmentsHorizontal([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);

        [return: MarshalAs(UnmanagedType.I4)]
        int CompareSegmentsVertical([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundant();

        /// <summary>
        /// Both vertex indexes are I4 ints passed by value after the other polyline pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExtremitiesAreColinear([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argP2, [MarshalAs(UnmanagedType.I4)] int argIndex1, [MarshalAs(UnmanagedType.I4)] int argIndex2);

        [return: MarshalAs(UnmanagedType.I4)]
        int IsPointInPolylineVertices([In] rt_basic.TLocation argHitLocation);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HorizontalLinesOverlap([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticalLinesOverlap([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);

        /// <summary>
        /// argDoSwap is a ref bool marshaled as one byte. Because bool is not blittable, the
        /// marshaler copies the byte in, then converts the byte the callee leaves there back into
        /// the caller's variable after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HorizontalLinesOverlapEx([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);

        [return: MarshalAs(UnmanagedType.I1)]
        bool VerticalLinesOverlapEx([In, MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref bool argDoSwap);
        /// <summary>
        /// Each end coordinate has its own setter taking a 32-bit int. Setting both ends takes four
        /// separate calls.
        /// </summary>
        void SetPolylineX1([In] int argValue);
        void SetPolylineY1([In] int argValue);
        void SetPolylineX2([In] int argValue);
        void SetPolylineY2([In] int argValue);
        void SetState_AutoWire([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_EditingEndPoint([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_UnderlineColor([In] uint argValue);
        /// <summary>
        /// This setter takes a segment index and a one-byte flag. GetState_CompilationMaskedSegment
        /// reads the flag by the same index, and ResetCompilationMaskedSegments takes no index.
        /// </summary>
        void SetState_CompilationMaskedSegment([In] int argIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetState_AssignedInterface([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetState_AssignedInterfaceSignal([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AutoWire();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EditingEndPoint();

        /// <summary>
        /// The cross-overs come back as an ICrossOversArray interface pointer. OrderCrossOverArray
        /// takes no argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICrossOversArray GetState_CrossOversArray();
        uint GetState_UnderlineColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMaskedSegment([In] int argIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AssignedInterface();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AssignedInterfaceSignal();
        void OrderCrossOverArray();
        void ResetCompilationMaskedSegments();

        /// <summary>
        /// The designator and comment come back as interface pointers to objects, not as strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IDesignator GetState_Designator();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_Comment();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHighlighted();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseCustomHighlightColor();
        uint GetState_CustomHighlightColor();
        void SetState_ShouldSetDesignatorVisible();
        void ResetDesignatorAndCommentPosition();
        void ResetParameterPosition([In, MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);
        uint GetState_SecondaryColor();
        uint GetState_TertiaryColor();
        uint GetState_BorderColor();

        /// <summary>
        /// Each wire end has a BSTR id getter and a separate one-byte bool getter. The two are
        /// distinct slots, and this interface does not tie them together.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_EndVertex1ConnectedObjectUniqueId();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEndVertex1ConnectedToAnyObject();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_EndVertex2ConnectedObjectUniqueId();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEndVertex2ConnectedToAnyObject();

        /// <summary>
        /// Five connection kinds follow one pattern: inline splices, wire labels, shields, twists
        /// and cables. Each kind has a BSTR id getter taking a 32-bit index, an int count getter
        /// and a one-byte bool. The valid index range is set by the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedInlineSpliceUniqueId([In] int argIndex);
        int GetState_ConnectedInlineSplicesUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyInlineSplice();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedWireLabelUniqueId([In] int argIndex);
        int GetState_ConnectedWireLabelsUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyWireLabel();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedShieldUniqueId([In] int argIndex);
        int GetState_ConnectedShieldsUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyShield();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedTwistUniqueId([In] int argIndex);
        int GetState_ConnectedTwistsUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyTwist();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ConnectedCableUniqueId([In] int argIndex);
        int GetState_ConnectedCablesUniqueIdsCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsConnectedToAnyCable();
        /// <summary>
        /// The component kind crosses as its enum integer in both the getter and
        /// SetState_ComponentKind.
        /// </summary>
        RT_Workspace.TComponentKind GetState_ComponentKind();
        void SetState_SecondaryColor([In] uint argColor);
        void SetState_TertiaryColor([In] uint argColor);
        void SetState_BorderColor([In] uint argColor);
        void SetState_ShouldSetNameFromLogicalSignal();
        void SetState_ComponentKind([In] RT_Workspace.TComponentKind argValue);

        /// <summary>
        /// UpdateFromLibrary takes the new component as an ISchComponent pointer and returns a
        /// one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool UpdateFromLibrary([In, MarshalAs(UnmanagedType.Interface)] ISchComponent argNewComponent);

        /// <summary>
        /// The net name is returned as an ISchParameter pointer rather than a string, so callers
        /// read it through that object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_NetName();
        // The members of the engine's harness wire (141 declared them in a copy of this
        // interface): colour names, the library link and the part update steps.
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_PrimaryColorName();
        /// <summary>
        /// Each colour name is a BSTR with its own getter and setter. These sit beside the uint
        /// colour accessors, and nothing in this interface ties a name to a numeric colour.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_SecondaryColorName();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_TertiaryColorName();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_BorderColorName();
        void SetState_PrimaryColorName([In, MarshalAs(UnmanagedType.BStr)] string colorName);
        void SetState_SecondaryColorName([In, MarshalAs(UnmanagedType.BStr)] string colorName);
        void SetState_TertiaryColorName([In, MarshalAs(UnmanagedType.BStr)] string colorName);
        void SetState_BorderColorName([In, MarshalAs(UnmanagedType.BStr)] string colorName);
        /// <summary>
        /// The GUID and id values cross as BSTR text rather than as System.Guid, so no format check
        /// happens at the interop boundary.
        /// </summary>
        void SetState_VaultGUID([In, MarshalAs(UnmanagedType.BStr)] string value);
        void SetState_ItemGUID([In, MarshalAs(UnmanagedType.BStr)] string value);
        void SetState_RevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string value);
        void SetState_DesignItemId([In, MarshalAs(UnmanagedType.BStr)] string value);
        void SetState_SourceLibraryName([In, MarshalAs(UnmanagedType.BStr)] string value);
        void SetState_LibraryPath([In, MarshalAs(UnmanagedType.BStr)] string value);
        /// <summary>
        /// UseLibraryName is a single-byte bool in both its setter and its getter.
        /// </summary>
        void SetState_UseLibraryName([In, MarshalAs(UnmanagedType.I1)] bool value);
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_UseLibraryName();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_VaultGUID();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ItemGUID();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_RevisionGUID();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_DesignItemId();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_SourceLibraryName();
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_LibraryPath();
        /// <summary>
        /// ValidateLink, ShowInVaultExplorer and the two UpdatePart steps take nothing and return
        /// nothing, so a failure in any of them surfaces only as a failing HRESULT.
        /// </summary>
        void ValidateLink();
        /// <summary>
        /// TComponentSearchResult is passed by value with no attributes, so the callee receives a
        /// copy of the struct and its changes never reach the caller's value.
        /// </summary>
        void ApplyChosenComponent(RT_ComponentSearch.TComponentSearchResult destComponent);
        void ShowInVaultExplorer();
        void UpdatePart_PreProcess();
        void UpdatePart_PostProcess();
    }
}
