/*
 * Declares a COM interface whose Next call returns a one-byte bool and writes a layer and a
 * geometry-layer type through out parameters.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("9043F647-D2E7-4FC2-BC28-41D94649C84D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryItem_LayerIterator {
        #region		methods
        [return: MarshalAs(UnmanagedType.I1)] bool Next(out TV7_Layer argLayer, out TGeometryLayerType argGType);
        #endregion		methods
    }
}
