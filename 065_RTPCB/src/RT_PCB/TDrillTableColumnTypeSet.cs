/*
 * Holds a set of TDrillTableColumnType values as a byte array that marshals inline as three bytes,
 * with set operators, membership and value equality. Building, combining and reading the bytes is
 * all handed to SetConverter<TDrillTableColumnType>, while the struct owns RawData and compares
 * it. A default instance has null RawData and is not Allocated until something fills it.
 */
using Basic;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    public struct TDrillTableColumnTypeSet
    {
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 3)]
        public Byte[] RawData;

        public TDrillTableColumnTypeSet(params TDrillTableColumnType[] values)
        {
            RawData = SetConverter<TDrillTableColumnType>.SetToByteArray(values);
        }

        public static implicit operator TDrillTableColumnTypeSet(SetWrapper<TDrillTableColumnType> source)
        {
            var Result = new TDrillTableColumnTypeSet();
            Result.RawData = source.RawData;
            return Result;
        }

        public static bool operator ==(TDrillTableColumnTypeSet left, TDrillTableColumnTypeSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TDrillTableColumnTypeSet left, TDrillTableColumnTypeSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Result starts with null RawData and goes by ref so Union can fill it; the - and *
        /// operators below do the same with Except and Intersect.
        /// </summary>
        public static TDrillTableColumnTypeSet operator +(TDrillTableColumnTypeSet left, TDrillTableColumnTypeSet right)
        {
            TDrillTableColumnTypeSet Result = new TDrillTableColumnTypeSet();
            SetConverter<TDrillTableColumnType>.Union(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TDrillTableColumnTypeSet operator -(TDrillTableColumnTypeSet left, TDrillTableColumnTypeSet right)
        {
            TDrillTableColumnTypeSet Result = new TDrillTableColumnTypeSet();
            SetConverter<TDrillTableColumnType>.Except(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TDrillTableColumnTypeSet operator *(TDrillTableColumnTypeSet left, TDrillTableColumnTypeSet right)
        {
            TDrillTableColumnTypeSet Result = new TDrillTableColumnTypeSet();
            SetConverter<TDrillTableColumnType>.Intersect(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        /// <summary>
        /// RawData goes by ref so the call can allocate or replace it; calling this on a copy of
        /// the struct leaves the original unchanged.
        /// </summary>
        public void Set(TDrillTableColumnType value)
        {
            SetConverter<TDrillTableColumnType>.SetValue(value, ref RawData);
        }

        public void Unset(TDrillTableColumnType value)
        {
            SetConverter<TDrillTableColumnType>.UnsetValue(value, ref RawData);
        }

        public TDrillTableColumnType[] GetValues()
        {
            return SetConverter<TDrillTableColumnType>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TDrillTableColumnType value)
        {
            // The enum is narrowed to a byte, so only its low eight bits are looked up.
            return SetConverter<TDrillTableColumnType>.ContainsValue((Byte)value, RawData);
        }

        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is TDrillTableColumnTypeSet && Equals((TDrillTableColumnTypeSet)obj);
        }

        /// <summary>
        /// A null RawData on either side gives false, so even two default instances are unequal
        /// under ==.
        /// </summary>
        public bool Equals(TDrillTableColumnTypeSet value)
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

            // Starts at 495, multiplies by 397 and XORs in each byte: for bytes 1,0,0 the first
            // step gives 495*397=196515, and 196515 XOR 1 = 196514.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(Byte[] value)
        {
            // Arrays of different lengths are unequal; otherwise any byte that differs at the same
            // position makes the result false.
            if (RawData.Length != value.Length)
            {
                return false;
            }

            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
