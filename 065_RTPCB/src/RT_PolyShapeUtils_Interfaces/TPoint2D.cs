/*
 * A 2D point of two doubles, X then Y, 16 bytes.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPoint2D
    {
        public double X;
        public double Y;
    }
}
