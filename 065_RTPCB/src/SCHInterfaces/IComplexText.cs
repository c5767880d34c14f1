/*
 * Declares the COM slot table for a text label. It starts with the shared container and graphical
 * members, then font, orientation, size, display text and formula members, then the autoposition,
 * hidden and anchor members. Callers hold an interface pointer, and each call goes by slot index,
 * so declaration order is the contract with the native implementation. Nearly every argument
 * carries an explicit MarshalAs form: strings as BSTRs, flags as single bytes, colors as U4 and
 * locations as Struct. Each form must match the native signature, or the callee reads the wrong
 * width or layout.
 */
using System;
using System.Runtime.InteropServices;
using RT_Primitives;
using RT_Foundation;
using RT_SchFoundation;
using RT_Workspace;
using RT_InterfaceInstances;
using RT_SafeInterfaceList;
using RT_SchResource;
using RT_Uniqueid;
using RT_KernelImplementation;
using RT_InDepth;
using RT_Reporting;
using Rt_Schematic;
using rt_basic;
using SCH_IOType;
using RT_SchImportCommonInterfaces;
using Interfaces_RT_Uniqueid;
using Interfaces_RT_Reporting;
using RT_Schematic;
using Interfaces_RT_Schematic;
using RT_SchDataModel;
using RT_Matrix;
using RT_SchComponentLayer;
using RT_IFData;
using Basic;

namespace SCHInterfaces
{
    /// <summary>
    /// A label that an owner positions automatically and can hide. The container, graphical object and
    /// label slots come first. The slots are the ones that ISchImageParameter repeat for this
    /// interface, in the same order. Members are COM vtable slots in declaration order, so the order
    /// must not change.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IComplexText : ILabel, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// MarshalAs U2 states the 16-bit unsigned form explicitly, so this setter and
        /// GetState_GeneralField below agree on width.
        /// </summary>
        void SetState_GeneralField([MarshalAs(UnmanagedType.U2), In]UInt16 argValue);
        void SetState_GeneralField2([MarshalAs(UnmanagedType.U2), In]UInt16 argValue);
        /// <summary>
        /// [In] on a by-value int does not change how it is passed; it marks the direction the same
        /// way as on the other arguments in this interface.
        /// </summary>
        void SetState_LongGeneralField([In]int argValue);
        void SetState_LongGeneralField2([In]int argValue);
        /// <summary>
        /// The graphical object crosses as an [In] interface pointer, so the callee reaches the
        /// same object through it and cannot replace the caller's reference.
        /// </summary>
        void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface), In]IGraphicalObject argValue);
        /// <summary>
        /// The flag is one byte, zero for false and nonzero for true, instead of the wider default
        /// bool form for COM methods.
        /// </summary>
        void SetState_IsAccessible([MarshalAs(UnmanagedType.I1), In]bool argValue);
        /// <summary>
        /// The text goes in as a BSTR for this call only; the caller's managed string is never
        /// changed by the callee.
        /// </summary>
        void SetState_Text([MarshalAs(UnmanagedType.BStr), In]string argValue);
        void SetState_TextForFindReplace([MarshalAs(UnmanagedType.BStr), In]string argValue);
        void SetState_IndexInSheetForSave([In]int argValue);
        void SetState_OwnerIndexForSave([In]int argValue);
        void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1), In]bool argValue);
        void SetState_IndexAtDeletion([In]int argValue);
        void SetState_UniqueId([MarshalAs(UnmanagedType.BStr), In]string argS);
        void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr), In]string argValue);
        void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1), In]bool argValue);
        /// <summary>
        /// TObjectId, ISchDataObject, TLocation and the other types are written without namespace
        /// here because the file imports those namespaces at the top.
        /// </summary>
        TObjectId GetState_ObjectId();
        /// <summary>
        /// Container results arrive as interface pointers that interop wraps; a null pointer
        /// returns null, so any of these getters can give a caller null.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_Original();
        [return:MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_Container();
        [return:MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_OriginalContainer();
        [return:MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_TopMostContainer();
        [return:MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_OriginalTopMostContainer();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsInContainer();
        /// <summary>
        /// The parameter name goes in as a BSTR, and the result is an ISchParameter interface
        /// pointer, which can be null like any interface result.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName([MarshalAs(UnmanagedType.BStr), In]string argName);
        int GetState_ParameterCount();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString();
        /// <summary>
        /// [return: MarshalAs(U2)] keeps the getter's result at 16 bits, matching
        /// SetState_GeneralField above.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U2)]
        UInt16 GetState_GeneralField();
        [return:MarshalAs(UnmanagedType.U2)]
        UInt16 GetState_GeneralField2();
        int GetState_LongGeneralField();
        int GetState_LongGeneralField2();
        [return:MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalObjectField();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAccessible();
        /// <summary>
        /// The callee allocates the returned BSTR; the marshaler copies it into a managed string
        /// and frees the native buffer, so the caller never frees it.
        /// </summary>
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_Text();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_TextForFindReplace();
        int GetState_IndexInSheetForSave();
        int GetState_OwnerIndexForSave();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnerIndexForSaveAdditionalList();
        int GetState_IndexAtDeletion();
        [return:MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalContainer();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnoreOnLoad();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditable();
        void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1), In]bool argValue);
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueIdInReuseBlock();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSchematicBlockObject();
        /// <summary>
        /// The three I_Replicate slots share one binary signature with no arguments and an
        /// IBasicContainer result, so reordering them would compile and silently call a different
        /// method.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal();
        [return:MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal();
        [return:MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal();
        /// <summary>
        /// The copy and restore slots each take the other container as an [In] interface pointer,
        /// so the container object is used through the pointer and never swapped for another.
        /// </summary>
        void I_RestoreFromCopy([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argContainer);
        int I_IndexOfObject([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);
        void AddContainedObject([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);
        void RemoveContainedObject([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);
        void InsertObjectAt([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject, [In]int argi);
        void RestoreOriginal();
        [return:MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);
        [return:MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// TObjectSet goes by reference, so the callee reaches the caller's variable through a
        /// pointer rather than receiving a by-value copy.
        /// </summary>
        void RemoveAndFreeChildObjects([In]ref TObjectSet argObjectSet);
        /// <summary>
        /// The unit system comes first, then two one-byte flags of the same type; since both flags
        /// are bool, swapping them would still compile and exchange their meanings.
        /// </summary>
        void SetState_Default([In]TUnitSystem argUnit, [MarshalAs(UnmanagedType.I1), In]bool argIsNewObject, [MarshalAs(UnmanagedType.I1), In]bool argByDataObject);
        /// <summary>
        /// The two AddParameter overloads are separate slots in this order; IUnknown dispatch
        /// ignores names, so the parameterless overload must stay first.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter();
        [return:MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter([In]TParameterType argParamType, [MarshalAs(UnmanagedType.BStr), In]string argName, [MarshalAs(UnmanagedType.BStr), In]string argValue);
        void RemoveParameter([MarshalAs(UnmanagedType.Interface), In]ISchParameter argParameter);
        [return:MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser();
        [return:MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_ReadOnly();
        void PreProcess_Import_FromUser();
        void PostProcess_Import_FromUser();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_IdentifierString();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString();
        void IncrementString([MarshalAs(UnmanagedType.BStr), In]string argIncStringA, [MarshalAs(UnmanagedType.BStr), In]string argIncStringB, [MarshalAs(UnmanagedType.I1), In]bool argRemoveLeadingZero);
        void ResetUniqueIds();
        int ObjectsCount();
        int ObjectsCount_AllLevels();
        void MoveObjectToIndex([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject, [In]int argIndex);
        void MoveObjectToEnd([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);
        void MoveObjectToBeginning([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObject);
        void MoveObjectBehindReference([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObjectToMove, [MarshalAs(UnmanagedType.Interface), In]IBasicContainer argReferenceObject);
        void MoveObjectBeforeReference([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argObjectToMove, [MarshalAs(UnmanagedType.Interface), In]IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        /// <summary>
        /// Nothing is returned; the caller supplies the ISafeInterfaceList, and that list is the
        /// only argument through which iterated objects can come back.
        /// </summary>
        void GetIteratedObjects([In]TIterationDepth argIterationDepth, [MarshalAs(UnmanagedType.Interface)]ISafeInterfaceList argList);
        /// <summary>
        /// The old-objects list comes before the new-objects list; both are the same interface
        /// type, so swapping them compiles but exchanges the lists.
        /// </summary>
        void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)]ISafeInterfaceList argOldObjectsList, [MarshalAs(UnmanagedType.Interface)]ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)]ISafeInterfaceList argList);
        [return:MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)]IBasicContainer argG, [MarshalAs(UnmanagedType.I1), In]bool argSkipServerParameters, [MarshalAs(UnmanagedType.I1), In]bool argIgnoreUndoRedoAttributes);
        /// <summary>
        /// argDiffDescription is a BSTR by reference; whatever BSTR the callee leaves there is
        /// converted back into the caller's string on return.
        /// </summary>
        int ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)]IBasicContainer argG, [MarshalAs(UnmanagedType.I1)]bool argIgnoreSpatialAttributes, [MarshalAs(UnmanagedType.BStr)]ref string argDiffDescription);
        void ExportToDebug();
        void SetOwnerContainerFor([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argContainer);
        void BeforeRemoveAsContainedObject();
        [return:MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetDocument();
        [return:MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetOwnerDocumentExt();
        void CopyUniqueIds([MarshalAs(UnmanagedType.Interface), In]IBasicContainer argSourceContainer);
        void DestroyObject();
        /// <summary>
        /// ISchDataObject comes from RT_SchDataModel and arrives as an interface pointer, which can
        /// be null like every interface result here.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        ISchDataObject GetSchDataObject();
        /// <summary>
        /// SetIndexAtDeletion and GetIndexAtDeletion are slots separate from
        /// SetState_IndexAtDeletion and GetState_IndexAtDeletion above; this interface does not
        /// show whether they share storage.
        /// </summary>
        void SetIndexAtDeletion([MarshalAs(UnmanagedType.I4), In]int argIndex);
        int GetIndexAtDeletion();
        void BeforePlacing();
        /// <summary>
        /// AfterPlacing takes the cancelled flag as one byte, while BeforePlacing above takes
        /// nothing.
        /// </summary>
        void AfterPlacing([MarshalAs(UnmanagedType.I1)]bool argCancelled);
        TLocation GetState_Location();
        UInt32 GetState_Color();
        UInt32 GetState_AreaColor();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Thickened();
        int GetState_OwnerPartId();
        Byte GetState_OwnerPartDisplayMode();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_LiveHighlightValue();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_PopupString();
        TErrorKind GetState_ErrorKind();
        UInt32 GetState_ErrorColor();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_ErrorString();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked();
        Byte GetState_SelectionMemoryFlags();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory([MarshalAs(UnmanagedType.I4), In]int argMemoryIndex);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableAddToHotSpots();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_ContextHelpTopicName();
        int GetState_UnionIndex();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_InPlacementMode();
        /// <summary>
        /// The location is passed by value and marked UnmanagedType.Struct, as in the rotation,
        /// mirror and hit-test slots; its layout must agree with the native struct.
        /// </summary>
        void SetState_Location([MarshalAs(UnmanagedType.Struct), In]TLocation argLocation);
        /// <summary>
        /// MarshalAs U4 states the 32-bit unsigned form for colors, and the area color and error
        /// color setters use the same form.
        /// </summary>
        void SetState_Color([MarshalAs(UnmanagedType.U4), In]UInt32 argColor);
        void SetState_AreaColor([MarshalAs(UnmanagedType.U4), In]UInt32 argColor);
        void SetState_Selection([MarshalAs(UnmanagedType.I1), In]bool argB);
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1), In]bool argB);
        void SetState_Disabled([MarshalAs(UnmanagedType.I1), In]bool argB);
        void SetState_Dimmed([MarshalAs(UnmanagedType.I1), In]bool argB);
        void SetState_Thickened([MarshalAs(UnmanagedType.I1), In]bool argB);
        void SetState_OwnerPartId([In]int argValue);
        void SetState_OwnerPartDisplayMode([In]Byte argValue);
        void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr), In]string argValue);
        void SetState_ErrorKind([In]TErrorKind argValue);
        void SetState_ErrorColor([MarshalAs(UnmanagedType.U4), In]UInt32 argValue);
        void SetState_DisplayError([MarshalAs(UnmanagedType.I1), In]bool argValue);
        void SetState_ErrorString([MarshalAs(UnmanagedType.BStr), In]string argValue);
        void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1), In]bool argValue);
        void SetState_SelectionMemoryFlags([In]Byte argValue);
        /// <summary>
        /// The selection memory index is an I4 and comes first, followed by the one-byte value; the
        /// getter above takes the same index.
        /// </summary>
        void SetState_InSelectionMemory([MarshalAs(UnmanagedType.I4), In]int argMemoryIndex, [MarshalAs(UnmanagedType.I1), In]bool argValue);
        void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1), In]bool argValue);
        void SetState_UnionIndex([In]int argValue);
        void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1), In]bool argValue);
        void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1), In]bool argValue);
        [return:MarshalAs(UnmanagedType.I1)]
        bool ChangesEffectOwnerContainer();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnDisableStatus();
        void SetState_xSizeySize();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1), In]bool argB);
        /// <summary>
        /// TCoordRect comes back by value; HasOwnBoundingRectangle is a separate slot that returns
        /// a one-byte flag.
        /// </summary>
        TCoordRect GetState_OwnBoundingRectangle();
        [return:MarshalAs(UnmanagedType.I1)]
        bool HasOwnBoundingRectangle();
        void GraphicallyInvalidate();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_LocationString();
        TLocation GetState_CenterLocation();
        void ResetErrorFields();
        /// <summary>
        /// RotateBy90 takes a center and a TRotationBy90 step; MoveByXY and MoveToXY below both
        /// take two ints, so the offset and absolute forms differ only by slot.
        /// </summary>
        void RotateBy90([MarshalAs(UnmanagedType.Struct), In]TLocation argCenter, [In]TRotationBy90 arg);
        void MoveByXY([In]int argX, [In]int argY);
        void MoveToXY([In]int argX, [In]int argY);
        void Mirror([MarshalAs(UnmanagedType.Struct), In]TLocation argxis);
        [return:MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.BStr), In]string argParameters);
        void InitiatePlacementProcess([MarshalAs(UnmanagedType.Interface), In]IGraphicalObject argGraphicalObject);
        void FinalizePlacementProcess([MarshalAs(UnmanagedType.Interface), In]IGraphicalObject argGraphicalObject);
        void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1), In]bool argB);
        void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1), In]bool argValue, TLocation argLocation);
        void ShiftPositionByXY([In]int argX, [In]int argY);
        void UpdateHighlightedSpots();
        [return:MarshalAs(UnmanagedType.I1)]
        bool CanDragWires();
        [return:MarshalAs(UnmanagedType.I1)]
        bool IsBusObject();
        void MarkFontEntryInFontTable();
        void MarkStyleEntryInStyleTable();
        void AfterUndoRedoPlace();
        void AfterUndoRedoModify();
        [return:MarshalAs(UnmanagedType.I1)]
        bool CanDelete();
        [return:MarshalAs(UnmanagedType.I1)]
        bool Import_FromUserInPhysicalDocument();
        [return:MarshalAs(UnmanagedType.I1)]
        bool IsEditableInPhysicalDocument();
        void InvalidateBoundsRect([MarshalAs(UnmanagedType.I1), In]bool argWithChildren);
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetHash();
        void PushOwnerContainer();
        [return:MarshalAs(UnmanagedType.I1)]
        bool PopOwnerContainer();
        void SaveStateBeforeScrapCompile();
        void ClearScrapCompileChanges();
        void RegisterDefaultParameters();
        /// <summary>
        /// IsControlHit takes a location and an I4 tolerance, while ProcessControlsHit takes the
        /// location with the document and graphical view as interface pointers; both return a
        /// single byte.
        /// </summary>
        [return:MarshalAs(UnmanagedType.I1)]
        bool IsControlHit([MarshalAs(UnmanagedType.Struct), In]TLocation argLocation, [MarshalAs(UnmanagedType.I4), In]int argTolerance);
        [return:MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit([MarshalAs(UnmanagedType.Struct), In]TLocation argLocation, [MarshalAs(UnmanagedType.Interface), In]ISchDocument argISchDocument, [MarshalAs(UnmanagedType.Interface), In]ISCH_GraphicalViewInterface argGraphicalInterface);
        [return:MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock();
        /// <summary>
        /// Font, orientation, size and display-string members begin here, so their slot numbers
        /// depend on the count of every member above.
        /// </summary>
        void SetState_FontId([In]int argFontId);
        void SetState_Orientation([In]TRotationBy90 argRotation);
        /// <summary>
        /// Width and height have separate int setters and getters, so each dimension is changed by
        /// its own call.
        /// </summary>
        void SetState_XSize([In]int argSize);
        void SetState_YSize([In]int argSize);
        /// <summary>
        /// The override text and the flag that marks it overridden are set by separate calls, and
        /// each can also be read back on its own.
        /// </summary>
        void SetState_OverrideDisplayString([MarshalAs(UnmanagedType.BStr), In]string argS);
        void SetState_Justification([In]TTextJustification argValue);
        void SetState_IsMirrored([MarshalAs(UnmanagedType.I1), In]bool argValue);
        void SetState_IsMouseOver([MarshalAs(UnmanagedType.I1), In]bool argValue);
        void SetState_IsDisplayStringOverridden([MarshalAs(UnmanagedType.I1), In]bool argValue);
        int GetState_FontId();
        int GetState_SuperscriptFontId();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_SuperscriptString();
        TRotationBy90 GetState_Orientation();
        int GetState_XSize();
        int GetState_YSize();
        /// <summary>
        /// GetState_DisplayString, GetState_DisplayFontId and GetState_DisplayColor have no setters
        /// among these slots, so these values can only be read through this interface.
        /// </summary>
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayString();
        int GetState_DisplayFontId();
        UInt32 GetState_DisplayColor();
        /// <summary>
        /// The formula and the calculated value string are read-only here, and both come back as
        /// BSTRs that the marshaler frees after copying.
        /// </summary>
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_Formula();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_CalculatedValueString();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_OverrideDisplayString();
        TTextJustification GetState_Justification();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMirrored();
        /// <summary>
        /// GetState_DrawOrientation is a second TRotationBy90 getter beside GetState_Orientation
        /// and has no setter here.
        /// </summary>
        TRotationBy90 GetState_DrawOrientation();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_SuperScriptDisplayString();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_Url();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMouseOver();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsDisplayStringOverridden();
        void UpDateFontFromOrientation();
        /// <summary>
        /// The other label goes in as an [In] interface pointer, so the callee works through it and
        /// cannot hand back a different label in that argument.
        /// </summary>
        void CopyTo_DisplayAttributes([MarshalAs(UnmanagedType.Interface), In]ILabel argL);
        void SetState_SuperscriptString([MarshalAs(UnmanagedType.BStr), In]string argS);
        [return:MarshalAs(UnmanagedType.I1)]
        bool CanDisplaySuperScript();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_SimpleCalculatedString();
        /// <summary>
        /// The text goes in as a BSTR, and a new BSTR comes back as the result; no argument is
        /// passed by reference.
        /// </summary>
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetState_FormulaFromText([MarshalAs(UnmanagedType.BStr), In]string argText);
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetOwnerComponentCurrentFootprint();
        /// <summary>
        /// The owner component comes back as an ISchComponent pointer, which can be null like any
        /// interface result.
        /// </summary>
        [return:MarshalAs(UnmanagedType.Interface)]
        ISchComponent GetOwnerComponent();
        [return:MarshalAs(UnmanagedType.BStr)]
        string GetOwnerDescription();
        /// <summary>
        /// The final slots set and read the autoposition and hidden flags and the two text anchors;
        /// they come after every label slot, so members added later belong below them.
        /// </summary>
        void SetState_Autoposition([MarshalAs(UnmanagedType.I1), In]bool argB);
        void SetState_IsHidden([MarshalAs(UnmanagedType.I1), In]bool argB);
        /// <summary>
        /// The horizontal and vertical anchors use separate enum types, so the compiler rejects one
        /// where the other is expected.
        /// </summary>
        void SetState_TextHorzAnchor([In]TTextHorzAnchor arg);
        void SetState_TextVertAnchor([In]TTextVertAnchor arg);
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_Autoposition();
        [return:MarshalAs(UnmanagedType.I1)]
        bool GetState_IsHidden();
        TTextHorzAnchor GetState_TextHorzAnchor();
        TTextVertAnchor GetState_TextVertAnchor();
    }
}
