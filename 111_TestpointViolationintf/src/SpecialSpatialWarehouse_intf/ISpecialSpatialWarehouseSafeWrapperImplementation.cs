/*
 * Declares the COM contract for a wrapper that ties a primitive, held both typed and as a plain
 * object, to a layer, and extends the contained-object contract. Besides wrapper accessors and
 * disposal, it carries copying and replication by copy mode, pushing and popping state with access
 * to the last state, bounding-rectangle queries, and a raw pointer to its quad-tree node.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using BaseImplementation_intf;
using ContainedObject_intf;
using Datalib0_intf;
using RT_PCB;
namespace SpecialSpatialWarehouse_intf;

[ComVisible(true),
InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
Guid("85E37C35-D5F2-5533-9DB6-1E9E63A438FE")]
//TSpecialSpatialWarehouseSafeWrapper;
public interface ISpecialSpatialWarehouseSafeWrapperImplementation : IContainedObjectImplementation
{
    #region TLockByEventsRetainer private

    nint GetOrCreateNativeWrapper();

    void SetNativeWrapper(nint argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper(
        [In, MarshalAs(UnmanagedType.Interface)]
        object argValue);

    void DoDispose(
        [MarshalAs(UnmanagedType.I1)]
        bool argDestroyNativeWrapper);

    #endregion

    #region TSpecialSpatialWarehouseSafeWrapper private:

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation GetProperty_LastState();

    #endregion

    #region TSpecialSpatialWarehouseSafeWrapper protected
    // TQuadTreeNode;//upper quad node which this wrapper is placed in
    nint GetProperty_vQuadTreeNode();

    /// <summary>
    /// The node travels as a plain pointer-sized integer, so the garbage collector neither tracks
    /// it nor keeps it alive.
    /// </summary>
    void SetProperty_vQuadTreeNode(
        [In]
        nint argValue);
    #endregion
    #region TSpecialSpatialWarehouseSafeWrapper protected overrides:
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation Replicate(
        TCopyMode argCopyMode);

    void CopyTo(
        [In, MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation argP,
        TCopyMode argCopyMode);

    void PushSelfOnly();

    void PushState(
        TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// Four ref ints carry the rectangle back, and ref requires callers to initialise each variable
    /// before the call, unlike out.
    /// </summary>
    void GetState_BoundingRectangle(
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

    /// <summary>
    /// Gives the rectangle as one TCoordRectWrapper value instead of four ref outputs.
    /// </summary>
    TCoordRectWrapper Get_BoundingRectangle();

    #endregion

    #region TSpecialSpatialWarehouseSafeWrapper public:
    void InitAfterCreation();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPrimitiveImplementation GetPrim();

    void SetPrim(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argValue);

    TV7_LayerWrapper GetLayer();

    void SetLayer(
        [In]
        TV7_LayerWrapper argValue);

    /// <summary>
    /// Alongside the typed GetPrim and SetPrim, the primitive can be held as an untyped object,
    /// which is still marshalled as a COM interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetPrimIntf();

    void SetPrimIntf(
        [In, MarshalAs(UnmanagedType.Interface)]
        object argValue);
    #endregion
}
