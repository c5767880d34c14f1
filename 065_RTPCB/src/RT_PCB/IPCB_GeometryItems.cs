/*
 * Declares a COM interface exposing a Count and an indexed Item getter that returns
 * IPCB_GeometryItem pointers.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("83D585FF-21D1-4E36-BB6F-6746461281A9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryItems {
        #region		methods
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GeometryItem Item(int argIndex);
        #endregion		methods
    }
}
