/*
 * Defines the event record passed by value to change processors and managers: a UInt16 ID and
 * three pointers.
 */
using System;
using System.Runtime.InteropServices;

namespace EventHandlerInterfaceDecl
{
    /// <summary>
    /// Sequential layout puts ID at offset 0. After padding, Source sits at offset 8 on 64-bit and
    /// offset 4 on 32-bit, giving sizes of 32 and 16 bytes.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 8)]
    public struct TNewPCBEvent
    {
        public System.UInt16 ID;
        public System.IntPtr Source;
        public System.IntPtr Destination;
        public System.IntPtr Parameter;
    }
}
