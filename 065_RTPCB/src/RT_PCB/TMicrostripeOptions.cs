/*
 * Two double miter values, inside and outside, laid out sequentially for interop.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TMicrostripeOptions
    {
        public double InsideMiter;
        public double OutsideMiter;
    }
}
