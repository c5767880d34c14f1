using System.Runtime.InteropServices;

namespace Pcbtypes
{
    /// <summary>
    /// Interop copy of RT_PCB.TCoordPoint: x then y, as int board coordinates, in this order.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TCoordPoint
    {
        public int x;
        public int y;
    }
}
