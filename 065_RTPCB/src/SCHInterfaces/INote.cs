/*
 * Lays out the COM call table for a note in four runs. First come the shared object and container
 * slots, identical in order and types to ILabel's. Next is a geometry run for the corner, line
 * style, line width, solid and transparent flags and two resize slots. Then a text run covers
 * font, colour, alignment, wrapping, border, clipping, encoded text and mouse-over repaint state.
 * Last come the author, the collapsed state and the collapse button's rectangle. Calls bind by
 * position, so the runs must stay in this order. Booleans are declared I1, one signed byte, where
 * ILabel uses U1, and both are one byte wide.
 */
using System;
using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// A note: a text frame that can be collapsed. The inherited slots are declared again first, in
    /// base order, as the interfaces beside it do.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INote : ITextFrame, IRectangle, IGraphicalObject, IBasicContainer
    {
        /// <summary>
        /// From here to IsOnSchematicBlock the slots match ILabel's opening block member for
        /// member, so a change to that shared layout must be made in both interfaces.
        /// </summary>
        void SetState_GeneralField (UInt16 argValue );
        void SetState_GeneralField2 (UInt16 argValue );
        void SetState_LongGeneralField (int argValue );
        void SetState_LongGeneralField2 (int argValue );
        void SetState_GraphicalObjectField ([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue );
        /// <summary>
        /// I1 marshals the bool as one signed byte; ILabel's U1 is also one byte, so both
        /// declarations pass the same width.
        /// </summary>
        void SetState_IsAccessible ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_Text ([MarshalAs(UnmanagedType.BStr), In] string argValue );
        void SetState_TextForFindReplace ([MarshalAs(UnmanagedType.BStr), In] string argValue );
        void SetState_IndexInSheetForSave (int argValue );
        void SetState_OwnerIndexForSave (int argValue );
        void SetState_OwnerIndexForSaveAdditionalList ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_IndexAtDeletion (int argValue );
        void SetState_UniqueId ([MarshalAs(UnmanagedType.BStr), In] string argS );
        /// <summary>
        /// This BSTR parameter has no [In], unlike its neighbours. By-value strings are marshalled
        /// toward the callee only, so the call is the same.
        /// </summary>
        void SetState_UniqueIdInReuseBlock ([MarshalAs(UnmanagedType.BStr)] string argValue );
        void SetState_IsSchematicBlockObject ([MarshalAs(UnmanagedType.I1)] bool argValue );
        Rt_Schematic.TObjectId GetState_ObjectId ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_Original ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_Container ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_OriginalContainer ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_TopMostContainer ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer GetState_OriginalTopMostContainer ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsInContainer ();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter GetState_ParameterByName ([MarshalAs(UnmanagedType.BStr), In] string argName );
        /// <summary>
        /// The parameter count comes back as an Int32. It and GetState_ParameterString are the
        /// read-only views beside GetState_ParameterByName.
        /// </summary>
        int GetState_ParameterCount ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ParameterString ();
        UInt16 GetState_GeneralField ();
        UInt16 GetState_GeneralField2 ();
        int GetState_LongGeneralField ();
        int GetState_LongGeneralField2 ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalObjectField ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAccessible ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Text ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_TextForFindReplace ();
        int GetState_IndexInSheetForSave ();
        int GetState_OwnerIndexForSave ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnerIndexForSaveAdditionalList ();
        int GetState_IndexAtDeletion ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IGraphicalObject GetState_GraphicalContainer ();
        /// <summary>
        /// IgnoreOnLoad's getter sits among the getters and its setter just after IsEditable, apart
        /// from the other setters. Keeping both where they are holds their slot numbers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IgnoreOnLoad ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEditable ();
        void SetState_IgnoreOnLoad ([MarshalAs(UnmanagedType.I1)] bool argValue );
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueId ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_UniqueIdInReuseBlock ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSchematicBlockObject ();
        /// <summary>
        /// Three no-argument slots that return IBasicContainer and differ only by name. Reordering
        /// them would compile and quietly bind each call to another implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_SetOriginal ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_ForgetOriginal ();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBasicContainer I_Replicate_TransferOriginal ();
        /// <summary>
        /// None of these slots uses PreserveSig, so an implementation's failing HRESULT reaches a
        /// managed caller as an exception rather than a return value.
        /// </summary>
        void I_RestoreFromCopy ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argCopyContainer );
        void I_CopyTo_ForgetOriginal ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer );
        void I_CopyTo_KeepOriginal ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer );
        int I_IndexOfObject ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
        void AddContainedObject ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
        void RemoveContainedObject ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
        void InsertObjectAt ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject , int argi );
        void RestoreOriginal ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsContainedIn ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
        [return: MarshalAs(UnmanagedType.I1)]
        bool ContainsAsFieldObject ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
        void DeleteAll ();
        void FreeAllContainedObjects ();
        /// <summary>
        /// Passed by reference with [In], which limits marshalling to the caller-to-callee
        /// direction.
        /// </summary>
        void RemoveAndFreeChildObjects ([In] ref Rt_Schematic.TObjectSet argObjectSet );
        void SetState_Default (Rt_Schematic.TUnitSystem argUnit , [MarshalAs(UnmanagedType.I1)] bool argIsNewObject , [MarshalAs(UnmanagedType.I1)] bool argByDataObject );
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter ();
        /// <summary>
        /// The second AddParameter overload gets its own slot after the parameterless one; COM sees
        /// two methods, not an overload.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchParameter AddParameter (Rt_Schematic.TParameterType argParamType , [MarshalAs(UnmanagedType.BStr), In] string argName , [MarshalAs(UnmanagedType.BStr), In] string argValue );
        void RemoveParameter ([MarshalAs(UnmanagedType.Interface), In] ISchParameter argParameter );
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUser_ReadOnly ();
        void PreProcess_Import_FromUser ();
        void PostProcess_Import_FromUser ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_IdentifierString ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptionString ();
        void IncrementString ([MarshalAs(UnmanagedType.BStr), In] string argIncStringA , [MarshalAs(UnmanagedType.BStr), In] string argIncStringB , [MarshalAs(UnmanagedType.I1)] bool argRemoveLeadingZero );
        void ResetUniqueIds ();
        int ObjectsCount ();
        int ObjectsCount_AllLevels ();
        void MoveObjectToIndex ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject , int argIndex );
        void MoveObjectToEnd ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
        void MoveObjectToBeginning ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObject );
        void MoveObjectBehindReference ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove , [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject );
        void MoveObjectBeforeReference ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argObjectToMove , [MarshalAs(UnmanagedType.Interface), In] IBasicContainer argReferenceObject );
        void SetOwnerContainerForFieldObjects ();
        /// <summary>
        /// The file imports only System and System.Runtime.InteropServices, so types from other
        /// namespaces, such as this list, are written in full.
        /// </summary>
        void GetIteratedObjects (Rt_Schematic.TIterationDepth argIterationDepth , [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList );
        void AddAllToListForSave ([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList , [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList );
        void AddAllToListForSave_Additional ([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList );
        [return: MarshalAs(UnmanagedType.I1)]
        bool ObjectAttributesSame ([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG , [MarshalAs(UnmanagedType.I1), In] bool argSkipServerParameters , [MarshalAs(UnmanagedType.I1), In] bool argIgnoreUndoRedoAttributes );
        /// <summary>
        /// By-reference BSTR: the callee may hand back a different string, which replaces the
        /// caller's variable after the call.
        /// </summary>
        int ReportAttributesDifferences ([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG , [MarshalAs(UnmanagedType.I1)] bool argIgnoreSpatialAttributes , [MarshalAs(UnmanagedType.BStr)] ref string argDiffDescription );
        void ExportToDebug ();
        void SetOwnerContainerFor ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argContainer );
        void BeforeRemoveAsContainedObject ();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetDocument ();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchDocument GetOwnerDocumentExt ();
        void CopyUniqueIds ([MarshalAs(UnmanagedType.Interface), In] IBasicContainer argSourceContainer );
        void DestroyObject ();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_SchDataModel.ISchDataObject GetSchDataObject ();
        void SetIndexAtDeletion (int argIndex );
        int GetIndexAtDeletion ();
        void BeforePlacing ();
        void AfterPlacing ([MarshalAs(UnmanagedType.I1)] bool argCancelled );
        /// <summary>
        /// Getters and setters for location, colours, selection, drawing and error state are split
        /// into two blocks that follow the same order. The popup string and the help topic have
        /// getters only.
        /// </summary>
        rt_basic.TLocation GetState_Location ();
        UInt32 GetState_Color ();
        UInt32 GetState_AreaColor ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selection ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Disabled ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Dimmed ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Thickened ();
        int GetState_OwnerPartId ();
        byte GetState_OwnerPartDisplayMode ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LiveHighlightValue ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_PopupString ();
        RT_Workspace.TErrorKind GetState_ErrorKind ();
        UInt32 GetState_ErrorColor ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DisplayError ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ErrorString ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CompilationMasked ();
        byte GetState_SelectionMemoryFlags ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory (int argMemoryIndex );
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableAddToHotSpots ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ContextHelpTopicName ();
        int GetState_UnionIndex ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_GraphicallyLocked ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPlacementMode ();
        /// <summary>
        /// The setter block repeats the getter order above, skipping the two read-only strings.
        /// Adding to one block does not add to the other.
        /// </summary>
        void SetState_Location (rt_basic.TLocation argLocation );
        void SetState_Color (UInt32 argColor );
        void SetState_AreaColor (UInt32 argColor );
        void SetState_Selection ([MarshalAs(UnmanagedType.I1)] bool argB );
        void SetState_EnableDraw ([MarshalAs(UnmanagedType.I1)] bool argB );
        void SetState_Disabled ([MarshalAs(UnmanagedType.I1)] bool argB );
        void SetState_Dimmed ([MarshalAs(UnmanagedType.I1)] bool argB );
        void SetState_Thickened ([MarshalAs(UnmanagedType.I1)] bool argB );
        void SetState_OwnerPartId (int argValue );
        void SetState_OwnerPartDisplayMode (byte argValue );
        void SetState_LiveHighlightValue ([MarshalAs(UnmanagedType.BStr)] string argValue );
        void SetState_ErrorKind (RT_Workspace.TErrorKind argValue );
        void SetState_ErrorColor (UInt32 argValue );
        void SetState_DisplayError ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_ErrorString ([MarshalAs(UnmanagedType.BStr), In] string argValue );
        void SetState_CompilationMasked ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_SelectionMemoryFlags (byte argValue );
        void SetState_InSelectionMemory (int argMemoryIndex , [MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_EnableAddToHotSpots ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_UnionIndex (int argValue );
        void SetState_GraphicallyLocked ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_InPlacementMode ([MarshalAs(UnmanagedType.I1)] bool argValue );
        [return: MarshalAs(UnmanagedType.I1)]
        bool ChangesEffectOwnerContainer ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OwnDisableStatus ();
        void SetState_xSizeySize ();
        void SetEnableDraw ([MarshalAs(UnmanagedType.I1)] bool argB );
        /// <summary>
        /// TCoordRect is written with its Basic namespace, as it is not imported, and comes back by
        /// value.
        /// </summary>
        Basic.TCoordRect GetState_OwnBoundingRectangle ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnBoundingRectangle ();
        void GraphicallyInvalidate ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LocationString ();
        rt_basic.TLocation GetState_CenterLocation ();
        void ResetErrorFields ();
        /// <summary>
        /// Rotation takes a centre location and a TRotationBy90 step. The move and shift slots each
        /// take two Int32 values and are told apart only by position.
        /// </summary>
        void RotateBy90 (rt_basic.TLocation argCenter , Rt_Schematic.TRotationBy90 arg );
        void MoveByXY (int argX , int argY );
        void MoveToXY (int argX , int argY );
        void Mirror (rt_basic.TLocation argxis );
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters ([MarshalAs(UnmanagedType.BStr)] string argParameters );
        void InitiatePlacementProcess ([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject );
        void FinalizePlacementProcess ([MarshalAs(UnmanagedType.Interface), In] IGraphicalObject argGraphicalObject );
        void SetState_SelectionFlag ([MarshalAs(UnmanagedType.I1)] bool argB );
        void SetSelectionWithHitLocation ([MarshalAs(UnmanagedType.I1)] bool argValue , rt_basic.TLocation argLocation );
        void ShiftPositionByXY (int argX , int argY );
        void UpdateHighlightedSpots ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanDragWires ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBusObject ();
        void MarkFontEntryInFontTable ();
        void MarkStyleEntryInStyleTable ();
        void AfterUndoRedoPlace ();
        void AfterUndoRedoModify ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanDelete ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromUserInPhysicalDocument ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEditableInPhysicalDocument ();
        void InvalidateBoundsRect ([MarshalAs(UnmanagedType.I1)] bool argWithChildren );
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetHash ();
        /// <summary>
        /// PushOwnerContainer returns nothing and PopOwnerContainer a one-byte bool; the two are
        /// adjacent slots.
        /// </summary>
        void PushOwnerContainer ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PopOwnerContainer ();
        void SaveStateBeforeScrapCompile ();
        void ClearScrapCompileChanges ();
        void RegisterDefaultParameters ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsControlHit (rt_basic.TLocation argLocation , int argTolerance );
        [return: MarshalAs(UnmanagedType.I1)]
        bool ProcessControlsHit (rt_basic.TLocation argLocation , [MarshalAs(UnmanagedType.Interface), In] ISchDocument argISchDocument , [MarshalAs(UnmanagedType.Interface), In] ISCH_GraphicalViewInterface argGraphicalInterface );
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsOnSchematicBlock ();
        /// <summary>
        /// The geometry run starts here, right after IsOnSchematicBlock. The corner is a TLocation
        /// with its own setter and getter, separate from GetState_Location.
        /// </summary>
        void SetState_Corner (rt_basic.TLocation argLocation );
        void SetState_LineStyle (Rt_Schematic.TLineStyle argValue );
        /// <summary>
        /// Line width uses Rt_Schematic.TSize and line style Rt_Schematic.TLineStyle, both written
        /// with their namespace.
        /// </summary>
        void SetState_LineWidth (Rt_Schematic.TSize argSize );
        void SetState_IsSolid ([MarshalAs(UnmanagedType.I1)] bool argB );
        void SetState_Transparent ([MarshalAs(UnmanagedType.I1)] bool argB );
        rt_basic.TLocation GetState_Corner ();
        Rt_Schematic.TLineStyle GetState_LineStyle ();
        Rt_Schematic.TSize GetState_LineWidth ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsSolid ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Transparent ();
        /// <summary>
        /// SetState_SizeChanged and SetState_IppSizeChanged share one signature: a new location, a
        /// second corner and a TSizeChangeDirection. Only their order tells the runtime which slot
        /// is which.
        /// </summary>
        void SetState_SizeChanged (rt_basic.TLocation argNewLocation , rt_basic.TLocation argSecondCorner , SCHInterfaces.TSizeChangeDirection argSizeChangeDirection );
        void SetState_IppSizeChanged (rt_basic.TLocation argNewLocation , rt_basic.TLocation argSecondCorner , SCHInterfaces.TSizeChangeDirection argSizeChangeDirection );
        /// <summary>
        /// The text run starts here. SetState_FontId takes an Int32 as ILabel's does, but the two
        /// interfaces place it at different slots.
        /// </summary>
        void SetState_FontId (int argValue );
        void SetState_TextColor (UInt32 argValue );
        void SetState_Alignment (Rt_Schematic.THorizontalAlign argValue );
        void SetState_WordWrap ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_ShowBorder ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_ClipToRect ([MarshalAs(UnmanagedType.I1)] bool argValue );
        /// <summary>
        /// Encoded text is a BSTR slot of its own, separate from SetState_Text in the shared block.
        /// </summary>
        void SetState_EncodedText ([MarshalAs(UnmanagedType.BStr)] string argValue );
        void SetState_TextMargin (int argValue );
        void SetState_IsMouseOver ([MarshalAs(UnmanagedType.I1)] bool argValue );
        void SetState_RepaintAfterMouseMove ([MarshalAs(UnmanagedType.I1)] bool argValue );
        /// <summary>
        /// LastMouseOverRect carries an Int32, not a rectangle type, in both its setter and its
        /// getter.
        /// </summary>
        void SetState_LastMouseOverRect (int argValue );
        int GetState_FontId ();
        UInt32 GetState_TextColor ();
        Rt_Schematic.THorizontalAlign GetState_Alignment ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_WordWrap ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ShowBorder ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ClipToRect ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_EncodedText ();
        int GetState_TextMargin ();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DisplayString ();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsMouseOver ();
        /// <summary>
        /// GetState_NeedRepaintOnMouseMove has no setter. GetState_RepaintAfterMouseMove below is
        /// paired with SetState_RepaintAfterMouseMove, and the two getters are different slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_NeedRepaintOnMouseMove ();
        /// <summary>
        /// Text reference items are read as an Int32 count and an indexed getter that returns
        /// ITextReferenceItem; the interface states no index range.
        /// </summary>
        int GetState_TextReferenceItemCount ();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.ITextReferenceItem GetState_TextReferenceItem (int argIndex );
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RepaintAfterMouseMove ();
        int GetState_LastMouseOverRect ();
        /// <summary>
        /// CalculateFrameSize takes the graphical view interface and returns nothing, so no size
        /// comes back through this call.
        /// </summary>
        void CalculateFrameSize ([MarshalAs(UnmanagedType.Interface), In] ISCH_GraphicalViewInterface argGraphicalInterface );
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckAndReportIfContainsAnyReferenceItems ();
        /// <summary>
        /// The note-only slots come last. Their strings carry no MarshalAs and so use the interop
        /// default for strings in COM interfaces, a BSTR, matching the attributed strings above.
        /// </summary>
        string GetState_Author();
        void SetState_Author(string value);
        bool GetState_Collapsed();
        void SetState_Collapsed(bool value);
        /// <summary>
        /// The collapse button's rectangle is read-only here and comes back as Basic.TCoordRect. It
        /// is the last slot, so new note members belong after it.
        /// </summary>
        Basic.TCoordRect GetState_CollapseButtonRectangle();
    }
}
