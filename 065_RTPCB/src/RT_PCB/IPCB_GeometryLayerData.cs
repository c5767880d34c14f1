/*
 * Declares a COM interface that reads per-layer geometry through paired count and indexed getter
 * calls for unis, arcs, polys and meshes. The uni, arc and poly calls are split by an argIsCutout
 * flag, and every getter returns its data through out parameters, including a color id interface.
 */
using Basic;
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Interfaces;

namespace RT_PCB {
    [ComVisible(true), Guid("87E3036C-164C-4702-B5E7-C8521B81AE3C")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_GeometryLayerData {
        #region		methods
        /// <summary>
        /// Unlike the I1-marshaled outs, argIsCutout carries no MarshalAs attribute, so it takes
        /// the default COM bool marshaling.
        /// </summary>
        int UniCount(bool argIsCutout);
        void Uni(bool argIsCutout, int argIndex, out float argPosX, out float argPosY, out float argDirX, out float argDirY, out float argSizeX, out float argSizeY, out float argRadius, out int argLowZ, out int argHighZ, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID);
        int ArcCount(bool argIsCutout);
        void Arc(bool argIsCutout, int argIndex, out float argCenterX, out float argCenterY, out float argngleStart, out float argngleEnd, out float argRadius, out float argWidth, out int argLowZ, out int argHighZ, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID);
        int PolyCount(bool argIsCutout);
        /// <summary>
        /// The nine floats argm00 to argm22 carry a 3×3 matrix whose first digit is the row,
        /// followed by the Z range and the color id.
        /// </summary>
        void Poly(bool argIsCutout, int argIndex, [MarshalAs(UnmanagedType.Interface)] out IPCB_CopperPolygon argCopperPoly, [MarshalAs(UnmanagedType.I1)] out bool argIsCore, [MarshalAs(UnmanagedType.I1)] out bool argOutline, out float argm00, out float argm01, out float argm02, out float argm10, out float argm11, out float argm12, out float argm20, out float argm21, out float argm22, out int argLowZ, out int argHighZ, [MarshalAs(UnmanagedType.Interface)] out IPCB_ColorID argColorID);
        int MeshCount();
        /// <summary>
        /// MeshCount takes no cutout flag; each mesh returns its source body, its texture and
        /// sixteen floats argm00 to argm33 forming a 4×4 matrix.
        /// </summary>
        void Mesh(int argIndex, [MarshalAs(UnmanagedType.Interface)] out IPCB_3DBody argSrcBody, [MarshalAs(UnmanagedType.Interface)] out IPCB_Texture argTexture, out float argm00, out float argm01, out float argm02, out float argm03, out float argm10, out float argm11, out float argm12, out float argm13, out float argm20, out float argm21, out float argm22, out float argm23, out float argm30, out float argm31, out float argm32, out float argm33);
        #endregion		methods
    }
}
