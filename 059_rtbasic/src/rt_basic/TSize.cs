/*
 * Two ints laid out in order, eight bytes, packed to one-byte alignment.
 */
using System.Runtime.InteropServices;

namespace rt_basic
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TSize
    {
        public int cx;
        public int cy;
    }
}
