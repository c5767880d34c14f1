/*
 * Reads a custom relief value through a double and an int laid over the same memory, and compares
 * wrappers by index plus a small parameter tolerance.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Pcb
{
    [StructLayout(LayoutKind.Explicit, Pack = 1)]
    public struct CustomReliefWrapper
    {
        [FieldOffset(0)]
        public double Parameter;
        [FieldOffset(8)]
        public int Index;
        /// <summary>
        /// Value starts at offset 0, so it shares its leading bytes with Parameter.
        /// </summary>
        [FieldOffset(0)]
        public global::PcbCustomReliefDefs.TCustomRelief Value;

        public static bool operator ==(CustomReliefWrapper a, CustomReliefWrapper b)
        {
            // Parameters 1.0 and 1.0005 with the same Index compare equal.
            return a.Index == b.Index && Math.Abs(a.Parameter - b.Parameter) <= 0.001;
        }

        public static bool operator !=(CustomReliefWrapper a, CustomReliefWrapper b)
        {
            return !(a == b);
        }
        public override bool Equals(object obj)
        {
            return obj is CustomReliefWrapper && this==(CustomReliefWrapper)obj;
        }

        /// <summary>
        /// Only Index is hashed, so wrappers equal under the tolerance get equal hashes.
        /// </summary>
        public override int GetHashCode() => Index.GetHashCode();
    }
}
