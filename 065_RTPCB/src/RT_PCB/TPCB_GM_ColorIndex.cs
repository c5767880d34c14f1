/*
 * Two packed 16-bit values, x then y, with no padding between them.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TPCB_GM_ColorIndex
    {
        public short x;
        public short y;
    }
}
