/*
 * X and Y doubles kept in declared order with 8-byte packing, so the marshalled layout is fixed.
 */
using System.Runtime.InteropServices;

namespace BasicTypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TCoord
    {
        public double X;
        public double Y;
    }
}
