/*
 * Stores a set of TPackageCompareOption values as packed bits in RawData and gives it set algebra,
 * membership tests and value equality, with every bit operation handed to SetConverter from Basic.
 * Each operator starts from a new struct and has SetConverter write its RawData by ref. Copying
 * this struct copies only the array reference, so copies start out holding the same bytes.
 */
using Basic;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    public struct TPackageCompareOptionSet
    {
        /// <summary>
        /// Marshalled inline as exactly one byte, room for 8 member bits, with no pointer on the
        /// native side.
        /// </summary>
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        /// <summary>
        /// Packs the given options through SetToByteArray; a call with no arguments passes an empty
        /// array, not null.
        /// </summary>
        public TPackageCompareOptionSet(params TPackageCompareOption[] values)
        {
            RawData = SetConverter<TPackageCompareOption>.SetToByteArray(values);
        }

        /// <summary>
        /// The new set takes the wrapper's byte array itself, not a copy, so both refer to the same
        /// bytes.
        /// </summary>
        public static implicit operator TPackageCompareOptionSet(SetWrapper<TPackageCompareOption> source)
        {
            var Result = new TPackageCompareOptionSet();
            Result.RawData = source.RawData;
            return Result;
        }

        public static bool operator ==(TPackageCompareOptionSet left, TPackageCompareOptionSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TPackageCompareOptionSet left, TPackageCompareOptionSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// A new default struct has null RawData; +, - and * each let SetConverter's Union, Except
        /// or Intersect supply that array through the ref argument.
        /// </summary>
        public static TPackageCompareOptionSet operator +(TPackageCompareOptionSet left, TPackageCompareOptionSet right)
        {
            TPackageCompareOptionSet Result = new TPackageCompareOptionSet();
            SetConverter<TPackageCompareOption>.Union(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TPackageCompareOptionSet operator -(TPackageCompareOptionSet left, TPackageCompareOptionSet right)
        {
            TPackageCompareOptionSet Result = new TPackageCompareOptionSet();
            SetConverter<TPackageCompareOption>.Except(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TPackageCompareOptionSet operator *(TPackageCompareOptionSet left, TPackageCompareOptionSet right)
        {
            TPackageCompareOptionSet Result = new TPackageCompareOptionSet();
            SetConverter<TPackageCompareOption>.Intersect(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public void Set(TPackageCompareOption value)
        {
            SetConverter<TPackageCompareOption>.SetValue(value, ref RawData);
        }

        public void Unset(TPackageCompareOption value)
        {
            SetConverter<TPackageCompareOption>.UnsetValue(value, ref RawData);
        }

        public TPackageCompareOption[] GetValues()
        {
            return SetConverter<TPackageCompareOption>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TPackageCompareOption value)
        {
            return SetConverter<TPackageCompareOption>.ContainsValue((Byte)value, RawData);
        }

        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is TPackageCompareOptionSet && Equals((TPackageCompareOptionSet)obj);
        }

        /// <summary>
        /// Two sets match only if both have RawData, so an unallocated set,
        /// default(TPackageCompareOptionSet) included, is unequal to everything, even another
        /// unallocated one, and == on two defaults is false.
        /// </summary>
        public bool Equals(TPackageCompareOptionSet value)
        {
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

            // Folds the bytes from seed 495, multiplying by 397 and xoring each byte: RawData {5}
            // gives 495*397 = 196515, then 196515 ^ 5 = 196518. Equal bytes always give equal
            // hashes, which keeps this consistent with Equals.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public bool Allocated => RawData != null;

        /// <summary>
        /// Only reached from Equals once both arrays are known to be non-null; the length check
        /// comes first so value[index] never reads past the end of value.
        /// </summary>
        private bool RawDataEquals(Byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }

            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
