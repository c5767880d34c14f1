/*
 * Reads a contour vertex by vertex: VertexCount gives how many there are, and Vertex returns one
 * point's integer x and y through out parameters.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace RT_PCB
{
    //-- "IPCB_GM_ContourAdapter Interface"
    [ ComVisible(true),
      Guid("0A0A60D3-E7A3-44C9-A20C-DC9C3B916910"),
      InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ] public interface IPCB_GM_ContourAdapter
    {
        int VertexCount();
        void Vertex(int argIdx, out int argx, out int argy);
    }
}
