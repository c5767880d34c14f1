/*
 * Exposes native 3D mesh data over COM. IPCB_GM_3DBodyVertices returns one vertex per call with a
 * float position, four normal bytes and four colour bytes. IPCB_GM_3DSimpleMesh gives a float
 * colour, a count from GetState_Count, vertices with float positions and normals, and face axes
 * read as pairs of float points counted by AxisCount.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    //--
    
    [ ComVisible(true),
      Guid("2E7B2761-39FF-4A68-9B85-B0BB525050FE"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_3DBodyVertices
    {
        /// <summary>
        /// Normals and colours arrive as bytes here, not as floats the way the simple mesh below
        /// returns them.
        /// </summary>
        void GetItem([In] int argIndex,
                     out float argx, out float argy, out float argz,
                     out byte argNX, out byte argNY, out byte argNZ, out byte argNW,
                     out byte argr, out byte argg, out byte argb, out byte arg);
    }

    //--

    [ ComVisible(true),
      Guid("E7AB1596-FF2B-446B-B470-682B95451DFD"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_3DSimpleMesh
    {
        void GetColor(out float argr, out float argg, out float argb, out float arg);
        int GetState_Count(  );
        void GetVertex (int argPos,
                    out float argx, out float argy,out float argz,
                    out float argNX, out float argNY, out float argNZ);
        int AxisCount();
        void GetFaceAxes (int argIndex, 
                  out float argxisX1, out float argxisY1, out float argxisZ1,
                  out float argxisX2, out float argxisY2, out float argxisZ2);
    }
}
