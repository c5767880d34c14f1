/*
 * Pen settings struct of two int fields, eight bytes in sequential layout.
 */
using System.Runtime.InteropServices;

namespace Pcbtypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TPlotterPen
    {
        public int Speed;
        public int Thickness;
    }
}
