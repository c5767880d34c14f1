/*
 * Value struct pairing a native-sized integer handle, a coordinate point and an integer.
 */
using System;

namespace DimenObjDefs
{
    public struct TReference
    {
        public nint Prim;
        public RT_PCB.TCoordPointWrapper Point;
        public int Anchor;
    }
}
