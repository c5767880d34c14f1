/*
 * Declares a COM-visible, IUnknown-based interface that exposes one object's state and operations
 * across the managed/native boundary. It pairs GetState_ and SetState_ accessors with calls for
 * containers, copying, placement, parameters, geometry and function lists. No code runs here. The
 * attributes fix the interface identity and how each argument and result is marshaled, and the
 * declaration order fixes the native method slots. Implementers and callers meet only through
 * those slots, so the member list, its order and its marshaling attributes form a binary contract
 * that both sides must match exactly.
 */
using System;
using System.Runtime.InteropServices;
using Basic;
using SCHInterfaces;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;
using TSize = Rt_Schematic.TSize;

namespace SCHInterfaces
{
    /// <summary>
    /// The Guid is the interface identifier that QueryInterface requests are matched against, so
    /// changing it stops existing callers from obtaining this interface. InterfaceIsIUnknown gives
    /// a vtable holding IUnknown's three methods followed by the members declared in this body, in
    /// declaration order, with no IDispatch late binding. The members of the .NET base interfaces
    /// listed after the colon are not added to that native layout, so only what is written inside
    /// these braces occupies slots.
    /// </summary>
    [Guid("6AEBE7C3-FB5A-4B1F-90A9-6E5597B98DC5")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ISchPin: IParametrizedGroup, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// This is the first slot after IUnknown. Inserting, deleting or reordering any member from
        /// here to the end shifts every later slot and breaks binaries built against the old order.
        /// Because PreserveSig is not set, each method's native form returns an HRESULT, and any
        /// declared return value travels as a trailing out parameter. A failing HRESULT from the
        /// implementation surfaces to managed callers as an exception.
        /// </summary>
        void SetState_GeneralField(UInt16 argValue);

        void SetState_GeneralField2(UInt16 argValue);

        void SetState_LongGeneralField(int argValue);

        void SetState_LongGeneralField2(int argValue);

        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);

        /// <summary>
        /// UnmanagedType.I1 sends the bool as a single byte instead of the two-byte VARIANT_BOOL
        /// that COM interop uses by default. The bool parameters and results in this interface all
        /// carry this attribute, and the native side must read and write one byte to match.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// A BStr string crosses as a COM BSTR that the marshaler allocates for the call and
        /// releases afterwards. The [In] attribute limits marshaling to the inbound direction, so
        /// nothing the callee does to the text flows back.
        /// </summary>
        void SetState_Text(
            [In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_TextForFindReplace(
            [In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_IndexInSheetForSave(int argValue);

        void SetState_OwnerIndexForSave(int argValue);

        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_IndexAtDeletion(int argValue);

        /// <summary>
        /// The argument name argS differs from the argValue used by the neighbouring setters. Only
        /// the type and order of parameters affect the slot, so the name has no binary effect.
        /// </summary>
        void SetState_UniqueId([In] [MarshalAs(UnmanagedType.BStr)] string argS);

        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Struct results such as TObjectId, TLocation and TCoordRect carry no MarshalAs attribute.
        /// Their native layout therefore comes from how those structs are declared.
        /// </summary>
        TObjectId GetState_ObjectId();

        /// <summary>
        /// Interface-typed results travel as COM interface pointers. A null pointer arrives as
        /// null, and a native object reaches managed code wrapped in a runtime callable wrapper.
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
        ISchParameter GetState_ParameterByName(
            [In] [MarshalAs(UnmanagedType.BStr)] string argName);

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

        /// <summary>
        /// For a returned BStr, the marshaler builds a managed string from the callee's BSTR and
        /// then frees that BSTR. Callers never own the native allocation.
        /// </summary>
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

        void I_RestoreFromCopy(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);

        void I_CopyTo_ForgetOriginal(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

        void I_CopyTo_KeepOriginal(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

        int I_IndexOfObject(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void AddContainedObject(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void RemoveContainedObject(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void InsertObjectAt(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argi);

        void RestoreOriginal();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void DeleteAll();

        void FreeAllContainedObjects();

        /// <summary>
        /// With ref, the native side receives a pointer to a TObjectSet rather than the struct by
        /// value. The [In] attribute limits marshaling to the inbound direction.
        /// </summary>
        void RemoveAndFreeChildObjects(
            [In] ref TObjectSet argObjectSet);

        /// <summary>
        /// TUnitSystem, like every enum parameter in this interface, crosses as its underlying
        /// integer. The numeric values of such enums are therefore part of the contract, along with
        /// the two one-byte flags that follow.
        /// </summary>
        void SetState_Default(
            TUnitSystem argUnit,
            [MarshalAs(UnmanagedType.I1)] bool argIsNewObject,
            [MarshalAs(UnmanagedType.I1)] bool argByDataObject);

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();

        /// <summary>
        /// COM has no overloading, so this second AddParameter takes its own slot directly after
        /// the parameterless one. Type library export gives later overloads a numeric suffix, so
        /// native callers see a different name for this slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter(
            TParameterType argParamType,
            [In] [MarshalAs(UnmanagedType.BStr)] string argName,
            [In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        void RemoveParameter(
            [In] [MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);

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

        void IncrementString(
            [In] [MarshalAs(UnmanagedType.BStr)] string argIncStringA,
            [In] [MarshalAs(UnmanagedType.BStr)] string argIncStringB,
            [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero);

        void ResetUniqueIds();

        int ObjectsCount();

        int ObjectsCount_AllLevels();

        void MoveObjectToIndex(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, int argIndex);

        void MoveObjectToEnd(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void MoveObjectToBeginning(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);

        void MoveObjectBehindReference(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove,
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);

        void MoveObjectBeforeReference(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove,
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);

        void SetOwnerContainerForFieldObjects();

        /// <summary>
        /// ISafeInterfaceList arguments are passed as interface pointers. The callee works on the
        /// caller's list object itself rather than on a copy of its contents.
        /// </summary>
        void GetIteratedObjects(
            TIterationDepth argIterationDepth,
            [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);

        void AddAllToListForSave(
            [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList,
            [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);

        void AddAllToListForSave_Additional(
            [MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame(
            [MarshalAs(UnmanagedType.Interface)] IBasicContainer argG,
            [In] [MarshalAs(UnmanagedType.I1)] bool argSkipServerParameters,
            [In] [MarshalAs(UnmanagedType.I1)] bool argIgnoreUndoRedoAttributes);

        /// <summary>
        /// argDiffDescription is an in/out BSTR. The caller's text goes in, and whatever BSTR the
        /// callee leaves in the slot replaces the caller's variable after the call. The int result
        /// is returned separately from that text.
        /// </summary>
        int ReportAttributesDifferences(
            [MarshalAs(UnmanagedType.Interface)] IBasicContainer argG,
            [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes,
            [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription);

        void ExportToDebug();

        void SetOwnerContainerFor(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);

        void BeforeRemoveAsContainedObject();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetDocument();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetOwnerDocumentExt();

        void CopyUniqueIds(
            [In] [MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);

        void DestroyObject();

        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDataObject GetSchDataObject();

        /// <summary>
        /// SetIndexAtDeletion and GetIndexAtDeletion are separate slots from
        /// SetState_IndexAtDeletion and GetState_IndexAtDeletion declared earlier. Nothing in this
        /// declaration ties the two pairs to the same stored value.
        /// </summary>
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
        /// The selection-memory index is a plain int. No valid range is fixed at this level, so the
        /// accepted values depend entirely on the implementation behind the slot.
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
        /// TLocation is passed by value. The setter receives a copy of the caller's struct, and the
        /// caller's own value is never written back.
        /// </summary>
        void SetState_Location(TLocation argLocation);

        void SetState_Color(UInt32 argColor);

        void SetState_AreaColor(UInt32 argColor);

        void SetState_Selection([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// SetState_EnableDraw and the later SetEnableDraw occupy separate slots with the same
        /// one-byte argument. SetState_Selection and the later SetState_SelectionFlag are a similar
        /// pair. Callers choose between the members of each pair by slot, not by anything the types
        /// distinguish.
        /// </summary>
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Disabled([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_Thickened([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetState_OwnerPartId(int argValue);

        void SetState_OwnerPartDisplayMode(byte argValue);

        void SetState_LiveHighlightValue(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ErrorKind(TErrorKind argValue);

        void SetState_ErrorColor(UInt32 argValue);

        void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ErrorString(
            [In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_SelectionMemoryFlags(Byte argValue);

        void SetState_InSelectionMemory(
            int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_UnionIndex(int argValue);

        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangesEffectOwnerContainer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnDisableStatus();

        /// <summary>
        /// Unlike the other SetState_ members, this one takes no argument. No value crosses the
        /// boundary, and the call passes only the object it is invoked on.
        /// </summary>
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

        void RotateBy90(
            TLocation argCenter,
            TRotationBy90 arg);

        /// <summary>
        /// MoveByXY, MoveToXY and the later ShiftPositionByXY all take the same two ints. Mixing
        /// them up compiles without error, so the slot chosen is the only thing that tells them
        /// apart.
        /// </summary>
        void MoveByXY(int argX, int argY);

        void MoveToXY(int argX, int argY);

        void Mirror(
            TLocation argxis);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters(
            [MarshalAs(UnmanagedType.BStr)] string argParameters);

        void InitiatePlacementProcess(
            [In] [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

        void FinalizePlacementProcess(
            [In] [MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

        void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectionWithHitLocation(
            [MarshalAs(UnmanagedType.I1)] bool argValue,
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

        /// <summary>
        /// PopOwnerContainer reports a one-byte bool result, while PushOwnerContainer returns
        /// nothing. The outcome of the pair can only be read from the Pop call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PopOwnerContainer();

        void SaveStateBeforeScrapCompile();

        void ClearScrapCompileChanges();

        void RegisterDefaultParameters();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit(TLocation argLocation, int argTolerance);

        /// <summary>
        /// Two interface pointers follow the TLocation. The document and view objects are the
        /// caller's own instances, not copies.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit(
            TLocation argLocation,
            [In] [MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument,
            [In] [MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();

        void RemoveAllParameters();

        void GetState_AllParameters([MarshalAs(UnmanagedType.Interface)] ISafeInterfaceList argList);

        void ResetAllSchParametersPosition();

        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_Parameters();

        void OffsetParameters_Default();

        /// <summary>
        /// With out, no value flows in for argParameter. The callee's interface pointer is written
        /// to it and returned alongside the one-byte bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AddImageParameter(
            [In] [MarshalAs(UnmanagedType.BStr)] string argName,
            [In] [MarshalAs(UnmanagedType.BStr)] string argValue,
            [MarshalAs(UnmanagedType.Interface)] out ISch_Parameter argParameter);

        /// <summary>
        /// The setters in this block, from SetState_Name to SetState_SwapIdPair, are matched one
        /// for one and in the same order by the getters from GetState_Name to GetState_SwapIdPair.
        /// Adding a property to one block without the matching slot in the other breaks that
        /// symmetry but still compiles.
        /// </summary>
        void SetState_Name(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_Designator(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// TRotationBy90, TStdLogicState, TPinElectrical and TIeeeSymbol values cross as their
        /// underlying integers. Renumbering those enums changes what the other side receives.
        /// </summary>
        void SetState_Orientation(
            TRotationBy90 argValue);

        void SetState_Width(
            int argValue);

        void SetState_FormalType(
            TStdLogicState argValue);

        void SetState_DefaultValue(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_Description(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_ShowName(
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ShowDesignator(
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_Electrical(
            TPinElectrical argValue);

        void SetState_PinLength(int argValue);

        void SetState_IsHidden(
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_HiddenNetName(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_Symbol_Inner(
            TIeeeSymbol argValue);

        void SetState_Symbol_Outer(
            TIeeeSymbol argValue);

        void SetState_Symbol_InnerEdge(
            TIeeeSymbol argValue);

        void SetState_Symbol_OuterEdge(
            TIeeeSymbol argValue);

        void SetState_SwapIdPart(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_SwapIdPin(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_SwapIdPartPin(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetState_SwapIdPair(
            [MarshalAs(UnmanagedType.BStr)] string argValue);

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
        /// <summary>
        /// From here on, getters and setters alternate per property instead of being grouped in
        /// blocks. The name and designator settings use parallel slots in the same sequence:
        /// position mode, rotation anchor, relative rotation, margin, horizontal margin, vertical
        /// margin, font mode, font id and color. Within a pair the order is not uniform, since
        /// anchor and relative rotation put the setter first. Any edit must keep that exact
        /// sequence.
        /// </summary>
        TLocation GetState_EndLocation();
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
        /// <summary>
        /// Custom colors cross as unsigned 32-bit integers, the same type used by the other color
        /// slots such as GetState_Color and GetState_ErrorColor.
        /// </summary>
        UInt32 GetState_Name_CustomColor();
        void SetState_Name_CustomColor(UInt32 argValue);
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
        UInt32 GetState_Designator_CustomColor();
        void SetState_Designator_CustomColor(UInt32 argValue);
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
        /// The other pin is passed as an ISchPin interface pointer. Both Allow_SwapWithPin and
        /// SwapWithPin act on the caller's object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Allow_SwapWithPin([MarshalAs(UnmanagedType.Interface)] ISchPin argPin);
        void SwapWithPin([MarshalAs(UnmanagedType.Interface)] ISchPin argPin);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SwapIdPartAndPartPin();
        void SetState_SwapIdPartAndPartPin([MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// TSize here resolves through the alias at the top of the file and is passed by value.
        /// </summary>
        TSize GetState_Symbol_LineWidth();
        void SetState_Symbol_LineWidth(TSize argValue);
        int GetState_PinPackageLength();
        void SetState_PinPackageLength(int argValue);
        /// <summary>
        /// A double crosses as an 8-byte floating-point value, so it needs no marshaling attribute.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay(double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_HidePinNameAsFunction();
        void SetState_HidePinNameAsFunction([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SymbolicName();
        void SetState_SymbolicName([In][MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowSymbolicNameAsFunction();
        void SetState_ShowSymbolicNameAsFunction([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The selected functions and the defined functions each get the same seven-member shape,
        /// in the same order. That shape is indexed read, count, add by name, remove by index,
        /// remove by name, clear, and a combined string. The int indexes carry no range checks at
        /// this level.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedFunction(int argIndex);
        int GetSelectedFunctionsCount();
        void AddSelectedFunction([In][MarshalAs(UnmanagedType.BStr)] string argFunctionName);
        void RemoveSelectedFunction(int argIndex);
        void RemoveSelectedFunctionByName([In][MarshalAs(UnmanagedType.BStr)] string argFunctionName);
        void ClearSelectedFunctions();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSelectedFunctionsAsString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefinedFunction(int argIndex);
        int GetDefinedFunctionsCount();
        void AddDefinedFunction([In][MarshalAs(UnmanagedType.BStr)] string argFunctionName);
        void RemoveDefinedFunction(int argIndex);
        void RemoveDefinedFunctionByName([In][MarshalAs(UnmanagedType.BStr)] string argFunctionName);
        void ClearDefinedFunctions();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDefinedFunctionsAsString();
        /// <summary>
        /// This is the last slot in the vtable. Members added after it leave every existing slot
        /// position unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetAlternatePinFunctionsName();
    }
}
