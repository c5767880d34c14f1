/*
 * Wraps a set of TTestpointAllowedSide values in a byte array, RawData, that is marshalled inline
 * as one byte for unmanaged calls. Packing, the +, - and * set operators, Set, Unset, GetValues
 * and ContainsValue all delegate to Basic.SetConverter with RawData passed in or by ref. Equality
 * and hashing compare raw bytes, and a null RawData marks the set as unallocated, so it is unequal
 * even to itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Pcbtypes;
namespace Pcbtypes
{
    public struct TTestpointAllowedSideSet
    {
        /// <summary>
        /// The marshaller treats this as a fixed one-element byte array in the unmanaged layout.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        public TTestpointAllowedSideSet(params TTestpointAllowedSide[] values)
        {
            this.RawData = (byte[])Basic.SetConverter<TTestpointAllowedSide>.SetToByteArray(values);
        }

        public static implicit operator TTestpointAllowedSideSet(
          Basic.SetWrapper<TTestpointAllowedSide> source)
        {
            return new TTestpointAllowedSideSet()
            {
                RawData = (byte[])source.RawData
            };
        }

        /// <summary>
        /// An unallocated operand makes this false, even when both sides are default structs.
        /// </summary>
        public static bool operator ==(TTestpointAllowedSideSet left, TTestpointAllowedSideSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TTestpointAllowedSideSet left, TTestpointAllowedSideSet right)
        {
            return !left.Equals(right);
        }

        public static TTestpointAllowedSideSet operator +(
          TTestpointAllowedSideSet left,
          TTestpointAllowedSideSet right)
        {
            // RawData is null until Union fills it through ref from the two operand arrays; the
            // same pattern serves - and * below.
            TTestpointAllowedSideSet allowedSideSet = new TTestpointAllowedSideSet();
            Basic.SetConverter<TTestpointAllowedSide>.Union(ref allowedSideSet.RawData, left.RawData, right.RawData);
            return allowedSideSet;
        }

        public static TTestpointAllowedSideSet operator -(
          TTestpointAllowedSideSet left,
          TTestpointAllowedSideSet right)
        {
            TTestpointAllowedSideSet allowedSideSet = new TTestpointAllowedSideSet();
            Basic.SetConverter<TTestpointAllowedSide>.Except(ref allowedSideSet.RawData, left.RawData, right.RawData);
            return allowedSideSet;
        }

        public static TTestpointAllowedSideSet operator *(
          TTestpointAllowedSideSet left,
          TTestpointAllowedSideSet right)
        {
            TTestpointAllowedSideSet allowedSideSet = new TTestpointAllowedSideSet();
            Basic.SetConverter<TTestpointAllowedSide>.Intersect(ref allowedSideSet.RawData, left.RawData, right.RawData);
            return allowedSideSet;
        }

        public void Set(TTestpointAllowedSide value)
        {
            // Set and Unset pass RawData by ref, so the converter can change or replace the array
            // held by this struct instance.
            Basic.SetConverter<TTestpointAllowedSide>.SetValue(value, ref this.RawData);
        }

        public void Unset(TTestpointAllowedSide value)
        {
            Basic.SetConverter<TTestpointAllowedSide>.UnsetValue(value, ref this.RawData);
        }

        public TTestpointAllowedSide[] GetValues()
        {
            return Basic.SetConverter<TTestpointAllowedSide>.ByteArrayToSet(this.RawData);
        }

        public bool ContainsValue(TTestpointAllowedSide value)
        {
            // The byte cast means membership is tested by the enum's underlying number.
            return Basic.SetConverter<TTestpointAllowedSide>.ContainsValue((byte)value, this.RawData);
        }

        public override bool Equals(object obj)
        {
            return obj != null && obj is TTestpointAllowedSideSet && this.Equals((TTestpointAllowedSideSet)obj);
        }

        public bool Equals(TTestpointAllowedSideSet value)
        {
            // Allocation is checked before RawDataEquals, which would otherwise read a null array.
            return this.Allocated && value.Allocated && this.RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            // An unallocated set hashes to 0. Otherwise the hash folds each byte as current*397 ^
            // byte from 495, so for {3} the result is 196515 ^ 3 = 196512.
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
            // Equal lengths are required before the indexed comparison, so value[index] cannot run
            // past the end. One mismatched byte ends the scan.
            return this.RawData.Length == value.Length && !((IEnumerable<byte>)this.RawData).Where<byte>((Func<byte, int, bool>)((item, index) => (int)item != (int)value[index])).Any<byte>();
        }
    }
}
