/*
 * A teardrop's length and width as two packed doubles, 16 bytes.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct TTeardropObjectSize
    {
        public double Length;
        public double Width;
    }
}
