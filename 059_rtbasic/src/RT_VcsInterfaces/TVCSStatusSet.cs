/*
 * Holds a set of TVCSStatus values as raw bytes so that it can travel inline in COM calls such as
 * IVcsProject.GetStatus. All bit work goes through Basic.SetConverter: the constructor, Set and
 * Unset build or change RawData, and the +, - and * operators form union, difference and
 * intersection. Equality and hashing compare the bytes.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Bit set of TVCSStatus values, marshaled inline through RawData (2 byte(s)).
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TVCSStatusSet
    {
        /// <summary>
        /// Marshaled as SizeConst inline bytes inside the struct.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public byte[] RawData;

        public TVCSStatusSet(params TVCSStatus[] values)
        {
            RawData = Basic.SetConverter<TVCSStatus>.SetToByteArray(values);
        }

        public static implicit operator TVCSStatusSet(Basic.SetWrapper<TVCSStatus> source)
        {
            return new TVCSStatusSet { RawData = source.RawData };
        }

        public static bool operator ==(TVCSStatusSet left, TVCSStatusSet right) => left.Equals(right);

        public static bool operator !=(TVCSStatusSet left, TVCSStatusSet right) => !left.Equals(right);

        public static TVCSStatusSet operator +(TVCSStatusSet left, TVCSStatusSet right)
        {
            // Calling new on a struct with no arguments zero-initializes it rather than running
            // the params constructor, so RawData starts null and the ref argument is what lets
            // Union store the result array.
            var result = new TVCSStatusSet();
            Basic.SetConverter<TVCSStatus>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TVCSStatusSet operator -(TVCSStatusSet left, TVCSStatusSet right)
        {
            var result = new TVCSStatusSet();
            Basic.SetConverter<TVCSStatus>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TVCSStatusSet operator *(TVCSStatusSet left, TVCSStatusSet right)
        {
            var result = new TVCSStatusSet();
            Basic.SetConverter<TVCSStatus>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TVCSStatus value)
        {
            Basic.SetConverter<TVCSStatus>.SetValue(value, ref RawData);
        }

        public void Unset(TVCSStatus value)
        {
            Basic.SetConverter<TVCSStatus>.UnsetValue(value, ref RawData);
        }

        public TVCSStatus[] GetValues()
        {
            return Basic.SetConverter<TVCSStatus>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TVCSStatus value)
        {
            // The enum value is narrowed to a byte before the lookup.
            return Basic.SetConverter<TVCSStatus>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(Object obj)
        {
            return obj is TVCSStatusSet set && Equals(set);
        }

        /// <summary>
        /// Unallocated sets compare unequal to everything, including each other.
        /// </summary>
        public bool Equals(TVCSStatusSet value)
        {
            if (!Allocated || !value.Allocated)
            {
                return false;
            }

            // SequenceEqual also requires equal lengths, so arrays of different sizes never
            // compare equal.
            return RawData.SequenceEqual(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated)
            {
                return 0;
            }

            // Starts from 495, and for each byte multiplies by 397 and then XORs, because * binds
            // tighter than ^. For a first byte of 1, 495*397 = 196515, and XOR 1 gives 196514.
            // Later steps can overflow int and wrap in an unchecked context.
            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        /// <summary>
        /// False for a default struct, whose RawData is null.
        /// </summary>
        public bool Allocated => RawData != null;
    }
}
