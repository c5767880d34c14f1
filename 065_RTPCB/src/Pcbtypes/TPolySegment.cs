/*
 * Packed segment record: with Pack = 1, Kind takes one byte, the five ints follow at offsets 1 to
 * 20, and the two doubles sit at 21 and 29, 37 bytes in all.
 */
using System.Runtime.InteropServices;

namespace Pcbtypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPolySegment
    {
        public TPolySegmentType Kind;
        public int vx;
        public int vy;
        public int cx;
        public int cy;
        public int Radius;
        public double Angle1;
        public double Angle2;
    }
}
