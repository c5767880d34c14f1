/*
 * Packs a tail node, a native edge handle and a length without padding for interop.
 */
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace ConnectivityGraphDefs
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TChainLink
    {
        public TNode Tail;
        public nint Edge;
        public double Length;
    }
}
