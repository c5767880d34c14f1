/*
 * Holds sixteen floats marshaled inline as one fixed-length array, so the struct's native size
 * stays constant.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [StructLayout(LayoutKind.Sequential, Pack = 8)]
    public struct TMatrixData
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public float[] f;
    }
}
