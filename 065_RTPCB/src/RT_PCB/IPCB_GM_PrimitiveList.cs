/*
 * Declares a COM interface exposing a Count and an indexed GetItem that returns IPCB_Primitive
 * interface pointers.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("11F9C1EA-CFCB-414E-A67E-F0F95809C861")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_PrimitiveList {
        #region		methods
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Primitive GetItem([In] int argIndex);
        #endregion		methods
    }
}
