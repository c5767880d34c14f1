/*
 * Declares a COM interface through which a geometry item yields its axis-aligned bounds and, for a
 * layer and geometry-layer type pair, an IPCB_GeometryLayerData interface.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("EA57CBA8-9FE9-4B50-983B-FD99261E28BE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryItem {
        #region		methods
        /// <summary>
        /// The box is written as six floats: the low x, y, z corner first, then the high corner.
        /// </summary>
        void GetAABB(out float argLowX, out float argLowY, out float argLowZ, out float argHighX, out float argHighY, out float argHighZ);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GeometryLayerData GetLayerData(TV7_Layer argLayer, TGeometryLayerType argGType);
        #endregion		methods
    }
}
