/*
 * Declares a COM interface giving a Count and an indexed GetItem that writes a pair of float
 * components through out parameters.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("0AB27409-C34F-40B6-8B45-5EDD0EDD5FE7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_Vec2Arr {
        #region		methods
        int Count();
        void GetItem([In] int argIndex, out float argx, out float argy);
        #endregion		methods
    }
}
