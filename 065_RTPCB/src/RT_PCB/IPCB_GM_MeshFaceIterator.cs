/*
 * Declares a COM interface, bound to its native counterpart by the GUID and the IUnknown layout,
 * whose First and Next calls each hand back a simple-mesh interface pointer.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("37310998-5A42-4897-A365-83990565B90E")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_MeshFaceIterator {
        #region		methods
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_3DSimpleMesh First();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_3DSimpleMesh Next();
        #endregion		methods
    }
}
