/*
 * Nine packed floats ordered by first index, then second: f00, f01 and f02 come first, then f10
 * and so on up to f22.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPCB_GM_Mat3
    {
        public float f00;
        public float f01;
        public float f02;
        public float f10;
        public float f11;
        public float f12;
        public float f20;
        public float f21;
        public float f22;
    }
}
