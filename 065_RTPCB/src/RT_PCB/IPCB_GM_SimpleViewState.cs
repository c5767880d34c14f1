/*
 * Declares a COM interface holding a single board-flipped flag, read and written as a one-byte
 * bool.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("7C7BDC14-FFA5-4E4D-B10C-554768704590")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_SimpleViewState {
        #region		methods
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_BoardFlipped();
        void SetState_BoardFlipped([MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion		methods
    }
}
