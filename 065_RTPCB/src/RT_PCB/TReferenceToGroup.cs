/*
 * Links a primitive's key to its group's key. Two 8-byte keys of ints need no padding, making 16
 * bytes.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TReferenceToGroup
    {
        public TPrimitiveKey Prim;
        public TPrimitiveKey PrimGroup;
    }
}
