/*
 * Stroke from (X1, Y1) to (X2, Y2), stored as four ints in sixteen bytes.
 */
using System.Runtime.InteropServices;

namespace Pcbtypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TStrokeRecord
    {
        public int X1;
        public int Y1;
        public int X2;
        public int Y2;
    }
}
