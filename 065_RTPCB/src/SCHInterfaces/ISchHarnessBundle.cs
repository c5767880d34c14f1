/*
 * Declares the COM contract for a schematic harness bundle object, which client code uses to read
 * and change its state through native calls without seeing the implementation. The members fall
 * into groups: container membership, copying and parameters; graphical state such as location,
 * colours, selection and error display; vertex and segment geometry of a polyline or polygon; wire
 * details such as cross-overs and compilation-masked segments; and a designator, comment, length
 * and end-vertex connection group. No state is kept here. Every call goes through an interface
 * pointer to the implementing object, and each member's position in the declaration fixes its slot
 * in the native virtual table.
 */
namespace SCHInterfaces
{
    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown makes it an early-bound vtable
    /// interface with no IDispatch, so calls go by slot position and not by name. The Guid is the
    /// interface identifier that QueryInterface matches. If it is changed, requests for this
    /// interface stop matching the native side.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("80F49AFD-FC0B-455C-BA04-435AA6B71032")]
    public interface ISchHarnessBundle : ISchHarnessDesignatedLine, SCHInterfaces.IWire, SCHInterfaces.IBasicPolyline, SCHInterfaces.IPolygon, SCHInterfaces.IGraphicalObject, SCHInterfaces.IBasicContainer
    {
        /// <summary>
        /// These four setters pass raw unsigned 16-bit and signed 32-bit values straight through.
        /// The interface places no range or meaning on them, so caller and implementation must
        /// agree on what the numbers hold. Each setter pairs with the matching getter further down.
        /// </summary>
        void SetState_GeneralField( System.UInt16 argValue);
        void SetState_GeneralField2( System.UInt16 argValue);
        void SetState_LongGeneralField( System.Int32 argValue);
        void SetState_LongGeneralField2( System.Int32 argValue);
        /// <summary>
        /// MarshalAs Interface sends the managed reference as a COM interface pointer. Passing null
        /// sends a null pointer, and how that is handled is up to the implementation.
        /// </summary>
        void SetState_GraphicalObjectField( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IGraphicalObject argValue);
        /// <summary>
        /// UnmanagedType.I1 marshals the boolean as a single byte. Without it the default is a
        /// four-byte Win32 BOOL, and a one-byte native parameter would then read the wrong width.
        /// Every boolean parameter and return in this interface carries the same attribute for this
        /// reason.
        /// </summary>
        void SetState_IsAccessible( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The string is converted to a freshly allocated BSTR for the call and freed afterwards.
        /// Because it is In only, any change the callee makes is not copied back. A null string
        /// arrives as a null BSTR.
        /// </summary>
        void SetState_Text( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        void SetState_TextForFindReplace( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        /// <summary>
        /// The two save indexes and the flag after them travel as plain 32-bit integers and a
        /// one-byte boolean. They are read back through the getters that follow the parameter
        /// group.
        /// </summary>
        void SetState_IndexInSheetForSave( System.Int32 argValue);
        void SetState_OwnerIndexForSave( System.Int32 argValue);
        void SetState_OwnerIndexForSaveAdditionalList( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_IndexAtDeletion( System.Int32 argValue);
        /// <summary>
        /// The unique-id string goes in as a BSTR, the same way as the Text setters. The getter
        /// GetState_UniqueId returns it later, and CopyUniqueIds and ResetUniqueIds act on the same
        /// id data.
        /// </summary>
        void SetState_UniqueId( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argS);
        /// <summary>
        /// This parameter has no explicit In attribute, but a by-value string already marshals in
        /// one direction only, so it behaves like the In-marked setters around it.
        /// </summary>
        void SetState_UniqueIdInReuseBlock( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        void SetState_IsSchematicBlockObject( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// TObjectId is returned by value as a structure with no MarshalAs, so its managed layout
        /// must match the native one exactly, field by field.
        /// </summary>
        Rt_Schematic.TObjectId GetState_ObjectId( );
        /// <summary>
        /// These five getters return interface pointers wrapped as managed references. A null
        /// native pointer comes back as null, so callers should check the result before using it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer GetState_Original( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer GetState_Container( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer GetState_OriginalContainer( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer GetState_TopMostContainer( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer GetState_OriginalTopMostContainer( );
        /// <summary>
        /// The same one-byte boolean rule applies to return values. Here it sits on the return
        /// attribute, not on a parameter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsInContainer( );
        /// <summary>
        /// The lookup name goes in as a BSTR, and the parameter comes back as an interface
        /// reference that can be null when the native side returns no object.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.ISchParameter GetState_ParameterByName( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argName);
        /// <summary>
        /// The count comes back as a 32-bit integer. GetState_ParameterString below returns a
        /// single BSTR instead of separate objects.
        /// </summary>
        System.Int32 GetState_ParameterCount( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_ParameterString( );
        /// <summary>
        /// These getters mirror the raw field setters at the top of the interface and have the same
        /// widths: two unsigned 16-bit values and two signed 32-bit values.
        /// </summary>
        System.UInt16 GetState_GeneralField( );
        System.UInt16 GetState_GeneralField2( );
        System.Int32 GetState_LongGeneralField( );
        System.Int32 GetState_LongGeneralField2( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IGraphicalObject GetState_GraphicalObjectField( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsAccessible( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_Text( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_TextForFindReplace( );
        System.Int32 GetState_IndexInSheetForSave( );
        System.Int32 GetState_OwnerIndexForSave( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_OwnerIndexForSaveAdditionalList( );
        System.Int32 GetState_IndexAtDeletion( );
        /// <summary>
        /// Unlike the container getters above, GetState_GraphicalContainer returns an
        /// IGraphicalObject, not an IBasicContainer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IGraphicalObject GetState_GraphicalContainer( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IgnoreOnLoad( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsEditable( );
        void SetState_IgnoreOnLoad( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_UniqueId( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_UniqueIdInReuseBlock( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_Handle( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsSchematicBlockObject( );
        /// <summary>
        /// Each of the three replicate methods returns an IBasicContainer reference created on the
        /// native side. The result can be null, like any returned interface pointer.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer I_Replicate_SetOriginal( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer I_Replicate_ForgetOriginal( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer I_Replicate_TransferOriginal( );
        /// <summary>
        /// The restore and copy methods take a target or source container as an In interface
        /// pointer. They return nothing, so any effect shows up only in the objects themselves.
        /// </summary>
        void I_RestoreFromCopy( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argContainer);
        System.Int32 I_IndexOfObject( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject);
        void AddContainedObject( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject);
        void RemoveContainedObject( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject);
        /// <summary>
        /// InsertObjectAt takes the object first and the index second. Both go through unchanged,
        /// so swapping the argument order in a call compiles only if the types happen to line up,
        /// and here they do not.
        /// </summary>
        void InsertObjectAt( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject, System.Int32 argi);
        void RestoreOriginal( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsContainedIn( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean ContainsAsFieldObject( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject);
        void DeleteAll( );
        void FreeAllContainedObjects( );
        /// <summary>
        /// TObjectSet is passed by reference and marked In, which asks the marshaller for a one-way
        /// copy into the call.
        /// </summary>
        void RemoveAndFreeChildObjects( [System.Runtime.InteropServices.In] ref Rt_Schematic.TObjectSet argObjectSet);
        /// <summary>
        /// SetState_Default takes a unit-system value followed by two one-byte booleans. All three
        /// are positional, so argument order must match the native signature.
        /// </summary>
        void SetState_Default( Rt_Schematic.TUnitSystem argUnit,  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argIsNewObject,  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argByDataObject);
        /// <summary>
        /// AddParameter is overloaded. Each overload takes its own consecutive vtable slot, so the
        /// order of the two declarations is part of the binary layout.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.ISchParameter AddParameter( );
        /// <summary>
        /// This overload takes a parameter type, then a name and a value as In BSTRs, and returns
        /// the new parameter as an interface reference.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.ISchParameter AddParameter( Rt_Schematic.TParameterType argParamType, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argName, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        void RemoveParameter( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.ISchParameter argParameter);
        /// <summary>
        /// The Import_FromUser variants report their result as one-byte booleans. The pre- and
        /// post-processing calls beside them return nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean Import_FromUser( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean Import_FromUser_ReadOnly( );
        void PreProcess_Import_FromUser( );
        void PostProcess_Import_FromUser( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_IdentifierString( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_DescriptionString( );
        /// <summary>
        /// IncrementString takes two In strings and a one-byte boolean. Nothing is returned, so any
        /// change stays inside the object.
        /// </summary>
        void IncrementString( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argIncStringA, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argIncStringB, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argRemoveLeadingZero);
        void ResetUniqueIds();
        /// <summary>
        /// ObjectsCount and ObjectsCount_AllLevels both return 32-bit counts from separate slots.
        /// </summary>
        System.Int32 ObjectsCount( );
        System.Int32 ObjectsCount_AllLevels( );
        /// <summary>
        /// The move methods differ in their arguments: a target index, no position, or a reference
        /// object. Each is a separate slot, and every object argument is an In interface pointer.
        /// </summary>
        void MoveObjectToIndex( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject, System.Int32 argIndex);
        void MoveObjectToEnd( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject);
        void MoveObjectToBeginning( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObject);
        void MoveObjectBehindReference( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObjectToMove, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argReferenceObject);
        void MoveObjectBeforeReference( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argObjectToMove, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        /// <summary>
        /// The list is passed by value as an interface pointer, not by ref. Anything the callee
        /// records has to go into that same list object, which the caller keeps a reference to.
        /// </summary>
        void GetIteratedObjects( Rt_Schematic.TIterationDepth argIterationDepth, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// Two separate list objects are passed in the same way, and the _Additional variant takes
        /// one. The callee works on the objects the caller supplies.
        /// </summary>
        void AddAllToListForSave( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// The In attributes on the by-value booleans match the default marshalling direction. The
        /// compared object is an interface pointer without In, which is likewise in-only when
        /// passed by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean ObjectAttributesSame( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argG, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argSkipServerParameters, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argIgnoreUndoRedoAttributes);
        /// <summary>
        /// The description string is ref with In and Out, so the current BSTR goes to the callee
        /// and whatever string the callee leaves there is copied back into the caller's variable.
        /// The Int32 return is separate from that text.
        /// </summary>
        System.Int32 ReportAttributesDifferences( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argG, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argIgnoreSpatialAttributes, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.String argDiffDescription);
        void ExportToDebug();
        void SetOwnerContainerFor( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argContainer);
        void BeforeRemoveAsContainedObject();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.ISchDocument GetDocument();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.ISchDocument GetOwnerDocumentExt();
        void CopyUniqueIds( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicContainer argSourceContainer);
        void DestroyObject();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_SchDataModel.ISchDataObject GetSchDataObject();
        void SetIndexAtDeletion( System.Int32 argIndex);
        System.Int32 GetIndexAtDeletion( );
        void BeforePlacing();
        void AfterPlacing( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argCancelled);
        /// <summary>
        /// Location is a TLocation structure passed by value, and both colours are unsigned 32-bit
        /// values with no format stated in this interface.
        /// </summary>
        rt_basic.TLocation GetState_Location( );
        System.UInt32 GetState_Color( );
        System.UInt32 GetState_AreaColor( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_Selection( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_EnableDraw( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_Disabled( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_Dimmed( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_Thickened( );
        System.Int32 GetState_OwnerPartId( );
        /// <summary>
        /// The part display mode is a single byte, unlike the Int32 part id above it.
        /// </summary>
        System.Byte GetState_OwnerPartDisplayMode( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_LiveHighlightValue( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_PopupString( );
        /// <summary>
        /// TErrorKind is an enum returned without MarshalAs, so it marshals as its underlying
        /// integer type.
        /// </summary>
        RT_Workspace.TErrorKind GetState_ErrorKind( );
        System.UInt32 GetState_ErrorColor( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_DisplayError( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_ErrorString( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_CompilationMasked( );
        System.Byte GetState_SelectionMemoryFlags( );
        /// <summary>
        /// This getter takes a 32-bit memory index and returns one flag. SelectionMemoryFlags just
        /// above returns a whole byte, and the two setters further down mirror both forms.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_InSelectionMemory( System.Int32 argMemoryIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_EnableAddToHotSpots( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_ContextHelpTopicName( );
        System.Int32 GetState_UnionIndex( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_GraphicallyLocked( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_InPlacementMode( );
        /// <summary>
        /// This setter block mirrors the getters from GetState_Location onwards, with the same
        /// types and one-byte booleans. Each setter is still its own slot, so a matching pair is
        /// not adjacent in the vtable.
        /// </summary>
        void SetState_Location( rt_basic.TLocation argLocation);
        void SetState_Color( System.UInt32 argColor);
        void SetState_AreaColor( System.UInt32 argColor);
        void SetState_Selection( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argB);
        void SetState_EnableDraw( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argB);
        void SetState_Disabled( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argB);
        void SetState_Dimmed( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argB);
        void SetState_Thickened( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argB);
        void SetState_OwnerPartId( System.Int32 argValue);
        void SetState_OwnerPartDisplayMode( System.Byte argValue);
        void SetState_LiveHighlightValue( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        void SetState_ErrorKind( RT_Workspace.TErrorKind argValue);
        void SetState_ErrorColor( System.UInt32 argValue);
        void SetState_DisplayError( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_ErrorString( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        void SetState_CompilationMasked( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_SelectionMemoryFlags( System.Byte argValue);
        /// <summary>
        /// The memory index comes first and the boolean second. Its getter takes only the index.
        /// </summary>
        void SetState_InSelectionMemory( System.Int32 argMemoryIndex,  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_EnableAddToHotSpots( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_UnionIndex( System.Int32 argValue);
        void SetState_GraphicallyLocked( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_InPlacementMode( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean ChangesEffectOwnerContainer( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_OwnDisableStatus( );
        void SetState_xSizeySize();
        void SetEnableDraw( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argB);
        /// <summary>
        /// TCoordRect is returned by value as a structure, and HasOwnBoundingRectangle follows as a
        /// separate one-byte boolean query.
        /// </summary>
        Basic.TCoordRect GetState_OwnBoundingRectangle( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean HasOwnBoundingRectangle( );
        void GraphicallyInvalidate();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_LocationString( );
        rt_basic.TLocation GetState_CenterLocation( );
        void ResetErrorFields();
        /// <summary>
        /// RotateBy90 takes the centre location first and the rotation enum second. Mirror takes
        /// one location, and the move and shift methods take two Int32 coordinates.
        /// </summary>
        void RotateBy90( rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);
        /// <summary>
        /// MoveByXY and MoveToXY share the same two-Int32 signature, so the compiler cannot catch a
        /// call to the wrong one.
        /// </summary>
        void MoveByXY( System.Int32 argX, System.Int32 argY);
        void MoveToXY( System.Int32 argX, System.Int32 argY);
        void Mirror( rt_basic.TLocation argxis);
        /// <summary>
        /// The parameter text goes in as a BSTR and a one-byte boolean comes back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean SetState_FromParameters( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argParameters);
        void InitiatePlacementProcess( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IGraphicalObject argGraphicalObject);
        void FinalizePlacementProcess( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IGraphicalObject argGraphicalObject);
        void SetState_SelectionFlag( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argB);
        /// <summary>
        /// SetSelectionWithHitLocation takes the selection flag before the location.
        /// SetState_SelectionFlag before it takes only the flag.
        /// </summary>
        void SetSelectionWithHitLocation( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue,  rt_basic.TLocation argLocation);
        void ShiftPositionByXY( System.Int32 argX, System.Int32 argY);
        void UpdateHighlightedSpots( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean CanDragWires( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsBusObject( );
        void MarkFontEntryInFontTable( );
        void MarkStyleEntryInStyleTable( );
        void AfterUndoRedoPlace( );
        void AfterUndoRedoModify( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean CanDelete( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean Import_FromUserInPhysicalDocument( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsEditableInPhysicalDocument( );
        /// <summary>
        /// The single boolean argument is named argWithChildren and is marshalled as one byte.
        /// </summary>
        void InvalidateBoundsRect( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argWithChildren);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetHash( );
        /// <summary>
        /// PushOwnerContainer returns nothing, while PopOwnerContainer returns a one-byte boolean.
        /// Callers therefore get a result only from the pop side.
        /// </summary>
        void PushOwnerContainer( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean PopOwnerContainer( );
        void SaveStateBeforeScrapCompile( );
        void ClearScrapCompileChanges( );
        void RegisterDefaultParameters();
        /// <summary>
        /// Hit testing takes a TLocation and an Int32 tolerance. ProcessControlsHit adds the
        /// document and the graphical view as In interface pointers.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsControlHit( rt_basic.TLocation argLocation,  System.Int32 argTolerance);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean ProcessControlsHit( rt_basic.TLocation argLocation,  [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.ISchDocument argISchDocument,  [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsOnSchematicBlock();
        /// <summary>
        /// The vertex and line-style group starts here. Line width is a TSize structure, and line
        /// style is an enum.
        /// </summary>
        void SetState_LineWidth( Rt_Schematic.TSize argValue);
        void SetState_LineStyle( Rt_Schematic.TLineStyle argValue);
        void SetState_IsSolid( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_Transparent( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_SelectedVertexIndex( System.Int32 argValue);
        /// <summary>
        /// SetState_Vertex takes the vertex index first and the location second. The getter
        /// GetState_Vertex takes only the index, and SetState_VerticesCount sets the count
        /// separately.
        /// </summary>
        void SetState_Vertex( System.Int32 argi,  rt_basic.TLocation argLocation);
        void SetState_VerticesCount( System.Int32 argValue);
        Rt_Schematic.TSize GetState_LineWidth( );
        /// <summary>
        /// MarshalAs I4 forces the line-style enum return to a four-byte integer on the native
        /// side.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)]
        Rt_Schematic.TLineStyle GetState_LineStyle( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsSolid( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_Transparent( );
        System.Int32 GetState_SelectedVertexIndex( );
        rt_basic.TLocation GetState_Vertex( System.Int32 argi);
        System.Int32 GetState_VerticesCount( );
        System.Int32 GetState_SelectedVertexIndex2( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsEditing( );
        void SetState_IsEditing( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argState);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean InsertVertex( System.Int32 argIndex);
        /// <summary>
        /// The index is ref and marshalled as a four-byte integer, so the callee can write a new
        /// value back into the caller's variable. Callers must pass a variable, not a literal.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean RemoveVertex( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I4)] ref System.Int32 argIndex);
        /// <summary>
        /// The three vertex comparisons each take another polygon as an interface pointer and
        /// return one-byte booleans.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean SameVerticesAs( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IPolygon argP);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean SameVerticesAs_Reverse( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IPolygon argP);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean VerticesMatch( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IPolygon argP);
        void ReverseVertices( );
        void ClearAllVertices();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean ClearRedundantVertices( );
        void CheckSelectedVertex();
        /// <summary>
        /// GetState_HitSegment returns an Int32 for a location and tolerance. GetState_HitVertex
        /// takes a location and a segment index as its second argument, such as one returned by the
        /// call before it.
        /// </summary>
        System.Int32 GetState_HitSegment( rt_basic.TLocation argHitLocation,  System.Int32 argTolerance);
        System.Int32 GetState_HitVertex( rt_basic.TLocation argHitLocation,  System.Int32 argHitSegment);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean Import_FromUser_Vertex( System.Int32 argVertexIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean Import_FromUser_VertexReadOnly();
        /// <summary>
        /// These two methods take no arguments and return nothing, so their effect shows up only in
        /// the object's state.
        /// </summary>
        void SynchronizeLocationCountFromInner( );
        void SynchronizeLocationCountToInner( );
        /// <summary>
        /// Both out parameters are 32-bit integers that the marshaller copies back alongside the
        /// one-byte boolean result.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean TryGetLongestSegmentData( out System.Int32 argIndex,  out System.Int32 argLength);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsSuitableForOptimization();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean AreCompatibleForOptimization( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicPolyline argOtherPolyline);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsHorizontalLine();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsVerticalLine();
        /// <summary>
        /// IsPointOnPolyline returns an Int32, not a boolean, even though its name reads like a
        /// yes-or-no query.
        /// </summary>
        System.Int32 IsPointOnPolyline( rt_basic.TLocation argHitLocation,  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argIncludingVertices);
        /// <summary>
        /// Both segment comparisons return Int32 values and take the other polyline as an In
        /// interface pointer.
        /// </summary>
        System.Int32 CompareSegmentsHorizontal( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicPolyline argOtherPoly);
        System.Int32 CompareSegmentsVertical( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicPolyline argOtherPoly);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean IsRedundant();
        /// <summary>
        /// ExtremitiesAreColinear takes another polyline and then two 32-bit indexes, and returns a
        /// one-byte boolean.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean ExtremitiesAreColinear( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicPolyline argP2,  System.Int32 argIndex1,  System.Int32 argIndex2);
        System.Int32 IsPointInPolylineVertices( [System.Runtime.InteropServices.In] rt_basic.TLocation argHitLocation);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean HorizontalLinesOverlap( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicPolyline argL2);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean VerticalLinesOverlap( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicPolyline argL2);
        /// <summary>
        /// The Ex variants add a ref boolean marked In and Out and marshalled as one byte, so the
        /// caller's flag is sent in and can come back changed.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean HorizontalLinesOverlapEx( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicPolyline argL2,  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Boolean argDoSwap);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean VerticalLinesOverlapEx( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.IBasicPolyline argL2,  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref System.Boolean argDoSwap);

        /// <summary>
        /// The four polyline coordinate setters each take one Int32 and each fill their own slot.
        /// The blank lines between them do not affect the layout.
        /// </summary>
        void SetPolylineX1(System.Int32 argValue);
        
        void SetPolylineY1(System.Int32 argValue);
        
        void SetPolylineX2(System.Int32 argValue);
        
        void SetPolylineY2(System.Int32 argValue);

        /// <summary>
        /// The wire group starts here: auto-wire and end-point editing flags, underline colour,
        /// per-segment masking and assigned-interface strings.
        /// </summary>
        void SetState_AutoWire( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_EditingEndPoint( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_UnderlineColor( System.UInt32 argValue);
        /// <summary>
        /// The masked-segment setter takes a segment index and a flag. Its getter takes the same
        /// index, and ResetCompilationMaskedSegments below takes no index at all.
        /// </summary>
        void SetState_CompilationMaskedSegment( System.Int32 argIndex,  [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argValue);
        void SetState_AssignedInterface( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        void SetState_AssignedInterfaceSignal( [System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_AutoWire( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_EditingEndPoint( );
        /// <summary>
        /// The cross-overs array comes back as an interface reference. OrderCrossOverArray below
        /// acts on the object without returning anything.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.ICrossOversArray GetState_CrossOversArray( );
        System.UInt32 GetState_UnderlineColor( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_CompilationMaskedSegment( System.Int32 argIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_AssignedInterface( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_AssignedInterfaceSignal( );
        void OrderCrossOverArray();
        void ResetCompilationMaskedSegments();
        /// <summary>
        /// The designator group starts here. Both the designator and the comment come back as
        /// interface references that can be null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.IDesignator GetState_Designator( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        SCHInterfaces.ISchParameter GetState_Comment( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsHighlighted( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_UseCustomHighlightColor( );
        System.UInt32 GetState_CustomHighlightColor( );
        void SetState_ShouldSetDesignatorVisible();
        void ResetDesignatorAndCommentPosition();
        void ResetParameterPosition( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] SCHInterfaces.ISchParameter argParameter);
        /// <summary>
        /// Length is a signed 64-bit value, unlike the 32-bit coordinates used elsewhere. It pairs
        /// with the flag that marks the length as set manually.
        /// </summary>
        void SetState_Length( System.Int64 argLength);
        System.Int64 GetState_Length( );
        void SetState_IsLengthSetManually( [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] System.Boolean argIsLengthSetManually);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsLengthSetManually( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_ShowBreakSymbol( );
        /// <summary>
        /// Each end vertex has a unique-id getter returning a BSTR and a boolean getter for whether
        /// it is connected to any connection point.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_EndVertex1ConnectedConnectionPointUniqueId( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsEndVertex1ConnectedToAnyConnectionPoint( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        System.String GetState_EndVertex2ConnectedConnectionPointUniqueId( );
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        System.Boolean GetState_IsEndVertex2ConnectedToAnyConnectionPoint( );
        /// <summary>
        /// This is the last slot of the vtable. A member declared after it extends the table at the
        /// end and leaves every earlier slot where it is.
        /// </summary>
        void ResetLengthParameterPosition();
    }
}
