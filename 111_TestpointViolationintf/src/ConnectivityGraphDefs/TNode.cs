/*
 * Identifies a graph node by a board point and layer, packed without padding for interop.
 */
using RT_PCB;
using System.Runtime.InteropServices;

namespace ConnectivityGraphDefs
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TNode
    {
        public TCoordPointWrapper Point;
        public TV7_LayerWrapper Layer;
    }
}
