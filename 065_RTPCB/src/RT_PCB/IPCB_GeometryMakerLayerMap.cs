/*
 * Declares a COM interface that maps Z indices to Z coordinates, gives a layer's top and bottom Z,
 * and enumerates its entries by count and by index.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("9A856819-A908-43B2-A7E2-A7CBC160BCCE")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryMakerLayerMap {
        #region		methods
        int GetZCoord(int argZIndex);
        int GetLayerZTop(TV7_Layer argLayer);
        int GetLayerZBottom(TV7_Layer argLayer);
        int GetCount();
        /// <summary>
        /// GetLayerInfo reports through a one-byte bool and fills the layer and geometry-layer type
        /// outs for the given index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetLayerInfo(int argIndex, out TV7_Layer argLayer, out TGeometryLayerType argGeometryLayerType);
        /// <summary>
        /// These overloads of the earlier Z getters add a geometry-layer type, and each takes its
        /// own vtable slot in declaration order.
        /// </summary>
        int GetLayerZTop(TV7_Layer argLayer, TGeometryLayerType argGeometryLayerType);
        int GetLayerZBottom(TV7_Layer argLayer, TGeometryLayerType argGeometryLayerType);
        #endregion		methods
    }
}
