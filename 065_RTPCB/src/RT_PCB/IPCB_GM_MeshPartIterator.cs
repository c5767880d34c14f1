/*
 * Declares a COM interface whose FirstPart and NextPart calls each return a mesh-part interface,
 * which in turn exposes FaceIterator and GetState_Name.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("6C145A8E-1A4C-4D0F-A447-715B6779546A")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_MeshPartIterator {
        #region		methods
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_MeshPart FirstPart();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_MeshPart NextPart();
        #endregion		methods
    }
}
