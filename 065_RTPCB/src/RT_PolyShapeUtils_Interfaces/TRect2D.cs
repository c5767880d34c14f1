/*
 * A rectangle of four doubles in the fixed order MinX, MinY, MaxX, MaxY.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TRect2D
    {
        public double MinX;
        public double MinY;
        public double MaxX;
        public double MaxY;
    }
}
