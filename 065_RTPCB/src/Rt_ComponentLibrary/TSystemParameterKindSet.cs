/*
 * Stores a set of TSystemParameterKind values as a byte array that can cross into unmanaged code,
 * with SetConverter doing all bit work. Values enter through the params constructor, the
 * SetWrapper conversion, or Set and Unset. The operators +, - and * each start a new struct with
 * null RawData and let SetConverter fill it by ref. Two sets are equal only when both arrays exist
 * and match byte for byte.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace Rt_ComponentLibrary
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TSystemParameterKindSet
    {
        /// <summary>
        /// Marshaled as an inline fixed array whose size is one byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        public TSystemParameterKindSet(params TSystemParameterKind[] values)
        {
            RawData = SetConverter<TSystemParameterKind>.SetToByteArray(values);
        }


        public static implicit operator TSystemParameterKindSet(SetWrapper<TSystemParameterKind> source)
        {
            // This conversion takes the wrapper's RawData as it is and does not run SetToByteArray
            // again.
            var result = new TSystemParameterKindSet() { RawData = source.RawData };

            return result;
        }

        public static bool operator ==(TSystemParameterKindSet left, TSystemParameterKindSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TSystemParameterKindSet left, TSystemParameterKindSet right)
        {
            return !left.Equals(right);
        }

        public static TSystemParameterKindSet operator +(TSystemParameterKindSet left, TSystemParameterKindSet right)
        {
            // The fresh struct has null RawData, so Union has to set the array through the ref
            // argument.
            TSystemParameterKindSet result = new TSystemParameterKindSet();

            SetConverter<TSystemParameterKind>.Union(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSystemParameterKindSet operator -(TSystemParameterKindSet left, TSystemParameterKindSet right)
        {
            TSystemParameterKindSet result = new TSystemParameterKindSet();

            // Except fills the result with the members of left that are not in right.
            SetConverter<TSystemParameterKind>.Except(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSystemParameterKindSet operator *(TSystemParameterKindSet left, TSystemParameterKindSet right)
        {
            TSystemParameterKindSet result = new TSystemParameterKindSet();

            SetConverter<TSystemParameterKind>.Intersect(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public void Set(TSystemParameterKind value)
        {
            // Passing RawData by ref lets SetValue allocate or swap the array, so this works on a
            // default struct too.
            SetConverter<TSystemParameterKind>.SetValue(value, ref RawData);
        }

        public void Unset(TSystemParameterKind value)
        {
            SetConverter<TSystemParameterKind>.UnsetValue(value, ref RawData);
        }

        public TSystemParameterKind[] GetValues()
        {
            return SetConverter<TSystemParameterKind>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TSystemParameterKind value)
        {
            // Only the byte cast of the enum value is passed, so the membership test uses that
            // numeric value.
            return SetConverter<TSystemParameterKind>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            return (obj is TSystemParameterKindSet) && Equals((TSystemParameterKindSet)obj);
        }

        public bool Equals(TSystemParameterKindSet value)
        {
            // If either side has null RawData the sets are unequal, so two default structs compare
            // false through == as well.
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

            // The fold applies * before ^. For {1, 2}: 495 * 397 ^ 1 = 196514, and 196514 * 397 ^
            // 2 = 78016056. An unallocated set returns 0.
            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        private bool RawDataEquals(byte[] value)
        {
            // Arrays of different length are unequal, and this check keeps value[index] in bounds
            // in the Where below.
            if (RawData.Length != value.Length)
            {
                return false;
            }

            return !RawData.Where((item, index) => item != value[index]).Any();
        }

        public bool Allocated => RawData != null;
    }

}
