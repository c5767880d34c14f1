/*
 * Declares a COM interface that looks up or obtains IPCB_GM_Poly objects by an IPCB_GM_Bytes key,
 * and offers BeginMTTriangulation and EndMTTriangulation calls that take no arguments.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("5AA1C28D-D3D0-47EC-BA2C-6355092CE140")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_PolygonMap {
        #region		methods
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_Poly TryGetPoly([In, MarshalAs(UnmanagedType.Interface)] IPCB_GM_Bytes argKey);
        /// <summary>
        /// arggpcPoly crosses as a raw IntPtr with no marshaling, and the Mat3 struct is passed by
        /// value with [In], so only the caller's copy is sent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_Poly ObtainPoly([In, MarshalAs(UnmanagedType.Interface)] IPCB_GM_Bytes argKey, IntPtr arggpcPoly, [In] TPCB_GM_Mat3 argUnTransform);
        /// <summary>
        /// This form takes the polygon as an IPCB_GM_TriangulatedPolyAdapter interface instead of a
        /// raw pointer, with the same key and Mat3 arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GM_Poly ObtainPoly_Triangulated([In, MarshalAs(UnmanagedType.Interface)] IPCB_GM_Bytes argKey, [In, MarshalAs(UnmanagedType.Interface)] IPCB_GM_TriangulatedPolyAdapter argPoly, [In] TPCB_GM_Mat3 argUnTransform);
        void BeginMTTriangulation();
        void EndMTTriangulation();
        #endregion		methods
    }
}
