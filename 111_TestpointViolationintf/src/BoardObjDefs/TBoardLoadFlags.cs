/*
 * Wraps a set of TBoardLoadFlag values in a byte array that marshals inline as a single byte, so
 * the struct can be passed to unmanaged code. Every edit and query is handed to SetConverter,
 * which owns the mapping between enum values and bytes. The struct itself only stores RawData and
 * adds value equality. A default instance has null RawData, which Allocated reports and which
 * equality and hashing handle separately.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;
using Basic;

namespace BoardObjDefs
{
    public struct TBoardLoadFlags
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TBoardLoadFlags(params TBoardLoadFlag[] values)
        {
            RawData = SetConverter<TBoardLoadFlag>.SetToByteArray(values);
        }

        public static implicit operator TBoardLoadFlags(SetWrapper<TBoardLoadFlag> source)
        {
            TBoardLoadFlags result = new TBoardLoadFlags();
            result.RawData = source.RawData;
            return result;
        }

        public static bool operator ==(TBoardLoadFlags left, TBoardLoadFlags right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TBoardLoadFlags left, TBoardLoadFlags right)
        {
            return !left.Equals(right);
        }

        public void Set(TBoardLoadFlag value)
        {
            SetConverter<TBoardLoadFlag>.SetValue(value, ref RawData);
        }

        public void Unset(TBoardLoadFlag value)
        {
            SetConverter<TBoardLoadFlag>.UnsetValue(value, ref RawData);
        }

        public TBoardLoadFlag[] GetValues()
        {
            return SetConverter<TBoardLoadFlag>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TBoardLoadFlag value)
        {
            return SetConverter<TBoardLoadFlag>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return (obj is TBoardLoadFlags) && Equals((TBoardLoadFlags)obj);
        }

        public bool Equals(TBoardLoadFlags value)
        {
            // A null array on either side makes the result false, so two default instances are
            // unequal, and == between them also returns false.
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
            // Starts at 495, then for each byte multiplies by 397 and XORs in the byte; for
            // RawData {5}: 495 * 397 = 196515, and 196515 ^ 5 = 196518.
            return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ (byte)item));
        }

        public bool Allocated { get { return (RawData != null); } }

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
