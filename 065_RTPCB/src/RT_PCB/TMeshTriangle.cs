/*
 * One mesh triangle, given as three integer indices, Ind1 to Ind3.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TMeshTriangle
    {
        public int Ind1;
        public int Ind2;
        public int Ind3;
    }
}
