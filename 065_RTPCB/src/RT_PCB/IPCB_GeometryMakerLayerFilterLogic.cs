/*
 * Declares a COM interface whose single DoFilter call takes a layer and a geometry-layer type and
 * answers with a one-byte bool.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("36EA1550-F737-438D-84A2-391741676FA3")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryMakerLayerFilterLogic {
        #region		methods
        [return: MarshalAs(UnmanagedType.I1)] bool DoFilter([In] TV7_Layer argLayer, TGeometryLayerType argGType);
        #endregion		methods
    }
}
