/*
 * Declares an IUnknown-based COM contract with a fixed GUID for driving a special spatial
 * warehouse implementation. It covers a native wrapper held as a raw pointer-sized value, a
 * managed wrapper passed as a COM interface, disposal and post-creation setup, container creation
 * and lookup, and registering or cancelling a primitive on a layer.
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
Guid("21B1F531-99EF-5D65-85F3-E3CB28A484F7")]
public interface ISpecialSpatialWarehouseImplementation : IBaseImplementation
{
    #region TSpatialWarehouse private

    nint GetOrCreateNativeWrapper();

    void SetNativeWrapper(nint argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    void SetManagedWrapper(
        [In, MarshalAs(UnmanagedType.Interface)]
        object argValue);

    #endregion

    #region TLockByEventsRetainer private
    /// <summary>
    /// The flag is marshalled as a single byte rather than the four-byte default for bool, so the
    /// native caller must pass a one-byte value.
    /// </summary>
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

    /// <summary>
    /// The primitive arrives as a raw pointer-sized value and the layer by value, the same pair
    /// that RegisterWithWarehouse and CancelWarehouseRegistration take.
    /// </summary>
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
}
