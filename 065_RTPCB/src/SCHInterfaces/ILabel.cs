/*
 * Declares, as a COM interface, the full call table through which callers read and change a text
 * label. It covers general object state, container membership and copying, parameters, placement,
 * drawing and error state, and then the label's own font, size, orientation and display-text
 * slots. Each call dispatches by its position in that table, so declaration order is the contract
 * and the names matter only to managed code. Strings cross as BSTRs, bools as one byte each, and
 * objects as COM interface pointers. Most state comes in GetState_ and SetState_ pairs that sit in
 * separate blocks rather than side by side.
 */
using Melnotro.Interop.Algorithms;
using Melnotro.PCB.Algorithm;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melnotro.Winform.Winterop;
using Melnotro.Maths.Common;
using RT_Dlg_Messages;
using RT_Directory;
using RT_Documents;
using RT_External;
using RT_ErrReportInterfaces;
using RT_DescriptorExpr;
using RT_EngineeringChange;
using RT_EDIF;
using RT_Hierarchy;
using RT_FileSystem;
using RT_IEShare;
using RT_Logger;
using RT_Licensing;
using RT_MathConstructs;
using RT_Messages;
using RT_NetInspector;
using RT_Parameter;
using RT_Preferences;
using RT_Projects;
using RT_Runtime;
using RT_SafeInterfaceList;
using RT_Search;
using RT_SelMem;
using RT_SharedResource;
using RT_SPICE_Library;
using RT_SQLIntegration;
using RT_SubmissionInterface;
using RT_ToolRuntime;
using RT_Variant;
using RT_Version;
using RT_Supply_Chain;
using RT_Workspace;
using RT_MasterSlave;
using RT_Registration;
using RT_Partners;
using RT_AddIn;
using RT_Validation;
using RT_Process_;

namespace SCHInterfaces
{
    /// <summary>
    /// A graphical object that shows one line of text in a font. The container and graphical object
    /// slots come first. The slots are the ones that ISchHarnessLayoutConnectionPoint and
    /// ISchImageParameter repeat for this interface, in the same order. Members are COM vtable slots in
    /// declaration order, so the order must not change.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILabel : IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// These four setters store general-purpose numbers whose getters appear later in the
        /// table. The short forms take a UInt16 (0 to 65535) and the long forms a signed Int32, so
        /// a value such as 70000 fits only the long slots.
        /// </summary>
        void SetState_GeneralField([In] UInt16 argValue);
        void SetState_GeneralField2([In] UInt16 argValue);
        void SetState_LongGeneralField([In] Int32 argValue);
        void SetState_LongGeneralField2([In] Int32 argValue);
        /// <summary>
        /// Takes a COM interface pointer to another graphical object; GetState_GraphicalObjectField
        /// returns the same kind of pointer.
        /// </summary>
        void SetState_GraphicalObjectField([In, MarshalAs (UnmanagedType.Interface)] IGraphicalObject argValue);
        /// <summary>
        /// UnmanagedType.U1 sends the bool as a single unsigned byte instead of the default COM
        /// bool form. Every bool in this interface is declared this way, and changing one would
        /// change the size the caller passes for that argument.
        /// </summary>
        void SetState_IsAccessible([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        /// <summary>
        /// The string is marshalled as a BSTR for the duration of the call, and a null string
        /// arrives as a null BSTR. Text and TextForFindReplace are separate slots, and the
        /// interface itself does not tie them together.
        /// </summary>
        void SetState_Text([In, MarshalAs (UnmanagedType.BStr)] String argValue);
        void SetState_TextForFindReplace([In, MarshalAs (UnmanagedType.BStr)] String argValue);
        void SetState_IndexInSheetForSave([In] Int32 argValue);
        void SetState_OwnerIndexForSave([In] Int32 argValue);
        void SetState_OwnerIndexForSaveAdditionalList([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        void SetState_IndexAtDeletion([In] Int32 argValue);
        /// <summary>
        /// The unique id travels as a BSTR. Its getter sits further down, beside the reuse-block
        /// id, and ResetUniqueIds and CopyUniqueIds are the other slots that deal with ids.
        /// </summary>
        void SetState_UniqueId([In, MarshalAs (UnmanagedType.BStr)] String argS);
        void SetState_UniqueIdInReuseBlock([In, MarshalAs (UnmanagedType.BStr)] String argValue);
        void SetState_IsSchematicBlockObject([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        /// <summary>
        /// Returns Rt_Schematic.TObjectId by value with no MarshalAs, so it crosses with its own
        /// type's default marshalling.
        /// </summary>
        Rt_Schematic.TObjectId GetState_ObjectId();
        /// <summary>
        /// The five container getters share one signature: no arguments and an IBasicContainer
        /// pointer returned. Because COM binds by slot position, swapping two of them would still
        /// compile and would silently return the other value.
        /// </summary>
        [return: MarshalAs (UnmanagedType.Interface)]
        IBasicContainer GetState_Original();
        [return: MarshalAs (UnmanagedType.Interface)]
        IBasicContainer GetState_Container();
        [return: MarshalAs (UnmanagedType.Interface)]
        IBasicContainer GetState_OriginalContainer();
        [return: MarshalAs (UnmanagedType.Interface)]
        IBasicContainer GetState_TopMostContainer();
        [return: MarshalAs (UnmanagedType.Interface)]
        IBasicContainer GetState_OriginalTopMostContainer();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_IsInContainer();
        /// <summary>
        /// Looks a parameter up by a BSTR name. GetState_ParameterCount and
        /// GetState_ParameterString are the other read-only views of the parameter set, and
        /// AddParameter and RemoveParameter change it.
        /// </summary>
        [return: MarshalAs (UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName([In, MarshalAs (UnmanagedType.BStr)] String argName);
        Int32 GetState_ParameterCount();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_ParameterString();
        /// <summary>
        /// Getters for the four general fields set at the top of the table, in the same order: two
        /// UInt16 values and then two Int32 values.
        /// </summary>
        UInt16 GetState_GeneralField();
        UInt16 GetState_GeneralField2();
        Int32 GetState_LongGeneralField();
        Int32 GetState_LongGeneralField2();
        [return: MarshalAs (UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalObjectField();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_IsAccessible();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_Text();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_TextForFindReplace();
        Int32 GetState_IndexInSheetForSave();
        Int32 GetState_OwnerIndexForSave();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_OwnerIndexForSaveAdditionalList();
        Int32 GetState_IndexAtDeletion();
        /// <summary>
        /// The graphical container comes back as an IGraphicalObject pointer, while
        /// GetState_Container returns IBasicContainer.
        /// </summary>
        [return: MarshalAs (UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalContainer();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_IgnoreOnLoad();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_IsEditable();
        /// <summary>
        /// SetState_IgnoreOnLoad sits here between getters, away from the other setters. Its place
        /// in the table fixes its slot, so moving it to join them would shift every later call.
        /// </summary>
        void SetState_IgnoreOnLoad([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_UniqueId();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_UniqueIdInReuseBlock();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_Handle();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_IsSchematicBlockObject();
        /// <summary>
        /// The three replicate slots take nothing, return an IBasicContainer and differ only in
        /// name. The two I_CopyTo slots below likewise share a signature, so the relative order of
        /// each group must be kept exactly.
        /// </summary>
        [return: MarshalAs (UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal();
        [return: MarshalAs (UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal();
        [return: MarshalAs (UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal();
        /// <summary>
        /// These slots return nothing. Since no slot here is marked PreserveSig, a failing HRESULT
        /// from the implementation is thrown as an exception in managed callers rather than
        /// returned.
        /// </summary>
        void I_RestoreFromCopy([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argCopyContainer);
        void I_CopyTo_ForgetOriginal([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argContainer);
        void I_CopyTo_KeepOriginal([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argContainer);
        /// <summary>
        /// Returns the position of the given object as an Int32; InsertObjectAt and
        /// MoveObjectToIndex take positions of the same type.
        /// </summary>
        Int32 I_IndexOfObject([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject);
        void AddContainedObject([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject);
        void RemoveContainedObject([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject);
        void InsertObjectAt([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject, Int32 argi);
        void RestoreOriginal();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean IsContainedIn([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject);
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean ContainsAsFieldObject([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject);
        void DeleteAll();
        void FreeAllContainedObjects();
        /// <summary>
        /// The object set is passed by reference, and the [In] attribute tells the marshaller to
        /// copy it toward the callee only.
        /// </summary>
        void RemoveAndFreeChildObjects([In] ref Rt_Schematic.TObjectSet argObjectSet);
        /// <summary>
        /// Takes the unit system plus two one-byte flags. INote declares the same slot with the
        /// same parameters at the same position, which keeps both tables in step.
        /// </summary>
        void SetState_Default(Rt_Schematic.TUnitSystem argUnit, [In, MarshalAs (UnmanagedType.U1)] Boolean argIsNewObject, [In, MarshalAs (UnmanagedType.U1)] Boolean argByDataObject);
        /// <summary>
        /// COM has no overloading. The parameterless AddParameter and the typed one below are two
        /// separate slots in declaration order, and the runtime binds each C# overload to its own
        /// slot.
        /// </summary>
        [return: MarshalAs (UnmanagedType.Interface)]
        ISchParameter AddParameter();
        [return: MarshalAs (UnmanagedType.Interface)]
        ISchParameter AddParameter(Rt_Schematic.TParameterType argParamType, [In, MarshalAs (UnmanagedType.BStr)] String argName, [In, MarshalAs (UnmanagedType.BStr)] String argValue);
        void RemoveParameter([In, MarshalAs (UnmanagedType.Interface)] ISchParameter argParameter);
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean Import_FromUser();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean Import_FromUser_ReadOnly();
        void PreProcess_Import_FromUser();
        void PostProcess_Import_FromUser();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_IdentifierString();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_DescriptionString();
        /// <summary>
        /// Takes two BSTRs and a one-byte flag. The flag has no [In], but a by-value argument is
        /// marshalled toward the callee either way.
        /// </summary>
        void IncrementString([In, MarshalAs (UnmanagedType.BStr)] String argIncStringA, [In, MarshalAs (UnmanagedType.BStr)] String argIncStringB, [MarshalAs (UnmanagedType.U1)] Boolean argRemoveLeadingZero);
        void ResetUniqueIds();
        /// <summary>
        /// ObjectsCount and ObjectsCount_AllLevels both return an Int32 with no arguments and
        /// differ only in name, so their order alone keeps them apart.
        /// </summary>
        Int32 ObjectsCount();
        Int32 ObjectsCount_AllLevels();
        void MoveObjectToIndex([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject, Int32 argIndex);
        void MoveObjectToEnd([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject);
        void MoveObjectToBeginning([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObject);
        /// <summary>
        /// The reference-based moves take the object to move first and the reference object second.
        /// Both are interface pointers of the same type, so swapping them at a call site would
        /// compile.
        /// </summary>
        void MoveObjectBehindReference([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        void MoveObjectBeforeReference([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argObjectToMove, [In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argReferenceObject);
        void SetOwnerContainerForFieldObjects();
        /// <summary>
        /// Returns nothing, so whatever it gathers can reach the caller only through the
        /// ISafeInterfaceList passed in.
        /// </summary>
        void GetIteratedObjects(Rt_Schematic.TIterationDepth argIterationDepth, [MarshalAs (UnmanagedType.Interface)] ISafeInterfaceList argList);
        /// <summary>
        /// Takes two lists and returns nothing, so the lists are the only channel for results. The
        /// _Additional slot below takes a single list.
        /// </summary>
        void AddAllToListForSave([MarshalAs (UnmanagedType.Interface)] ISafeInterfaceList argOldObjectsList, [MarshalAs (UnmanagedType.Interface)] ISafeInterfaceList argNewObjectsList);
        void AddAllToListForSave_Additional([MarshalAs (UnmanagedType.Interface)] ISafeInterfaceList argList);
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean ObjectAttributesSame([MarshalAs (UnmanagedType.Interface)] IBasicContainer argG, [In, MarshalAs (UnmanagedType.U1)] Boolean argSkipServerParameters, [In, MarshalAs (UnmanagedType.U1)] Boolean argIgnoreUndoRedoAttributes);
        /// <summary>
        /// argDiffDescription is a by-reference BSTR, so the callee can replace the caller's string
        /// and the new text is copied back after the call. The Int32 result comes back separately.
        /// </summary>
        Int32 ReportAttributesDifferences([MarshalAs (UnmanagedType.Interface)] IBasicContainer argG, [MarshalAs (UnmanagedType.U1)] Boolean argIgnoreSpatialAttributes, [MarshalAs (UnmanagedType.BStr)] ref String argDiffDescription);
        void ExportToDebug();
        void SetOwnerContainerFor([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argContainer);
        void BeforeRemoveAsContainedObject();
        /// <summary>
        /// GetDocument and GetOwnerDocumentExt both return ISchDocument pointers with no arguments.
        /// Keep their order, as nothing in the signatures tells them apart.
        /// </summary>
        [return: MarshalAs (UnmanagedType.Interface)]
        ISchDocument GetDocument();
        [return: MarshalAs (UnmanagedType.Interface)]
        ISchDocument GetOwnerDocumentExt();
        void CopyUniqueIds([In, MarshalAs (UnmanagedType.Interface)] IBasicContainer argSourceContainer);
        void DestroyObject();
        [return: MarshalAs (UnmanagedType.Interface)]
        RT_SchDataModel.ISchDataObject GetSchDataObject();
        /// <summary>
        /// SetIndexAtDeletion and GetIndexAtDeletion are slots in addition to
        /// SetState_IndexAtDeletion and GetState_IndexAtDeletion, all carrying an Int32. The
        /// interface itself does not link the two pairs.
        /// </summary>
        void SetIndexAtDeletion(Int32 argIndex);
        Int32 GetIndexAtDeletion();
        void BeforePlacing();
        void AfterPlacing([In, MarshalAs (UnmanagedType.U1)] Boolean argCancelled);
        rt_basic.TLocation GetState_Location();
        /// <summary>
        /// Colors travel as plain UInt32 values, and the interface gives them no further structure.
        /// </summary>
        UInt32 GetState_Color();
        UInt32 GetState_AreaColor();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_Selection();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_EnableDraw();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_Disabled();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_Dimmed();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_Thickened();
        /// <summary>
        /// OwnerPartId is an Int32 and OwnerPartDisplayMode a single Byte, so a display mode in
        /// this slot ranges from 0 to 255.
        /// </summary>
        Int32 GetState_OwnerPartId();
        Byte GetState_OwnerPartDisplayMode();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_LiveHighlightValue();
        /// <summary>
        /// GetState_PopupString and GetState_ContextHelpTopicName have no setters among the
        /// SetState_ slots, so through this interface they are read-only.
        /// </summary>
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_PopupString();
        RT_Workspace.TErrorKind GetState_ErrorKind();
        UInt32 GetState_ErrorColor();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_DisplayError();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_ErrorString();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_CompilationMasked();
        Byte GetState_SelectionMemoryFlags();
        /// <summary>
        /// Selection memory is exposed both as a Byte of flags and per index through an Int32
        /// argument. The setter block below has a slot for each of these two.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_InSelectionMemory(Int32 argMemoryIndex);
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_EnableAddToHotSpots();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_ContextHelpTopicName();
        Int32 GetState_UnionIndex();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_GraphicallyLocked();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_InPlacementMode();
        /// <summary>
        /// The setters repeat the getter block above in the same order, minus the two read-only
        /// strings. Adding a member to one block does not place it in the other.
        /// </summary>
        void SetState_Location(rt_basic.TLocation argLocation);
        void SetState_Color(UInt32 argColor);
        void SetState_AreaColor(UInt32 argColor);
        /// <summary>
        /// SetState_Selection, SetState_SelectionFlag and SetSelectionWithHitLocation are three
        /// distinct slots that all take a selection bool; the last one also takes a hit location.
        /// </summary>
        void SetState_Selection([In, MarshalAs (UnmanagedType.U1)] Boolean argB);
        void SetState_EnableDraw([In, MarshalAs (UnmanagedType.U1)] Boolean argB);
        void SetState_Disabled([In, MarshalAs (UnmanagedType.U1)] Boolean argB);
        void SetState_Dimmed([In, MarshalAs (UnmanagedType.U1)] Boolean argB);
        void SetState_Thickened([In, MarshalAs (UnmanagedType.U1)] Boolean argB);
        void SetState_OwnerPartId([In] Int32 argValue);
        void SetState_OwnerPartDisplayMode([In] Byte argValue);
        void SetState_LiveHighlightValue([In, MarshalAs (UnmanagedType.BStr)] String argValue);
        void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
        void SetState_ErrorColor([In] UInt32 argValue);
        void SetState_DisplayError([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        void SetState_ErrorString([In, MarshalAs (UnmanagedType.BStr)] String argValue);
        void SetState_CompilationMasked([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        void SetState_SelectionMemoryFlags([In] Byte argValue);
        void SetState_InSelectionMemory([In] Int32 argMemoryIndex, [In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        void SetState_EnableAddToHotSpots([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        void SetState_UnionIndex([In] Int32 argValue);
        void SetState_GraphicallyLocked([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        void SetState_InPlacementMode([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean ChangesEffectOwnerContainer();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_OwnDisableStatus();
        void SetState_xSizeySize();
        /// <summary>
        /// SetEnableDraw is a separate slot from SetState_EnableDraw, although both take one bool.
        /// </summary>
        void SetEnableDraw([In, MarshalAs (UnmanagedType.U1)] Boolean argB);
        /// <summary>
        /// The bounding rectangle comes back as Basic.TCoordRect, and HasOwnBoundingRectangle is
        /// the one-byte flag beside it.
        /// </summary>
        Basic.TCoordRect GetState_OwnBoundingRectangle();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean HasOwnBoundingRectangle();
        void GraphicallyInvalidate();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_LocationString();
        rt_basic.TLocation GetState_CenterLocation();
        void ResetErrorFields();
        /// <summary>
        /// RotateBy90 takes the centre point and a TRotationBy90 step. MoveByXY, MoveToXY and
        /// ShiftPositionByXY all take a pair of Int32 values, so only their order in the table
        /// separates them.
        /// </summary>
        void RotateBy90(rt_basic.TLocation argCenter, Rt_Schematic.TRotationBy90 arg);
        void MoveByXY(Int32 argX, Int32 argY);
        void MoveToXY(Int32 argX, Int32 argY);
        void Mirror(rt_basic.TLocation argxis);
        /// <summary>
        /// Takes a BSTR of parameters and reports the outcome as a one-byte bool.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean SetState_FromParameters([In, MarshalAs (UnmanagedType.BStr)] String argParameters);
        void InitiatePlacementProcess([In, MarshalAs (UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        void FinalizePlacementProcess([In, MarshalAs (UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
        void SetState_SelectionFlag([In, MarshalAs (UnmanagedType.U1)] Boolean argB);
        void SetSelectionWithHitLocation([In, MarshalAs (UnmanagedType.U1)] Boolean argValue, rt_basic.TLocation argLocation);
        void ShiftPositionByXY(Int32 argX, Int32 argY);
        void UpdateHighlightedSpots();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean CanDragWires();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean IsBusObject();
        void MarkFontEntryInFontTable();
        void MarkStyleEntryInStyleTable();
        void AfterUndoRedoPlace();
        void AfterUndoRedoModify();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean CanDelete();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean Import_FromUserInPhysicalDocument();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean IsEditableInPhysicalDocument();
        void InvalidateBoundsRect([MarshalAs (UnmanagedType.U1)] Boolean argWithChildren);
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetHash();
        /// <summary>
        /// PushOwnerContainer returns nothing, while PopOwnerContainer returns a one-byte bool; the
        /// two are adjacent slots.
        /// </summary>
        void PushOwnerContainer();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean PopOwnerContainer();
        void SaveStateBeforeScrapCompile();
        void ClearScrapCompileChanges();
        void RegisterDefaultParameters();
        /// <summary>
        /// IsControlHit tests a location against an Int32 tolerance. ProcessControlsHit takes the
        /// same kind of location plus the document and graphical view interfaces.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean IsControlHit(rt_basic.TLocation argLocation, Int32 argTolerance);
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean ProcessControlsHit(rt_basic.TLocation argLocation, [In, MarshalAs (UnmanagedType.Interface)] ISchDocument argISchDocument, [In, MarshalAs (UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean IsOnSchematicBlock();
        /// <summary>
        /// The label's own slots start here, after the shared object block. A new label member
        /// appended after the last one leaves every earlier slot at its position.
        /// </summary>
        void SetState_FontId(Int32 argFontId);
        void SetState_Orientation(Rt_Schematic.TRotationBy90 argRotation);
        /// <summary>
        /// XSize and YSize are set one at a time as Int32 values, while SetState_xSizeySize in the
        /// shared block takes no arguments.
        /// </summary>
        void SetState_XSize(Int32 argSize);
        void SetState_YSize(Int32 argSize);
        /// <summary>
        /// The override string and the IsDisplayStringOverridden flag are separate slots, and the
        /// interface does not set one when the other changes.
        /// </summary>
        void SetState_OverrideDisplayString([In, MarshalAs (UnmanagedType.BStr)] String argS);
        void SetState_Justification(Rt_Schematic.TTextJustification argValue);
        void SetState_IsMirrored([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        void SetState_IsMouseOver([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        void SetState_IsDisplayStringOverridden([In, MarshalAs (UnmanagedType.U1)] Boolean argValue);
        Int32 GetState_FontId();
        /// <summary>
        /// SuperscriptFontId has no setter here. The superscript string's setter comes after the
        /// getters, so its slot follows UpDateFontFromOrientation and CopyTo_DisplayAttributes.
        /// </summary>
        Int32 GetState_SuperscriptFontId();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_SuperscriptString();
        Rt_Schematic.TRotationBy90 GetState_Orientation();
        Int32 GetState_XSize();
        Int32 GetState_YSize();
        /// <summary>
        /// DisplayString, DisplayFontId and DisplayColor are getters only; the interface offers no
        /// slot to set them directly.
        /// </summary>
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_DisplayString();
        Int32 GetState_DisplayFontId();
        UInt32 GetState_DisplayColor();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_Formula();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_CalculatedValueString();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_OverrideDisplayString();
        Rt_Schematic.TTextJustification GetState_Justification();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_IsMirrored();
        /// <summary>
        /// DrawOrientation is a second TRotationBy90 getter beside Orientation, and it has no
        /// setter.
        /// </summary>
        Rt_Schematic.TRotationBy90 GetState_DrawOrientation();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_SuperScriptDisplayString();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_Url();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_IsMouseOver();
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean GetState_IsDisplayStringOverridden();
        void UpDateFontFromOrientation();
        /// <summary>
        /// Takes another ILabel pointer rather than a general container or graphical object.
        /// </summary>
        void CopyTo_DisplayAttributes([In, MarshalAs (UnmanagedType.Interface)] ILabel argL);
        void SetState_SuperscriptString([In, MarshalAs (UnmanagedType.BStr)] String argS);
        [return: MarshalAs (UnmanagedType.U1)]
        Boolean CanDisplaySuperScript();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_SimpleCalculatedString();
        /// <summary>
        /// Takes text as a BSTR and returns a formula as a BSTR. Unlike GetState_Formula, it works
        /// on the string passed in.
        /// </summary>
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetState_FormulaFromText([In, MarshalAs (UnmanagedType.BStr)] String argText);
        /// <summary>
        /// The last three slots return the owner component's footprint string, the component
        /// pointer and a description. New members go after them.
        /// </summary>
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetOwnerComponentCurrentFootprint();
        [return: MarshalAs (UnmanagedType.Interface)]
        ISchComponent GetOwnerComponent();
        [return: MarshalAs (UnmanagedType.BStr)]
        String GetOwnerDescription();
    }
}
