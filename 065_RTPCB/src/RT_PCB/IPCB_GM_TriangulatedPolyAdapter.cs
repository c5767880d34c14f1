/*
 * Declares a COM interface exposing a contour count, an indexed Contour getter and a Tris call
 * that returns the IPCB_GM_PolyTrisAdapter.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("8EF78E51-E9B8-48A6-9B17-766875245F80")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_TriangulatedPolyAdapter {
        #region		methods
        /// <summary>
        /// CountourCount pairs with Contour(argIdx), which returns one IPCB_GM_ContourAdapter per
        /// index.
        /// </summary>
        int CountourCount();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_ContourAdapter Contour(int argIdx);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_PolyTrisAdapter Tris();
        #endregion		methods
    }
}
