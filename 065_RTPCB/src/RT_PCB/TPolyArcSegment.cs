/*
 * A packed segment made of start and stop points followed by an integer H.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPolyArcSegment
    {
        public TCoordPoint Start;
        public TCoordPoint Stop;
        public int H;
    }
}
