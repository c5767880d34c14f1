/*
 * Six packed floats: the minimum x, y and z, followed by the maximum x, y and z.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPCB_GM_AABB
    {
        public float minX;
        public float minY;
        public float MinZ;
        public float maxX;
        public float maxY;
        public float MaxZ;
    }    
}
