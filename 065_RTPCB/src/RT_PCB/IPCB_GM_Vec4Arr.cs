/*
 * Declares a COM interface giving a Count and an indexed GetItem that writes four float
 * components, x, y, z and W, through outs.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("8A4170D9-2320-4D8B-A8E2-F32B67F46060")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_Vec4Arr {
        #region		methods
        int Count();
        void GetItem([In] int argIndex, out float argx, out float argy, out float argz, out float argW);
        #endregion		methods
    }
}
