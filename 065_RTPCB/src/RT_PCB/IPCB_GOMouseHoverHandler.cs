/*
 * Declares a COM callback interface whose single method receives the graphical object as a raw,
 * unmarshaled IntPtr.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("444FE9FF-4436-40AB-9995-65455516E6E8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GOMouseHoverHandler {
        #region		methods
        void HandleMouseHoverEvent(IntPtr argGraphicalObject);
        #endregion		methods
    }
}
