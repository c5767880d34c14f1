using System;
using System.Runtime.InteropServices;

namespace Basic
{
    /// <summary>
    /// A PCB layer identifier: one 32-bit value read as a whole (ID, Ord) or by its parts. Byte 0 is
    /// Species; bytes 2 and 3 form Flags, with Genus the low byte and Family the high byte. In the
    /// old numbering Flags is 0 and ID holds a TV6_Layer value; the extended numbering marks the
    /// kind in Flags (or Family) and keeps the layer index in the low word.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Pack = 1, Size = 4)]
    public struct TV7_Layer
    {
        [FieldOffset(0)]
        public uint ID;

        /// <summary>
        /// The same four bytes as ID; callers take the layer index from its low 16 bits.
        /// </summary>
        [FieldOffset(0)]
        public uint Ord;

        [FieldOffset(0)]
        public byte Species;

        /// <summary>
        /// The layer index: the low 16 bits of ID.
        /// </summary>
        [FieldOffset(0)]
        public ushort N;

        /// <summary>
        /// The same byte as Species: the layer in the old numbering, where Flags is 0.
        /// </summary>
        [FieldOffset(0)]
        public byte DEBUGV6LAYER;

        /// <summary>
        /// The bytes above DEBUGV6LAYER: both zero when the layer is one of the old numbering.
        /// </summary>
        [FieldOffset(1)]
        public byte DEBUGV6LAYERVALIDIFZERO1;

        [FieldOffset(2)]
        public ushort DEBUGV6LAYERVALIDIFZERO2;

        [FieldOffset(2)]
        public ushort Flags;

        [FieldOffset(2)]
        public byte Genus;

        [FieldOffset(3)]
        public byte Family;
    }
}
