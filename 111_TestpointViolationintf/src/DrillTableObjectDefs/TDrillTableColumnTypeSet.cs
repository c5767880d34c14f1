/*
 * Holds a set of TDrillTableColumnType values as raw bytes, marshaled as an inline array of three
 * bytes. The constructor, Set, Unset, GetValues and ContainsValue all hand RawData to
 * SetConverter. Equality and hashing read the same bytes directly.
 */
using System.Runtime.InteropServices;
using System.Linq;
using Basic;
using RT_PCB;

namespace DrillTableObjectDefs
{
    public struct TDrillTableColumnTypeSet
    {
        /// <summary>
        /// SizeConst fixes the unmanaged size at three bytes; the managed array is whatever
        /// SetConverter returns.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)] public byte[] RawData;

        public TDrillTableColumnTypeSet(params TDrillTableColumnType[] values)
        {
            RawData = SetConverter<TDrillTableColumnType>.SetToByteArray(values);
        }

        public static implicit operator TDrillTableColumnTypeSet(SetWrapper<TDrillTableColumnType> source)
        {
            TDrillTableColumnTypeSet result = new TDrillTableColumnTypeSet();
            result.RawData = source.RawData;
            return result;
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
        /// RawData goes by ref, so the converter may put a new array in its place. Because this is
        /// a struct, calling Set on a copy, such as one read from a property, changes only that
        /// copy.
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
            return SetConverter<TDrillTableColumnType>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return (obj is TDrillTableColumnTypeSet) && Equals((TDrillTableColumnTypeSet)obj);
        }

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
            // With three bytes the running product leaves the int range at the third step;
            // unchecked makes it wrap instead of throwing, even in a checked context.
            return RawData.Aggregate(495, (current, item) => unchecked(current * 397 ^ (byte)item));
        }

        public bool Allocated { get { return (RawData != null); } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            // Compares byte by byte through object.Equals on boxed values, and is true only when
            // no index differs.
            return !RawData.Where((item, index) => !Equals(item, (value[index]))).Any();
        }
    }
}
