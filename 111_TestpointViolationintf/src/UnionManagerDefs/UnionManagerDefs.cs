/*
 * Declares an empty Consts class and TEnumUnionContentOptionSet, which keeps a set of
 * TEnumUnionContentOption values in a byte array marshaled inline as one byte. The constructor,
 * Set, Unset, GetValues and ContainsValue route through SetConverter. Equality, the == and !=
 * operators and GetHashCode work on RawData alone.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;
using Basic;

namespace UnionManagerDefs
{
    public class Consts
    {
    }

    public struct TEnumUnionContentOptionSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        /// <summary>
        /// params lets callers list options inline; called with no arguments, RawData becomes
        /// whatever SetConverter makes of an empty array.
        /// </summary>
        public TEnumUnionContentOptionSet(params TEnumUnionContentOption[] values)
        {
            RawData = SetConverter<TEnumUnionContentOption>.SetToByteArray(values);
        }

        public static implicit operator TEnumUnionContentOptionSet(SetWrapper<TEnumUnionContentOption> source)
        {
            TEnumUnionContentOptionSet result = new TEnumUnionContentOptionSet();
            result.RawData = source.RawData;
            return result;
        }

        /// <summary>
        /// Goes through Equals, so if either side has null RawData this returns false and !=
        /// returns true.
        /// </summary>
        public static bool operator ==(TEnumUnionContentOptionSet left, TEnumUnionContentOptionSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TEnumUnionContentOptionSet left, TEnumUnionContentOptionSet right)
        {
            return !left.Equals(right);
        }

        public void Set(TEnumUnionContentOption value)
        {
            SetConverter<TEnumUnionContentOption>.SetValue(value, ref RawData);
        }

        public void Unset(TEnumUnionContentOption value)
        {
            SetConverter<TEnumUnionContentOption>.UnsetValue(value, ref RawData);
        }

        public TEnumUnionContentOption[] GetValues()
        {
            return SetConverter<TEnumUnionContentOption>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TEnumUnionContentOption value)
        {
            return SetConverter<TEnumUnionContentOption>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return (obj is TEnumUnionContentOptionSet) && Equals((TEnumUnionContentOptionSet)obj);
        }

        public bool Equals(TEnumUnionContentOptionSet value)
        {
            if (!Allocated || !value.Allocated)
            {
                return false;
            }
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            // Unallocated sets all hash to 0, which keeps hashing defined even though Equals
            // treats them as unequal.
            if (!Allocated)
            {
                return 0;
            }
            return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ (byte)item));
        }

        public bool Allocated { get { return (RawData != null); } }

        /// <summary>
        /// Called only after both arrays are known to be non-null; unequal lengths fail at once,
        /// before the indexed lookup could run past the end of value.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            return !RawData.Where((item, index) => !Equals(item, (value[index]))).Any();
        }
    }

}
