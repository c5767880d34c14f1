/*
 * Vertex of two double coordinates, sixteen bytes in sequential layout.
 */
using System.Runtime.InteropServices;

namespace Pcbtypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TRegionVertex
    {
        public double x;
        public double y;
    }
}
