/*
 * Declares an IUnknown-based COM interface with two calls: FaceIterator returns a face iterator
 * interface, and GetState_Name returns a marshaled string.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("99FA5EE9-992D-4DE2-8420-1C8339F0CEE1")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_MeshPart {
        #region		methods
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_MeshFaceIterator FaceIterator();
        string GetState_Name();
        #endregion		methods
    }
}
