/*
 * Holds two edge indices as sequential, unpadded ints for native interop.
 */
using System.Runtime.InteropServices;

namespace RT_PolyShapeUtils_Interfaces
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TIntersectedEdgesIndexPair
    {
        public int First;
        public int Second;
    }
}
