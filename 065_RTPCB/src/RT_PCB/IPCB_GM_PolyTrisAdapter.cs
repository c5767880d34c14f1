/*
 * Declares a COM interface pairing a vertex count and getter with counted outline-index and
 * cap-index getters.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("18636B28-23AF-421C-A829-BB69276F7740")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GM_PolyTrisAdapter {
        #region		methods
        int VertexCount();
        /// <summary>
        /// Vertex returns integer coordinates, unlike the float vertices that IPCB_GM_Poly exposes.
        /// </summary>
        void Vertex(int argIdx, out int argx, out int argy);
        int Outline_IndexCount();
        int Outline_Index(int argIdx);
        int Cap_IndexCount();
        int Cap_Index(int argIdx);
        #endregion		methods
    }
}
