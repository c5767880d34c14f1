/*
 * Extends IPCB_CopperPolygon with counted, indexed getters for plain vertices, line indices, cap
 * indices and border vertices, plus per-vertex normals.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("C6195442-1641-4B36-B73A-8AF7A33B5A82")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_Poly : IPCB_CopperPolygon {
        #region		methods
        /// <summary>
        /// Method order fixes each call's vtable slot on an IUnknown interface, so entries must not
        /// be reordered or have others inserted between them.
        /// </summary>
        int VertexCount();
        void GetVertex([In] int argIndex, out float argCoordX, out float argCoordY);
        int LineIndexCount();
        int GetLineIndex([In] int argIndex);
        int CapIndexCount();
        int GetCapIndex([In] int argIndex);
        int BorderVertexCount();
        /// <summary>
        /// Border vertices return float coordinates together with a normal packed as three single
        /// bytes, the same byte form GetVertexNormal uses.
        /// </summary>
        void GetBorderVertex([In] int argIndex, out float argCoordX, out float argCoordY, out byte argNormalX, out byte argNormalY, out byte argNormalZ);
        void GetVertexNormal([In] int argIndex, out byte argNormalX, out byte argNormalY, out byte argNormalZ);
        #endregion		methods
    }
}
