/*
 * Declares a COM interface that managed code calls to reach an object implemented outside this
 * code. Every call is bound through the interface's vtable, with nothing looked up by name. The
 * runtime marshals each argument and result across that boundary as the attributes on it direct:
 * booleans as single bytes, strings as BSTRs, object references as interface pointers, integers,
 * enums and structures by value. No state lives here, so any value a GetState_ method returns is
 * whatever the implementing object holds. The order of the declarations is part of the binary
 * contract, because it decides which vtable slot each method occupies.
 */
using System.Runtime.InteropServices;
using System;

namespace SCHInterfaces
{
    /// <summary>
    /// The GUID is the interface identifier that QueryInterface matches, so changing it stops
    /// existing objects from answering for this type. InterfaceIsIUnknown means no IDispatch is
    /// offered: callers bind only through the vtable, and its slots follow this declaration order
    /// right after IUnknown's three methods. Inserting, removing or reordering members shifts every
    /// later slot and makes calls land on the wrong native method.
    /// </summary>
    [ComVisible(true)]
    [GuidAttribute("6D504A47-46FD-4A9C-891E-BE5578CED1C8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IBezier: IBasicPolyline,IPolygon,IGraphicalObject,IBasicContainer
    {
        /// <summary>
        /// The runtime builds this interface's COM vtable only from the members declared in it, not
        /// from the base interfaces in its list. Members that also belong to those bases are
        /// therefore declared again here, each in its own slot. With the default PreserveSig false,
        /// each method really returns an HRESULT, and a failing one reaches the caller as an
        /// exception.
        /// </summary>
        void SetState_GeneralField(System.UInt16 argValue);
        void SetState_GeneralField2(System.UInt16 argValue);
        void SetState_LongGeneralField(System.Int32 argValue);
        void SetState_LongGeneralField2(System.Int32 argValue);
        /// <summary>
        /// Passed as a COM interface pointer; a null reference goes across as a null pointer rather
        /// than failing in the marshaler.
        /// </summary>
        void SetState_GraphicalObjectField(
            [MarshalAs(UnmanagedType.Interface)]
            
            SCHInterfaces.IGraphicalObject argValue);
        /// <summary>
        /// I1 sends the bool as one byte. Without it the default would be a four-byte Win32 BOOL,
        /// which would not match a one-byte native parameter and would pass the wrong width.
        /// </summary>
        void SetState_IsAccessible(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        /// <summary>
        /// The marshaler copies the string into a BSTR for the duration of the call and frees it
        /// afterwards. Nothing the callee does to that BSTR is copied back, and a null string goes
        /// across as a null BSTR.
        /// </summary>
        void SetState_Text(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            
            System.String argValue);
        void SetState_TextForFindReplace(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            
            System.String argValue);
        void SetState_IndexInSheetForSave(System.Int32 argValue);
        void SetState_OwnerIndexForSave(System.Int32 argValue);
        void SetState_OwnerIndexForSaveAdditionalList(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        void SetState_IndexAtDeletion(System.Int32 argValue);
        /// <summary>
        /// The parameter's different name does not matter to COM, since binding is by slot and
        /// position; the marshaling is the same as for the other string setters.
        /// </summary>
        void SetState_UniqueId(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            
            System.String argS);
        /// <summary>
        /// Although [In] is not written here, a string passed by value is marshaled in only by
        /// default, so this behaves like the setters above.
        /// </summary>
        void SetState_UniqueIdInReuseBlock(
            [MarshalAs(UnmanagedType.BStr)]
            
            System.String argValue);
        void SetState_IsSchematicBlockObject(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        /// <summary>
        /// A structure result is written by the native side through a hidden trailing pointer, and
        /// the real return value is the HRESULT. The caller sees a copy of the structure as it
        /// stood when the call returned.
        /// </summary>
        Rt_Schematic.TObjectId GetState_ObjectId();
        
        /// <summary>
        /// The returned interface pointer is wrapped in a runtime-callable wrapper; a null pointer
        /// comes back as null, so callers must test the result before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.IBasicContainer GetState_Original();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.IBasicContainer GetState_Container();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.IBasicContainer GetState_OriginalContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.IBasicContainer GetState_TopMostContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.IBasicContainer GetState_OriginalTopMostContainer();
        /// <summary>
        /// The native side writes a single byte for the result; any nonzero byte reads as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_IsInContainer();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.ISchParameter GetState_ParameterByName(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            
            System.String argName);
        System.Int32 GetState_ParameterCount();
        /// <summary>
        /// The marshaler turns the returned BSTR into a managed string and frees the BSTR. A null
        /// BSTR becomes null, not an empty string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_ParameterString();
        System.UInt16 GetState_GeneralField();
        System.UInt16 GetState_GeneralField2();
        System.Int32 GetState_LongGeneralField();
        System.Int32 GetState_LongGeneralField2();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.IGraphicalObject GetState_GraphicalObjectField();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_IsAccessible();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_Text();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_TextForFindReplace();
        System.Int32 GetState_IndexInSheetForSave();
        System.Int32 GetState_OwnerIndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_OwnerIndexForSaveAdditionalList();
        System.Int32 GetState_IndexAtDeletion();
        /// <summary>
        /// The missing blank line after the attribute makes no difference; it still applies to this
        /// method's return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IGraphicalObject GetState_GraphicalContainer();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_IgnoreOnLoad();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_IsEditable();
        void SetState_IgnoreOnLoad(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_UniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_UniqueIdInReuseBlock();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_IsSchematicBlockObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer I_Replicate_SetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer I_Replicate_ForgetOriginal();
        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.IBasicContainer I_Replicate_TransferOriginal();
        /// <summary>
        /// [In] on an interface pointer matches the default one-way marshaling; the callee receives
        /// the same object the caller holds, not a copy.
        /// </summary>
        void I_RestoreFromCopy(
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            
            SCHInterfaces.IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argContainer);
        System.Int32 I_IndexOfObject(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject);
        void AddContainedObject(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject);
        void RemoveContainedObject(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject);
        /// <summary>
        /// The object comes first and the index second. Both sit in fixed positions in the native
        /// signature, so swapping them here would pass an interface pointer where an integer is
        /// expected.
        /// </summary>
        void InsertObjectAt(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject, 
            
            System.Int32 argi);
        void RestoreOriginal();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsContainedIn(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean ContainsAsFieldObject(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject);
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// The structure is passed by pointer, but [In] tells the marshaler not to copy it back
        /// after the call, so the caller should not rely on seeing changes the callee makes to it.
        /// </summary>
        void RemoveAndFreeChildObjects(
            [In]
            
            
            ref Rt_Schematic.TObjectSet argObjectSet);
        /// <summary>
        /// The enum goes across as its underlying integer, followed by two one-byte booleans in
        /// this order.
        /// </summary>
        void SetState_Default(
            Rt_Schematic.TUnitSystem argUnit, 
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argIsNewObject, 
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argByDataObject);
        
        /// <summary>
        /// COM has no overloading, so this method and the next are two separate slots in
        /// declaration order. When a type library is exported, the later one receives a decorated
        /// name, so unmanaged code sees them as different methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.ISchParameter AddParameter();
        
        /// <summary>
        /// The parameter-type enum is passed as its integer value, and both strings go across as
        /// BSTRs freed after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        SCHInterfaces.ISchParameter AddParameter(Rt_Schematic.TParameterType argParamType, 
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            
            System.String argName, 
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            
            System.String argValue);
        void RemoveParameter(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.ISchParameter argParameter);
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean Import_FromUser();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean Import_FromUser_ReadOnly();
        void PreProcess_Import_FromUser();
        void PostProcess_Import_FromUser();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_IdentifierString();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_DescriptionString();
        /// <summary>
        /// The third argument is a one-byte boolean after two BSTRs. All three are marshaled in
        /// only.
        /// </summary>
        void IncrementString(
            [MarshalAs(UnmanagedType.BStr)]
            
            [In]
            
            System.String argIncStringA, 
            [MarshalAs(UnmanagedType.BStr)]
            
            [In]
            
            System.String argIncStringB, 
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argRemoveLeadingZero);
        
        void ResetUniqueIds();
        System.Int32 ObjectsCount();
        
        System.Int32 ObjectsCount_AllLevels();
        void MoveObjectToIndex(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject, 
            
            System.Int32 argIndex);
        void MoveObjectToEnd(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject);
        void MoveObjectToBeginning(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObject);
        void MoveObjectBehindReference(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObjectToMove, 
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argReferenceObject);
        void MoveObjectBeforeReference(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argObjectToMove, 
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        /// <summary>
        /// The list goes across as an interface pointer to the caller's own object, so anything the
        /// callee adds to it is visible to the caller afterwards without any copy-back.
        /// </summary>
        void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, 
            [MarshalAs(UnmanagedType.Interface)]
            
            RT_SafeInterfaceList.ISafeInterfaceList argList);
        void AddAllToListForSave(
            [MarshalAs(UnmanagedType.Interface)]
            
            RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList, 
            [MarshalAs(UnmanagedType.Interface)]
            
            RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
        
        void AddAllToListForSave_Additional(
            [MarshalAs(UnmanagedType.Interface)]
            
            RT_SafeInterfaceList.ISafeInterfaceList argList);
        /// <summary>
        /// Only the booleans carry [In], but every argument here is passed by value, so all three
        /// are marshaled in only either way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean ObjectAttributesSame(
            [MarshalAs(UnmanagedType.Interface)]
            
            
            SCHInterfaces.IBasicContainer argG, 
            [MarshalAs(UnmanagedType.I1)]
            
            [In]
            
            System.Boolean argSkipServerParameters, 
            [MarshalAs(UnmanagedType.I1)]
            
            [In]
            
            System.Boolean argIgnoreUndoRedoAttributes);
        
        /// <summary>
        /// The ref string is passed as a pointer to a BSTR. The caller's text is copied in, and
        /// after the call whatever BSTR the callee left there is turned into a new managed string,
        /// which replaces the caller's variable. A null string on entry gives the callee a null
        /// BSTR.
        /// </summary>
        System.Int32 ReportAttributesDifferences(
            [MarshalAs(UnmanagedType.Interface)]
            
            
            SCHInterfaces.IBasicContainer argG, 
            [MarshalAs(UnmanagedType.I1)]
            
            
            System.Boolean argIgnoreSpatialAttributes, 
            [MarshalAs(UnmanagedType.BStr)]
            ref System.String argDiffDescription);
        void ExportToDebug();
        void SetOwnerContainerFor(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argContainer);
        void BeforeRemoveAsContainedObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.ISchDocument GetDocument();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        SCHInterfaces.ISchDocument GetOwnerDocumentExt();
        void CopyUniqueIds(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicContainer argSourceContainer);
        void DestroyObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        
        RT_SchDataModel.ISchDataObject GetSchDataObject();
        void SetIndexAtDeletion(System.Int32 argIndex);
        System.Int32 GetIndexAtDeletion();
        void BeforePlacing();
        void AfterPlacing(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argCancelled);
        /// <summary>
        /// The location structure is returned by value through the hidden result pointer, so
        /// changing the returned copy does not change the object until SetState_Location is called.
        /// </summary>
        rt_basic.TLocation GetState_Location();
        /// <summary>
        /// Colors cross as unsigned 32-bit integers with no conversion, so every bit the
        /// implementation stores comes back unchanged.
        /// </summary>
        System.UInt32 GetState_Color();
        System.UInt32 GetState_AreaColor();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_Selection();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_EnableDraw();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_Disabled();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_Dimmed();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_Thickened();
        System.Int32 GetState_OwnerPartId();
        System.Byte GetState_OwnerPartDisplayMode();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_LiveHighlightValue();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_PopupString();
        RT_Workspace.TErrorKind GetState_ErrorKind();
        System.UInt32 GetState_ErrorColor();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_DisplayError();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_ErrorString();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_CompilationMasked();
        /// <summary>
        /// The result is a single unsigned byte.
        /// </summary>
        System.Byte GetState_SelectionMemoryFlags();
        /// <summary>
        /// The index argument and the boolean result cross as a four-byte integer and a one-byte
        /// value. The matching setter below takes the index first and then the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_InSelectionMemory(System.Int32 argMemoryIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_EnableAddToHotSpots();
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_ContextHelpTopicName();
        System.Int32 GetState_UnionIndex();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_GraphicallyLocked();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_InPlacementMode();
        /// <summary>
        /// The structure is passed by value, so the callee gets its own copy and the caller's
        /// variable is left as it was.
        /// </summary>
        void SetState_Location(rt_basic.TLocation argLocation);
        void SetState_Color(System.UInt32 argColor);
        void SetState_AreaColor(System.UInt32 argColor);
        void SetState_Selection(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argB);
        void SetState_EnableDraw(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argB);
        void SetState_Disabled(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argB);
        void SetState_Dimmed(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argB);
        void SetState_Thickened(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argB);
        void SetState_OwnerPartId(System.Int32 argValue);
        void SetState_OwnerPartDisplayMode(System.Byte argValue);
        void SetState_LiveHighlightValue(
            [MarshalAs(UnmanagedType.BStr)]
            
            System.String argValue);
        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
        void SetState_ErrorColor(System.UInt32 argValue);
        void SetState_DisplayError(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        void SetState_ErrorString(
            [MarshalAs(UnmanagedType.BStr)]
            [In]
            
            System.String argValue);
        void SetState_CompilationMasked(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        void SetState_SelectionMemoryFlags(System.Byte argValue);
        /// <summary>
        /// The memory index comes first and the one-byte boolean second, in the same order as the
        /// getter's single index argument.
        /// </summary>
        void SetState_InSelectionMemory(System.Int32 argMemoryIndex, 
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        void SetState_EnableAddToHotSpots(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        void SetState_UnionIndex(System.Int32 argValue);
        void SetState_GraphicallyLocked(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        void SetState_InPlacementMode(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean ChangesEffectOwnerContainer();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_OwnDisableStatus();
        void SetState_xSizeySize();
        void SetEnableDraw(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argB);
        /// <summary>
        /// The rectangle structure is returned through the hidden result pointer, like the location
        /// getters.
        /// </summary>
        Basic.TCoordRect GetState_OwnBoundingRectangle();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean HasOwnBoundingRectangle();
        
        void GraphicallyInvalidate();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetState_LocationString();
        rt_basic.TLocation GetState_CenterLocation();
        void ResetErrorFields();
        /// <summary>
        /// The center structure and then the rotation enum are passed by value, with the enum
        /// crossing as its underlying integer.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);
        /// <summary>
        /// Both offsets are signed 32-bit integers, so negative values cross unchanged.
        /// </summary>
        void MoveByXY(System.Int32 argX, System.Int32 argY);
        void MoveToXY(System.Int32 argX, System.Int32 argY);
        void Mirror(rt_basic.TLocation argxis);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean SetState_FromParameters(
            [MarshalAs(UnmanagedType.BStr)]
            
            System.String argParameters);
        void InitiatePlacementProcess(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IGraphicalObject argGraphicalObject);
        void FinalizePlacementProcess(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IGraphicalObject argGraphicalObject);
        void SetState_SelectionFlag(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argB);
        /// <summary>
        /// The one-byte boolean comes before the location structure in the native signature.
        /// </summary>
        void SetSelectionWithHitLocation(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue, rt_basic.TLocation argLocation);
        void ShiftPositionByXY(System.Int32 argX, System.Int32 argY);
        void UpdateHighlightedSpots();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean CanDragWires();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsBusObject();
        void MarkFontEntryInFontTable();
        void MarkStyleEntryInStyleTable();
        void AfterUndoRedoPlace();
        void AfterUndoRedoModify();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean CanDelete();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean Import_FromUserInPhysicalDocument();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsEditableInPhysicalDocument();
        
        void InvalidateBoundsRect(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argWithChildren);
        [return: MarshalAs(UnmanagedType.BStr)]
        
        System.String GetHash();
        void PushOwnerContainer();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean PopOwnerContainer();
        void SaveStateBeforeScrapCompile();
        void ClearScrapCompileChanges();
        void RegisterDefaultParameters();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsControlHit(rt_basic.TLocation argLocation, System.Int32 argTolerance);
        /// <summary>
        /// The location is passed by value, followed by two interface pointers marshaled in only.
        /// Either pointer may be null if the caller passes null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean ProcessControlsHit(rt_basic.TLocation argLocation, 
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            
            SCHInterfaces.ISchDocument argISchDocument, 
            [MarshalAs(UnmanagedType.Interface)]
            [In]
            
            SCHInterfaces.ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsOnSchematicBlock();
        /// <summary>
        /// The size and line-style types are passed by value as declared, so the getters further
        /// down return copies.
        /// </summary>
        void SetState_LineWidth(Rt_Schematic.TSize argValue);
        void SetState_LineStyle(Rt_Schematic.TLineStyle argValue);
        void SetState_IsSolid(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        void SetState_Transparent(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argValue);
        void SetState_SelectedVertexIndex(System.Int32 argValue);
        /// <summary>
        /// The vertex index and the location are passed by value; nothing is copied back to the
        /// caller.
        /// </summary>
        void SetState_Vertex(System.Int32 argi, rt_basic.TLocation argLocation);
        void SetState_VerticesCount(System.Int32 argValue);
        Rt_Schematic.TSize GetState_LineWidth();
        Rt_Schematic.TLineStyle GetState_LineStyle();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_IsSolid();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_Transparent();
        System.Int32 GetState_SelectedVertexIndex();
        rt_basic.TLocation GetState_Vertex(System.Int32 argi);
        System.Int32 GetState_VerticesCount();
        System.Int32 GetState_SelectedVertexIndex2();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean GetState_IsEditing();
        void SetState_IsEditing(
            [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argState);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean InsertVertex(System.Int32 argIndex);
        
        /// <summary>
        /// The index is passed as a pointer to the caller's integer and is marshaled both ways, so
        /// after the call the caller's variable holds whatever the callee wrote there. Callers
        /// should read it again rather than assume it is unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean RemoveVertex(ref System.Int32 argIndex);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean SameVerticesAs(
            [MarshalAs(UnmanagedType.Interface)]
            
            SCHInterfaces.IPolygon argP);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean SameVerticesAs_Reverse(
            [MarshalAs(UnmanagedType.Interface)]
            
            SCHInterfaces.IPolygon argP);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean VerticesMatch(
            [MarshalAs(UnmanagedType.Interface)]
            
            SCHInterfaces.IPolygon argP);
        void ReverseVertices();
        void ClearAllVertices();
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean ClearRedundantVertices();
        void CheckSelectedVertex();
        /// <summary>
        /// The location and the integer tolerance are passed by value, and the integer result comes
        /// back through the hidden result pointer.
        /// </summary>
        System.Int32 GetState_HitSegment(rt_basic.TLocation argHitLocation, System.Int32 argTolerance);
        System.Int32 GetState_HitVertex(rt_basic.TLocation argHitLocation, System.Int32 argHitSegment);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean Import_FromUser_Vertex(System.Int32 argVertexIndex);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean Import_FromUser_VertexReadOnly();
        void SynchronizeLocationCountFromInner();
        void SynchronizeLocationCountToInner();
        
        /// <summary>
        /// The out integers are not copied in; the native side gets pointers to write through, and
        /// after a successful call they hold what it wrote. If the HRESULT signals failure, an
        /// exception is thrown instead, and nothing is returned.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean TryGetLongestSegmentData(
            out System.Int32 argIndex, 
            out System.Int32 argLength);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsSuitableForOptimization();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean AreCompatibleForOptimization(
            [MarshalAs(UnmanagedType.Interface)]
            
            SCHInterfaces.IBasicPolyline argOtherPolyline);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsHorizontalLine();
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsVerticalLine();
        
        /// <summary>
        /// The attribute written inline still makes this boolean one byte, and the integer result
        /// arrives through the hidden result pointer.
        /// </summary>
        System.Int32 IsPointOnPolyline(rt_basic.TLocation argHitLocation, [MarshalAs(UnmanagedType.I1)]
            
            System.Boolean argIncludingVertices);
        
        System.Int32 CompareSegmentsHorizontal(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicPolyline argOtherPoly);
        
        System.Int32 CompareSegmentsVertical(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicPolyline argOtherPoly);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean IsRedundant();
        
        /// <summary>
        /// An interface pointer and then two integers are passed in that order, all marshaled in
        /// only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean ExtremitiesAreColinear(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicPolyline argP2, 
            
            System.Int32 argIndex1, 
            
            System.Int32 argIndex2);
        
        /// <summary>
        /// [In] on a structure passed by value matches the default and changes nothing about how it
        /// is marshaled.
        /// </summary>
        System.Int32 IsPointInPolylineVertices(
            [In]
            
            rt_basic.TLocation argHitLocation);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean HorizontalLinesOverlap(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicPolyline argL2);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean VerticalLinesOverlap(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicPolyline argL2);
        
        /// <summary>
        /// The boolean is passed as a pointer to one byte, in both directions, so the callee can
        /// overwrite the caller's variable alongside the boolean result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean HorizontalLinesOverlapEx(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicPolyline argL2, 
            [MarshalAs(UnmanagedType.I1)]
            
            
            ref System.Boolean argDoSwap);
        
        [return: MarshalAs(UnmanagedType.I1)]
        
        System.Boolean VerticalLinesOverlapEx(
            [MarshalAs(UnmanagedType.Interface)]
            
            [In]
            
            SCHInterfaces.IBasicPolyline argL2, 
            [MarshalAs(UnmanagedType.I1)]
            
            
            ref System.Boolean argDoSwap);
        /// <summary>
        /// These four setters hold the last slots in the vtable. Adding members after them leaves
        /// every existing slot in place; adding anywhere else shifts slots.
        /// </summary>
        void SetPolylineX1(System.Int32 argValue);
        void SetPolylineY1(System.Int32 argValue);
        void SetPolylineX2(System.Int32 argValue);
        void SetPolylineY2(System.Int32 argValue);
    }
}
