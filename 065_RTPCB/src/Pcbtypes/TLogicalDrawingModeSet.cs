/*
 * Holds a set of TLogicalDrawingMode values packed as bytes in RawData, which is marshalled as a
 * one-byte inline array so the set can cross into unmanaged code. Construction, union, difference,
 * intersection, adding, removing, listing and membership tests all hand RawData to
 * Basic.SetConverter, which does the packing. Equality and hashing read the bytes directly, and a
 * set whose RawData is null counts as unallocated and equals nothing, itself included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Pcbtypes;
namespace Pcbtypes
{
    public struct TLogicalDrawingModeSet
    {
        /// <summary>
        /// The unmanaged form of this field is one byte wide, whatever length the managed array
        /// has.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        public TLogicalDrawingModeSet(params TLogicalDrawingMode[] values)
        {
            // With no arguments, params passes an empty array, so the converter builds the empty
            // set.
            this.RawData = (byte[])Basic.SetConverter<TLogicalDrawingMode>.SetToByteArray(values);
        }

        public static implicit operator TLogicalDrawingModeSet(
          Basic.SetWrapper<TLogicalDrawingMode> source)
        {
            return new TLogicalDrawingModeSet()
            {
                RawData = (byte[])source.RawData
            };
        }

        /// <summary>
        /// Equals needs both sides allocated, so two default-constructed sets give false here and
        /// true for !=.
        /// </summary>
        public static bool operator ==(TLogicalDrawingModeSet left, TLogicalDrawingModeSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TLogicalDrawingModeSet left, TLogicalDrawingModeSet right)
        {
            return !left.Equals(right);
        }

        public static TLogicalDrawingModeSet operator +(
          TLogicalDrawingModeSet left,
          TLogicalDrawingModeSet right)
        {
            // The new struct starts with null RawData, and Union writes the combined bytes into it
            // through the ref argument.
            TLogicalDrawingModeSet logicalDrawingModeSet = new TLogicalDrawingModeSet();
            Basic.SetConverter<TLogicalDrawingMode>.Union(ref logicalDrawingModeSet.RawData, left.RawData, right.RawData);
            return logicalDrawingModeSet;
        }

        public static TLogicalDrawingModeSet operator -(
          TLogicalDrawingModeSet left,
          TLogicalDrawingModeSet right)
        {
            TLogicalDrawingModeSet logicalDrawingModeSet = new TLogicalDrawingModeSet();
            Basic.SetConverter<TLogicalDrawingMode>.Except(ref logicalDrawingModeSet.RawData, left.RawData, right.RawData);
            return logicalDrawingModeSet;
        }

        public static TLogicalDrawingModeSet operator *(
          TLogicalDrawingModeSet left,
          TLogicalDrawingModeSet right)
        {
            TLogicalDrawingModeSet logicalDrawingModeSet = new TLogicalDrawingModeSet();
            Basic.SetConverter<TLogicalDrawingMode>.Intersect(ref logicalDrawingModeSet.RawData, left.RawData, right.RawData);
            return logicalDrawingModeSet;
        }

        public void Set(TLogicalDrawingMode value)
        {
            Basic.SetConverter<TLogicalDrawingMode>.SetValue(value, ref this.RawData);
        }

        public void Unset(TLogicalDrawingMode value)
        {
            Basic.SetConverter<TLogicalDrawingMode>.UnsetValue(value, ref this.RawData);
        }

        public TLogicalDrawingMode[] GetValues()
        {
            return Basic.SetConverter<TLogicalDrawingMode>.ByteArrayToSet(this.RawData);
        }

        public bool ContainsValue(TLogicalDrawingMode value)
        {
            // The enum is cast to its byte value, so the lookup works on the numeric member value.
            return Basic.SetConverter<TLogicalDrawingMode>.ContainsValue((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is TLogicalDrawingModeSet && this.Equals((TLogicalDrawingModeSet)obj);
        }

        public bool Equals(TLogicalDrawingModeSet value)
        {
            // Both null checks must come first because RawDataEquals indexes both arrays without
            // testing them.
            return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            // The seed 495 is multiplied by 397 and then XORed with each byte in turn, since *
            // binds tighter than ^; for RawData {3}, 495*397 = 196515, and 196515 ^ 3 = 196512.
            return this.Allocated ? ((IEnumerable<byte>)this.RawData).Aggregate<byte, int>(495, (Func<int, byte, int>)((current, item) => current * 397 ^ (int)item)) : 0;
        }

        public bool Allocated
        {
            get
            {
                return this.RawData != null;
            }
        }

        private bool RawDataEquals(byte[] value)
        {
            // The length check runs first so value[index] stays in range, and Any stops at the
            // first index where the bytes differ.
            return this.RawData.Length == value.Length && !((IEnumerable<byte>)this.RawData).Where<byte>((Func<byte, int, bool>)((item, index) => (int)item != (int)value[index])).Any<byte>();
        }
    }
}
