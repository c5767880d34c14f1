/*
 * A value type holding a set of TClassificationField values as a raw byte array, marshalled inline
 * as exactly two bytes. Each set operation, membership test and conversion is handed to
 * SetConverter<TClassificationField>, which reads or writes RawData. The operators +, - and *
 * build a fresh result whose array SetConverter fills from both operands. Equality compares the
 * bytes one by one.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace RT_PCB
{
    public struct TClassificationFieldSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] RawData;

        /// <summary>
        /// SetConverter turns the given values into the byte form.
        /// </summary>
        public TClassificationFieldSet(params TClassificationField[] values)
        {
            RawData = SetConverter<TClassificationField>.SetToByteArray(values);
        }

        public static implicit operator TClassificationFieldSet(SetWrapper<TClassificationField> source)
        {
            return new TClassificationFieldSet {RawData = source.RawData};
        }

        public static bool operator ==(TClassificationFieldSet left, TClassificationFieldSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TClassificationFieldSet left, TClassificationFieldSet right)
        {
            return !left.Equals(right);
        }

        public static TClassificationFieldSet operator +(TClassificationFieldSet left, TClassificationFieldSet right)
        {
            // RawData starts as null here and is passed by ref so SetConverter can fill it.
            TClassificationFieldSet result = new();
            SetConverter<TClassificationField>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TClassificationFieldSet operator -(TClassificationFieldSet left, TClassificationFieldSet right)
        {
            TClassificationFieldSet result = new();
            SetConverter<TClassificationField>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TClassificationFieldSet operator *(TClassificationFieldSet left, TClassificationFieldSet right)
        {
            TClassificationFieldSet result = new();
            SetConverter<TClassificationField>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TClassificationField value)
        {
            // RawData is passed by ref, so SetConverter may create or replace the array.
            SetConverter<TClassificationField>.SetValue(value, ref RawData);
        }

        public void Unset(TClassificationField value)
        {
            SetConverter<TClassificationField>.UnsetValue(value, ref RawData);
        }

        public TClassificationField[] GetValues()
        {
            return SetConverter<TClassificationField>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TClassificationField value)
        {
            return SetConverter<TClassificationField>.ContainsValue((byte) value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is TClassificationFieldSet && Equals((TClassificationFieldSet) obj);
        }

        public bool Equals(TClassificationFieldSet value)
        {
            // A set whose RawData is null never equals anything, not even another such set.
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

            // Since * binds tighter than ^, each step multiplies, then XORs the byte; for bytes
            // {1, 2}: 495*397=196515, ^1 gives 196514, then *397 = 78016058, ^2 gives 78016056.
            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(byte[] value)
        {
            // Arrays of different lengths are unequal before any element is indexed, so
            // value[index] stays in range.
            if (RawData.Length != value.Length)
            {
                return false;
            }

            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
