/*
 * One mesh vertex, stored as three single-precision coordinates: x, y and z.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TMeshVertex
    {
        public float x;
        public float y;
        public float z;
    }
}
