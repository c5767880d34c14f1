/*
 * Extends the warehouse COM contract with a variant that registers primitives passed as COM
 * interfaces and keeps a delete list of wrapper items. Every base member is declared again here,
 * in the same order, ahead of the variant's own members.
 */
using AbstractContainer_intf;
using BaseImplementation_intf;
using Datalib0_intf;
using LayerHashWrapper_intf;
using RT_PCB;
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace SpecialSpatialWarehouse_intf;

[ComVisible(true),
InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
Guid("24812734-C358-536B-8828-595CF715B616")]
public interface ISpecialSpatialWarehouseSafeImplementation : ISpecialSpatialWarehouseImplementation
{
    #region TSpatialWarehouse private

    /// <summary>
    /// For COM interop, the vtable of an interface holds only the members it declares itself. These
    /// repeats give the base members their slots, so reordering or dropping one shifts every later
    /// slot.
    /// </summary>
    nint GetOrCreateNativeWrapper();

    void SetNativeWrapper(nint argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper(
        [In, MarshalAs(UnmanagedType.Interface)]
        object argValue);

    #endregion

    #region TLockByEventsRetainer private
    void DoDispose(
        [MarshalAs(UnmanagedType.I1)]
        bool argDestroyNativeWrapper);

    void InitAfterCreation();

    #endregion

    #region TSpecialSpatialWarehouse protected overrides:

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation CreateContainer();

    #endregion

    #region TSpecialSpatialWarehouse protected:

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainerImplementation GetContainer(nint argPrim,
        TV7_LayerWrapper argLayer);

    #endregion

    #region TSpecialSpatialWarehouse private:
    [return: MarshalAs(UnmanagedType.Interface)]
    ILayerToObjectWrapperImplementation GetProperty_FWarehouseDirect();

    nint GetProperty_FOnGetState_CustomBoundingRectangleDirect();

    void SetProperty_FOnGetState_CustomBoundingRectangleDirect(
        [In]
        nint argValue);

    #endregion

    #region TSpecialSpatialWarehouse protected:

    void RegisterWithWarehouse(nint argPrim,
        TV7_LayerWrapper argLayer);


    void CancelWarehouseRegistration(nint argPrim,
        TV7_LayerWrapper argLayer);

    #endregion

    #region TSpecialSpatialWarehouseSafe public:
    /// <summary>
    /// Takes the primitive as an interface rather than a pointer-and-layer pair. The suffix gives
    /// it a name distinct from RegisterWithWarehouse, since COM does not resolve overloads.
    /// </summary>
    void RegisterWithWarehouse_ISpecialSpatialWarehouseSafeImplementation(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrim);

    void CancelWarehouseRegistration_ISpecialSpatialWarehouseSafeImplementation(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrim);
    #endregion

    #region TSpecialSpatialWarehouseSafe private:
    void ClearDeleteList();

    /// <summary>
    /// Items are marshalled as COM interface pointers of the wrapper type declared alongside.
    /// ClearDeleteList and ProcessDeleteList take no arguments, so they work on the list kept by
    /// the implementation.
    /// </summary>
    void AddToDeleteList(
        [In, MarshalAs(UnmanagedType.Interface)]
        ISpecialSpatialWarehouseSafeWrapperImplementation argItem);

    void ProcessDeleteList();
    #endregion
}
