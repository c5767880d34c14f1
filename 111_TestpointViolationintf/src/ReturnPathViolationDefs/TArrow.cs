/*
 * Holds a coordinate line plus three point wrappers in a byte-packed, sequential layout for
 * unmanaged marshaling.
 */
using System.Runtime.InteropServices;

namespace ReturnPathViolationDefs
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TArrow
    {
        public RT_PCB.TCoordLine ArrowLine;
        /// <summary>
        /// Marshaled inline as a fixed run of three elements rather than as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public RT_PCB.TCoordPointWrapper[] VPoints;
    };
}
