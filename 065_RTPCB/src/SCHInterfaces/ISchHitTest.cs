/*
 * Declares a COM-visible, IUnknown-based interface for schematic hit-test queries that cross the
 * managed and native boundary. Its Set...Context methods each take a graphical object and a
 * TLocation, some adding a tolerance, object-kind sets, a gridded-cursor flag or a view. The other
 * members return graphical objects or counts, or remove entries. Every object argument and return
 * value is marshaled as a COM interface pointer.
 */
using System.Runtime.InteropServices;
using rt_basic;

namespace SCHInterfaces;

/// <summary>
/// An IUnknown-based interface has no IDispatch late binding, so callers bind by vtable slot in
/// declaration order. Inserting, removing or reordering members shifts every later slot and breaks
/// native callers built against this layout. The Guid must also stay fixed.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("DC29E41A-9AE7-4EF2-9DF5-9C57EBFCFACB")]
public interface ISchHitTest
{
    void SetBaseContext([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, [In] TLocation argLocation);
    void SetForceToleranceContext([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, [In] TLocation argLocation, [In] int argTolerance);
    /// <summary>
    /// The object sets are passed by ref, so the native side receives a pointer to each set. [In]
    /// marks them as input only.
    /// </summary>
    void SetFilteredContext([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, [In] TLocation argLocation, [In] ref global::Rt_Schematic.TObjectSet argObjectSet, [In] ref global::Rt_Schematic.TObjectSet argParentObjectSet);
    /// <summary>
    /// MarshalAs I1 sends the flag as a one-byte boolean. Without it the marshaler would use a
    /// four-byte Win32 BOOL, and the native signature would no longer match.
    /// </summary>
    void SetGriddedCursorContext([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, [In] TLocation argLocation, [In][MarshalAs(UnmanagedType.I1)] bool argGriddedCursor);
    void SetFiltered_IncludePinsForCrossSelectContext([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, [In] TLocation argLocation, [In] ref global::Rt_Schematic.TObjectSet argObjectSet, [In] ref global::Rt_Schematic.TObjectSet argParentObjectSet);
    void SetFiltered_IncludePinsContext([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, [In] TLocation argLocation, [In] ref global::Rt_Schematic.TObjectSet argObjectSet, [In] ref global::Rt_Schematic.TObjectSet argParentObjectSet);
    void SetUseHandleContext([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject, [In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView, [In] TLocation argLocation);
    void SetState_TestObject([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argGraphicalObject);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetTopMostObjectHitOnHotSpot();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetBottomObject();

    int HitObjectsCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetHitObjectAtIndex(int argnIndex);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetTopObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetTopObjectOfKind([In] ref global::Rt_Schematic.TObjectSet argObjectKind);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetObjectForPopupHint();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetObject_AskUserIfAmbiguous();

    void RemoveObject([In][MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObject);

    void RemoveNonSelectableObjects();

    void ProcessObjectsInContextOfSchematicBlock();

    int SelectedObjectsCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetTopSelectedObjectHitOnHandle([In][MarshalAs(UnmanagedType.Interface)] ISCH_GraphicalViewInterface argView);

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetTopSelectedObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetHighestPriorityObject();

    void RemoveLockedObjects();

    /// <summary>
    /// These four collapse-button queries return specific interface types rather than
    /// IGraphicalObject, each marshaled as a COM interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    INote TopNoteHitOnCollapseButton();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICollapsibleRectangle TopRectangleHitOnCollapseButton();

    [return: MarshalAs(UnmanagedType.Interface)]
    ICollapsiblePolygon TopPolygonHitOnCollapseButton();

    [return: MarshalAs(UnmanagedType.Interface)]
    IRTFLink TopRTFLinkHitOnCollapseButton();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetObjectBelowBottomMostSelected();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetSecondHighestPriorityObject();

    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetHighestPriorityObjectOrOwnerComponent();

    /// <summary>
    /// Unlike GetTopObjectOfKind, which takes a set by reference, this takes one TObjectId by value
    /// together with its own location. The force flag is again a one-byte boolean.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IGraphicalObject GetTopObjectOfKindAtLocation([In] TLocation argLocation, [In] global::Rt_Schematic.TObjectId argObjectKind, [In][MarshalAs(UnmanagedType.I1)] bool argForceTopObject);
}
