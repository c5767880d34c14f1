/*
 * Declares the binary COM contract through which managed code drives a schematic polyline object
 * whose implementation lies outside this file. The contract covers containment and parameters,
 * graphical state, placement, and vertex and segment geometry. Each member is a bare signature, so
 * the interface holds no state of its own. The marshalling attributes decide how every argument
 * and result crosses the managed/native boundary. Because the interface is IUnknown-based, interop
 * binds each member purely by its position in the declaration sequence, and that sequence has to
 * match the native vtable slot for slot.
 */
namespace SCHInterfaces;

using System;
using System.Runtime.InteropServices;
using Rt_Schematic;
using Basic;
using TLocation = rt_basic.TLocation;

/// <summary>
/// ComVisible exposes the interface to COM, and InterfaceIsIUnknown makes it vtable-only with no
/// IDispatch, so late-bound callers cannot reach these members by name. The Guid is the interface
/// ID used in QueryInterface. Changing it stops the runtime from matching this declaration to the
/// native interface.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("FD6FB155-9F20-4211-BC1D-FF3E13DF46F5")]
public interface IPolyline : IBasicPolyline, IPolygon, IGraphicalObject, IBasicContainer
{
    /// <summary>
    /// ushort arguments travel by value as 16-bit unsigned integers and Int32 arguments as 32-bit
    /// signed integers, so they need no MarshalAs attribute.
    /// </summary>
    void SetState_GeneralField(ushort argValue);
    void SetState_GeneralField2(ushort argValue);
    void SetState_LongGeneralField(Int32 argValue);
    void SetState_LongGeneralField2(Int32 argValue);
    /// <summary>
    /// The parameter is passed as a raw COM interface pointer. A null reference on the managed side
    /// becomes a null pointer.
    /// </summary>
    void SetState_GraphicalObjectField([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argValue);
    /// <summary>
    /// Without this attribute, interop marshals a Boolean on a COM interface as a two-byte
    /// VARIANT_BOOL. I1 shrinks it to a single byte where zero is false and any nonzero value is
    /// true. Every Boolean parameter and return in this interface repeats the attribute, and
    /// dropping it from one would misread that value.
    /// </summary>
    void SetState_IsAccessible([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    /// <summary>
    /// The managed string is converted into a BSTR for the duration of the call, and In limits the
    /// transfer to the caller-to-callee direction.
    /// </summary>
    void SetState_Text([In][MarshalAs(UnmanagedType.BStr)] String argValue);
    void SetState_TextForFindReplace([In][MarshalAs(UnmanagedType.BStr)] String argValue);
    void SetState_IndexInSheetForSave(Int32 argValue);
    void SetState_OwnerIndexForSave(Int32 argValue);
    void SetState_OwnerIndexForSaveAdditionalList([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    void SetState_IndexAtDeletion(Int32 argValue);
    void SetState_UniqueId([In][MarshalAs(UnmanagedType.BStr)] String argS);
    void SetState_UniqueIdInReuseBlock([MarshalAs(UnmanagedType.BStr)] String argValue);
    void SetState_IsSchematicBlockObject([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    /// <summary>
    /// TObjectId carries no MarshalAs, so the struct returns by value under default struct
    /// marshalling.
    /// </summary>
    TObjectId GetState_ObjectId();
    /// <summary>
    /// A returned interface pointer is wrapped in a runtime-callable wrapper. A null pointer comes
    /// back as a null reference, so callers of the container getters must be ready for null.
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
    Boolean GetState_IsInContainer();
    /// <summary>
    /// The name goes out as a BSTR and the parameter comes back as an interface pointer, which may
    /// be null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter GetState_ParameterByName([In][MarshalAs(UnmanagedType.BStr)] String argName);
    Int32 GetState_ParameterCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_ParameterString();
    ushort GetState_GeneralField();
    ushort GetState_GeneralField2();
    Int32 GetState_LongGeneralField();
    Int32 GetState_LongGeneralField2();
    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetState_GraphicalObjectField();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsAccessible();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_Text();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_TextForFindReplace();
    Int32 GetState_IndexInSheetForSave();
    Int32 GetState_OwnerIndexForSave();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_OwnerIndexForSaveAdditionalList();
    Int32 GetState_IndexAtDeletion();
    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetState_GraphicalContainer();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IgnoreOnLoad();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsEditable();
    /// <summary>
    /// This setter is not adjacent to its getter. Binding uses slot position alone, so the pairing
    /// of names has no effect and moving either member changes the layout.
    /// </summary>
    void SetState_IgnoreOnLoad([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_UniqueId();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_UniqueIdInReuseBlock();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_Handle();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsSchematicBlockObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_SetOriginal();
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_ForgetOriginal();
    [return: MarshalAs(UnmanagedType.Interface)]
    IBasicContainer I_Replicate_TransferOriginal();
    void I_RestoreFromCopy([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argCopyContainer);
    void I_CopyTo_ForgetOriginal([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
    void I_CopyTo_KeepOriginal([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
    Int32 I_IndexOfObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void AddContainedObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void RemoveContainedObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void InsertObjectAt([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject, Int32 argi);
    void RestoreOriginal();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsContainedIn([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean ContainsAsFieldObject([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void DeleteAll();
    void FreeAllContainedObjects();
    /// <summary>
    /// The TObjectSet is passed by reference, so the callee receives a pointer to the caller's
    /// struct rather than a copy of its fields.
    /// </summary>
    void RemoveAndFreeChildObjects([In] ref TObjectSet argObjectSet);
    /// <summary>
    /// TUnitSystem is passed by value, and both flags go as one-byte booleans in the order written.
    /// </summary>
    void SetState_Default(TUnitSystem argUnit,
                          [MarshalAs(UnmanagedType.I1)] Boolean argIsNewObject,
                          [MarshalAs(UnmanagedType.I1)] Boolean argByDataObject);
    /// <summary>
    /// COM has no overloading. Each AddParameter overload takes its own vtable slot in declaration
    /// order, so this parameterless form sits in the earlier slot and the three-argument form in
    /// the next one.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchParameter AddParameter(TParameterType argParamType,
                               [In][MarshalAs(UnmanagedType.BStr)] String argName,
                               [In][MarshalAs(UnmanagedType.BStr)] String argValue);
    void RemoveParameter([In][MarshalAs(UnmanagedType.Interface)] ISchParameter argParameter);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean Import_FromUser();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean Import_FromUser_ReadOnly();
    void PreProcess_Import_FromUser();
    void PostProcess_Import_FromUser();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_IdentifierString();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_DescriptionString();
    /// <summary>
    /// Both strings cross as input-only BSTRs. The Boolean is a one-byte flag, and the method
    /// returns nothing.
    /// </summary>
    void IncrementString([In][MarshalAs(UnmanagedType.BStr)] String argIncStringA,
                         [In][MarshalAs(UnmanagedType.BStr)] String argIncStringB,
                         [MarshalAs(UnmanagedType.I1)] Boolean argRemoveLeadingZero);
    void ResetUniqueIds();
    Int32 ObjectsCount();
    Int32 ObjectsCount_AllLevels();
    void MoveObjectToIndex([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject,
                           Int32 argIndex);
    void MoveObjectToEnd([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void MoveObjectToBeginning([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObject);
    void MoveObjectBehindReference([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove,
                                   [In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
    void MoveObjectBeforeReference([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argObjectToMove,
                                   [In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argReferenceObject);
    void SetOwnerContainerForFieldObjects();
    /// <summary>
    /// The method returns void, so any objects it gathers can reach the caller only through the
    /// list object passed in. The caller therefore creates and owns that list before the call.
    /// </summary>
    void GetIteratedObjects(TIterationDepth argIterationDepth,
        [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
    /// <summary>
    /// Two separate list objects are passed, and their order matters because both parameters share
    /// the same interface type.
    /// </summary>
    void AddAllToListForSave([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argOldObjectsList,
                             [MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argNewObjectsList);
    void AddAllToListForSave_Additional([MarshalAs(UnmanagedType.Interface)] RT_SafeInterfaceList.ISafeInterfaceList argList);
    /// <summary>
    /// The two trailing flags carry In with one-byte marshalling. The result is also a one-byte
    /// Boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean ObjectAttributesSame([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG,
                                 [In][MarshalAs(UnmanagedType.I1)] Boolean argSkipServerParameters,
                                 [In][MarshalAs(UnmanagedType.I1)] Boolean argIgnoreUndoRedoAttributes);
    /// <summary>
    /// The description string is passed by reference as a BSTR. The marshaller sends the current
    /// value and, after the call, converts whatever BSTR the callee leaves in the slot back into a
    /// managed string. Callers should read argDiffDescription again after the call, in addition to
    /// using the Int32 result.
    /// </summary>
    Int32 ReportAttributesDifferences([MarshalAs(UnmanagedType.Interface)] IBasicContainer argG,
                                      [MarshalAs(UnmanagedType.I1)] Boolean argIgnoreSpatialAttributes,
                                      [MarshalAs(UnmanagedType.BStr)] ref String argDiffDescription);
    void ExportToDebug();
    void SetOwnerContainerFor([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argContainer);
    void BeforeRemoveAsContainedObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchDocument GetDocument();
    [return: MarshalAs(UnmanagedType.Interface)]
    ISchDocument GetOwnerDocumentExt();
    void CopyUniqueIds([In][MarshalAs(UnmanagedType.Interface)] IBasicContainer argSourceContainer);
    void DestroyObject();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_SchDataModel.ISchDataObject GetSchDataObject();
    void SetIndexAtDeletion(Int32 argIndex);
    Int32 GetIndexAtDeletion();
    void BeforePlacing();
    void AfterPlacing([MarshalAs(UnmanagedType.I1)] Boolean argCancelled);

    /// <summary>
    /// TLocation structs are returned and passed by value, so callers get a copy and editing it
    /// does not change the object until the copy is written back through SetState_Location.
    /// </summary>
    TLocation GetState_Location();
    /// <summary>
    /// Colours cross as plain 32-bit unsigned integers with no further conversion.
    /// </summary>
    UInt32 GetState_Color();
    UInt32 GetState_AreaColor();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Selection();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_EnableDraw();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Disabled();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Dimmed();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Thickened();
    Int32 GetState_OwnerPartId();
    Byte GetState_OwnerPartDisplayMode();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_LiveHighlightValue();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_PopupString();
    RT_Workspace.TErrorKind GetState_ErrorKind();
    UInt32 GetState_ErrorColor();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_DisplayError();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_ErrorString();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_CompilationMasked();
    Byte GetState_SelectionMemoryFlags();
    /// <summary>
    /// Selection-memory state is addressed by an Int32 index, both here and in the matching
    /// two-argument setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InSelectionMemory(Int32 argMemoryIndex);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_EnableAddToHotSpots();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_ContextHelpTopicName();
    Int32 GetState_UnionIndex();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_GraphicallyLocked();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_InPlacementMode();
    void SetState_Location(TLocation argLocation);
    void SetState_Color(UInt32 argColor);
    void SetState_AreaColor(UInt32 argColor);
    void SetState_Selection([MarshalAs(UnmanagedType.I1)] Boolean argB);
    void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] Boolean argB);
    void SetState_Disabled([MarshalAs(UnmanagedType.I1)] Boolean argB);
    void SetState_Dimmed([MarshalAs(UnmanagedType.I1)] Boolean argB);
    void SetState_Thickened([MarshalAs(UnmanagedType.I1)] Boolean argB);
    void SetState_OwnerPartId(Int32 argValue);
    void SetState_OwnerPartDisplayMode(Byte argValue);
    void SetState_LiveHighlightValue([MarshalAs(UnmanagedType.BStr)] String argValue);
    void SetState_ErrorKind(RT_Workspace.TErrorKind argValue);
    void SetState_ErrorColor(UInt32 argValue);
    void SetState_DisplayError([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    void SetState_ErrorString([In][MarshalAs(UnmanagedType.BStr)] String argValue);
    void SetState_CompilationMasked([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    void SetState_SelectionMemoryFlags(Byte argValue);
    void SetState_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] Boolean argValue);
    void SetState_EnableAddToHotSpots([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    void SetState_UnionIndex(Int32 argValue);
    void SetState_GraphicallyLocked([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    void SetState_InPlacementMode([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean ChangesEffectOwnerContainer();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_OwnDisableStatus();
    void SetState_xSizeySize();
    void SetEnableDraw([MarshalAs(UnmanagedType.I1)] Boolean argB);

    TCoordRect GetState_OwnBoundingRectangle();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean HasOwnBoundingRectangle();
    void GraphicallyInvalidate();
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetState_LocationString();
    rt_basic.TLocation GetState_CenterLocation();
    void ResetErrorFields();

    /// <summary>
    /// The rotation centre is a TLocation passed by value, and the turn is a TRotationBy90 value.
    /// </summary>
    void RotateBy90(TLocation argCenter, TRotationBy90 arg);

    /// <summary>
    /// Offsets and targets are raw Int32 coordinates in the same units the object stores.
    /// </summary>
    void MoveByXY(Int32 argX, Int32 argY);

    void MoveToXY(Int32 argX, Int32 argY);

    void Mirror(TLocation argxis);

    /// <summary>
    /// The parameter string goes in as a BSTR without an In attribute, and a one-byte Boolean
    /// result comes back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean SetState_FromParameters([MarshalAs(UnmanagedType.BStr)] String argParameters);

    void InitiatePlacementProcess([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);
    void FinalizePlacementProcess([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

    void SetState_SelectionFlag([MarshalAs(UnmanagedType.I1)] Boolean argB);
    /// <summary>
    /// The flag and the hit location travel together in one call, with the location passed by
    /// value.
    /// </summary>
    void SetSelectionWithHitLocation([MarshalAs(UnmanagedType.I1)] Boolean argValue, TLocation argLocation);
    void ShiftPositionByXY(Int32 argX, Int32 argY);
    void UpdateHighlightedSpots();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean CanDragWires();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsBusObject();
    void MarkFontEntryInFontTable();
    void MarkStyleEntryInStyleTable();
    void AfterUndoRedoPlace();
    void AfterUndoRedoModify();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean CanDelete();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean Import_FromUserInPhysicalDocument();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsEditableInPhysicalDocument();
    void InvalidateBoundsRect([MarshalAs(UnmanagedType.I1)] Boolean argWithChildren);
    /// <summary>
    /// The hash comes back as a BSTR that the marshaller copies into a managed string and then
    /// frees.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    String GetHash();
    void PushOwnerContainer();
    /// <summary>
    /// This Pop returns a one-byte Boolean, and its Push counterpart returns void, so only the Pop
    /// side reports an outcome.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean PopOwnerContainer();
    void SaveStateBeforeScrapCompile();
    void ClearScrapCompileChanges();

    void RegisterDefaultParameters();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsControlHit(TLocation argLocation, Int32 argTolerance);
    /// <summary>
    /// Two interface pointers follow the location. Both are marked In, so any change to the
    /// caller's references does not flow back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean ProcessControlsHit(TLocation argLocation, [In][MarshalAs(UnmanagedType.Interface)] ISchDocument argISchDocument, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argGraphicalInterface);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsOnSchematicBlock();
    
    /// <summary>
    /// The polyline and polygon members start here. They continue the same slot sequence, so their
    /// position after the graphical-object members is part of the binary layout.
    /// </summary>
    void SetState_LineWidth(TSize argValue);
    void SetState_LineStyle(TLineStyle argValue);
    void SetState_IsSolid([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    void SetState_Transparent([MarshalAs(UnmanagedType.I1)] Boolean argValue);
    void SetState_SelectedVertexIndex(Int32 argValue);
    /// <summary>
    /// A vertex is addressed by an Int32 index, and its location is passed by value.
    /// </summary>
    void SetState_Vertex(Int32 argi, TLocation argLocation);
    void SetState_VerticesCount(Int32 argValue);
    TSize GetState_LineWidth();
    TLineStyle GetState_LineStyle();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsSolid();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_Transparent();
    Int32 GetState_SelectedVertexIndex();
    TLocation GetState_Vertex(Int32 argi);
    Int32 GetState_VerticesCount();
    Int32 GetState_SelectedVertexIndex2();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean GetState_IsEditing();
    void SetState_IsEditing([MarshalAs(UnmanagedType.I1)] Boolean argState);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean InsertVertex(Int32 argIndex);
    /// <summary>
    /// The index is passed by pointer, so the callee can both read and overwrite it. The caller's
    /// variable may hold a different value after the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean RemoveVertex(ref Int32 argIndex);
    /// <summary>
    /// The comparison targets are passed as IPolygon interface pointers, and each of the three
    /// comparisons returns a one-byte Boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean SameVerticesAs([MarshalAs(UnmanagedType.Interface)] IPolygon argP);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean SameVerticesAs_Reverse([MarshalAs(UnmanagedType.Interface)] IPolygon argP);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean VerticesMatch([MarshalAs(UnmanagedType.Interface)] IPolygon argP);
    void ReverseVertices();
    void ClearAllVertices();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean ClearRedundantVertices();
    void CheckSelectedVertex();
    /// <summary>
    /// Hit testing takes a location plus an Int32 tolerance or segment argument and returns an
    /// Int32 rather than a Boolean.
    /// </summary>
    Int32 GetState_HitSegment(TLocation argHitLocation, Int32 argTolerance);
    Int32 GetState_HitVertex(TLocation argHitLocation, Int32 argHitSegment);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean Import_FromUser_Vertex(Int32 argVertexIndex);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean Import_FromUser_VertexReadOnly();
    /// <summary>
    /// These two synchronisation calls take no arguments and return nothing, so any effect is
    /// visible only through later getter calls.
    /// </summary>
    void SynchronizeLocationCountFromInner();
    void SynchronizeLocationCountToInner();

    /// <summary>
    /// Both Int32 values are out parameters, passed as pointers to slots that the native side
    /// writes. C# treats them as assigned after the call, but only the native code decides what
    /// they contain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean TryGetLongestSegmentData(out Int32 argIndex, out Int32 argLength);
    
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsSuitableForOptimization();
    /// <summary>
    /// The other polyline is passed as an IBasicPolyline pointer, not as IPolyline or IPolygon.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean AreCompatibleForOptimization([MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPolyline);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsHorizontalLine();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsVerticalLine();
    /// <summary>
    /// Despite its question-like name, this member returns an Int32 rather than a one-byte Boolean,
    /// so callers must not treat the result as true or false.
    /// </summary>
    Int32 IsPointOnPolyline(TLocation argHitLocation, [MarshalAs(UnmanagedType.I1)] Boolean argIncludingVertices);
    Int32 CompareSegmentsHorizontal([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);
    Int32 CompareSegmentsVertical([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argOtherPoly);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean IsRedundant();
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean ExtremitiesAreColinear([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argP2, Int32 argIndex1, Int32 argIndex2);
    Int32 IsPointInPolylineVertices([In] TLocation argHitLocation);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean HorizontalLinesOverlap([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean VerticalLinesOverlap([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2);
    /// <summary>
    /// The swap flag is a Boolean passed by reference as a single byte, so the callee can write a
    /// new value into the caller's variable. The result is separate from that flag.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean HorizontalLinesOverlapEx([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref Boolean argDoSwap);
    [return: MarshalAs(UnmanagedType.I1)]
    Boolean VerticalLinesOverlapEx([In][MarshalAs(UnmanagedType.Interface)] IBasicPolyline argL2, [MarshalAs(UnmanagedType.I1)] ref Boolean argDoSwap);
    /// <summary>
    /// Each of these four setters passes a single Int32 coordinate by value.
    /// </summary>
    void SetPolylineX1(Int32 argValue);
    void SetPolylineY1(Int32 argValue);
    void SetPolylineX2(Int32 argValue);
    void SetPolylineY2(Int32 argValue);
    /// <summary>
    /// Line shapes and their size cross by value as TLineShape and TSize. The start and end shapes
    /// each have their own getter and setter slots.
    /// </summary>
    TLineShape GetState_StartLineShape();
    void SetState_StartLineShape(TLineShape argValue);
    TLineShape GetState_EndLineShape();
    void SetState_EndLineShape(TLineShape argValue);
    TSize GetState_LineShapeSize();
    void SetState_LineShapeSize(TSize argValue);
}
