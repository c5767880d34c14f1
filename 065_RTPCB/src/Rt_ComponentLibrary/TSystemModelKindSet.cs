/*
 * Stores a set of TSystemModelKind values as a byte array for unmanaged interop and passes every
 * set operation to SetConverter. The constructor and the SetWrapper conversion fill RawData. The
 * +, - and * operators build a fresh result whose null RawData is filled by ref with the union,
 * difference or intersection. Equality and hashing compare the raw bytes, and a default struct
 * with null RawData counts as unallocated.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace Rt_ComponentLibrary
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TSystemModelKindSet
    {
        /// <summary>
        /// Marshaled as an inline fixed array whose size is one byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        public TSystemModelKindSet(params TSystemModelKind[] values)
        {
            RawData = SetConverter<TSystemModelKind>.SetToByteArray(values);
        }


        public static implicit operator TSystemModelKindSet(SetWrapper<TSystemModelKind> source)
        {
            var result = new TSystemModelKindSet() { RawData = source.RawData };

            return result;
        }

        public static bool operator ==(TSystemModelKindSet left, TSystemModelKindSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TSystemModelKindSet left, TSystemModelKindSet right)
        {
            return !left.Equals(right);
        }

        public static TSystemModelKindSet operator +(TSystemModelKindSet left, TSystemModelKindSet right)
        {
            // The result starts with null RawData, and Union receives it by ref so that it can
            // assign the array.
            TSystemModelKindSet result = new TSystemModelKindSet();

            SetConverter<TSystemModelKind>.Union(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSystemModelKindSet operator -(TSystemModelKindSet left, TSystemModelKindSet right)
        {
            TSystemModelKindSet result = new TSystemModelKindSet();

            SetConverter<TSystemModelKind>.Except(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSystemModelKindSet operator *(TSystemModelKindSet left, TSystemModelKindSet right)
        {
            TSystemModelKindSet result = new TSystemModelKindSet();

            SetConverter<TSystemModelKind>.Intersect(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public void Set(TSystemModelKind value)
        {
            // RawData is passed by ref so SetValue can allocate or replace the array, even on a
            // default struct.
            SetConverter<TSystemModelKind>.SetValue(value, ref RawData);
        }

        public void Unset(TSystemModelKind value)
        {
            SetConverter<TSystemModelKind>.UnsetValue(value, ref RawData);
        }

        public TSystemModelKind[] GetValues()
        {
            return SetConverter<TSystemModelKind>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TSystemModelKind value)
        {
            // The enum is cast to byte, so SetConverter tests its underlying numeric value.
            return SetConverter<TSystemModelKind>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            return (obj is TSystemModelKindSet) && Equals((TSystemModelKindSet)obj);
        }

        public bool Equals(TSystemModelKindSet value)
        {
            // Unallocated sets never compare equal, so even default == default is false.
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

            // The * operator binds tighter than ^. For RawData {3}: 495 * 397 = 196515, and 196515
            // ^ 3 = 196512. An unallocated set hashes to 0.
            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        private bool RawDataEquals(byte[] value)
        {
            // The length check comes first so that value[index] below stays in range.
            if (RawData.Length != value.Length)
            {
                return false;
            }

            return !RawData.Where((item, index) => item != value[index]).Any();
        }

        public bool Allocated => RawData != null;
    }

}
