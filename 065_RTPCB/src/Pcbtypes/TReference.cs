/*
 * Sequential record pairing a native pointer, Prim, with a point and an int Anchor.
 */
using System;
using System.Runtime.InteropServices;

namespace Pcbtypes
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TReference
    {
        public IntPtr Prim;
        public TCoordPoint Point;
        public int Anchor;
    }
}
