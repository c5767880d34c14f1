/*
 * One plotter pen's speed and thickness, stored as two sequential ints.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TPlotterPen
    {
        public int Speed;
        public int Thickness;
    }
}
