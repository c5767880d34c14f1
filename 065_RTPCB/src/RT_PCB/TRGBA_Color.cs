/*
 * Holds a colour as four packed bytes in red, green, blue, alpha order, 4 bytes in total.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TRGBA_Color
    {
        public byte r;
        public byte g;
        public byte b;
        public byte a;
    }
}
