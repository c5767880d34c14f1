/*
 * One stroke as start point x1,y1 and end point x2,y2, four ints making 16 bytes.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TStrokeRecord
    {
        public int x1;
        public int y1;
        public int x2;
        public int y2;
    }
}
