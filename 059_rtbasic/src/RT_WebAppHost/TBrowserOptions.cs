/*
 * Represents a set of TBrowserOptionsValues as a byte array marshalled inline at a fixed size of
 * one byte. Construction, union, difference, intersection, membership and listing all go through
 * SetConverter, while equality and hashing work on the bytes directly. A null RawData counts as
 * unallocated: such a value equals nothing, not even another unallocated value, and its hash is 0.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace RT_WebAppHost // from RT_WebAppHost.pas
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TBrowserOptions
    {
        // replaced `Set of TBrowserOptionsValues` by a byte[] in which every byte is (should be) replaced by an enum

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        public TBrowserOptions(params TBrowserOptionsValues[] values)
        {
            RawData = SetConverter<TBrowserOptionsValues>.SetToByteArray(values);
        }

        public static implicit operator TBrowserOptions(SetWrapper<TBrowserOptionsValues> source)
        {
            return new TBrowserOptions() { RawData = source.RawData };
        }

        /// <summary>
        /// Delegates to Equals, so two default values with null RawData compare unequal, and !=
        /// returns true for them.
        /// </summary>
        public static bool operator ==(TBrowserOptions left, TBrowserOptions right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TBrowserOptions left, TBrowserOptions right)
        {
            return !left.Equals(right);
        }

        public static TBrowserOptions operator +(TBrowserOptions left, TBrowserOptions right)
        {
            // Each operator starts from a default result whose RawData is null and lets
            // SetConverter fill it through the ref argument.
            var result = new TBrowserOptions();
            SetConverter<TBrowserOptionsValues>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TBrowserOptions operator -(TBrowserOptions left, TBrowserOptions right)
        {
            var result = new TBrowserOptions();
            SetConverter<TBrowserOptionsValues>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TBrowserOptions operator *(TBrowserOptions left, TBrowserOptions right)
        {
            var result = new TBrowserOptions();
            SetConverter<TBrowserOptionsValues>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Passes RawData by ref, so SetConverter may change the bytes in place or replace the
        /// array.
        /// </summary>
        public void Set(TBrowserOptionsValues value)
        {
            SetConverter<TBrowserOptionsValues>.SetValue(value, ref RawData);
        }

        public void Unset(TBrowserOptionsValues value)
        {
            SetConverter<TBrowserOptionsValues>.UnsetValue(value, ref RawData);
        }

        public TBrowserOptionsValues[] GetValues()
        {
            return SetConverter<TBrowserOptionsValues>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TBrowserOptionsValues value)
        {
            // The enum is cast to byte, so SetConverter tests the enum's underlying value.
            return SetConverter<TBrowserOptionsValues>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return obj is TBrowserOptions && Equals((TBrowserOptions)obj);
        }

        public bool Equals(TBrowserOptions value)
        {
            // If either side is unallocated the result is false, before any bytes are compared.
            if (!Allocated || !value.Allocated)
            {
                return false;
            }
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated)
            {
                return 0;
            }
            // Folds the bytes into a hash from a seed of 495. For a single byte 3, 495*397 =
            // 196515, and 196515 ^ 3 = 196512.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public bool Allocated
        {
            get
            {
                return RawData != null;
            }
        }

        private bool RawDataEquals(byte[] value)
        {
            // Arrays of different lengths are unequal even if the extra bytes are zero. Otherwise
            // any differing index makes Any true and the result false.
            if (RawData.Length != value.Length)
            {
                return false;
            }

            return !RawData
                    .Where((item, index) => item != value[index])
                    .Any();
        }
    }
}
