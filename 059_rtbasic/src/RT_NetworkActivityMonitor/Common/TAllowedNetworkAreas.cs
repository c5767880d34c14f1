/*
 * A value type that stores a set of TAllowedNetworkArea values as packed bytes in RawData. The
 * constructor, the set operators, Set and Unset all hand RawData to SetConverter, which builds or
 * changes the bytes. The struct itself only holds those bytes, compares them and hashes them. A
 * default instance has a null RawData, which Allocated reports as false. Such an instance never
 * equals anything, not even another default instance.
 */
using System.Linq;
using System.Runtime.InteropServices;
using Basic;

namespace RT_NetworkActivityMonitor.Common
{
    public struct TAllowedNetworkAreas
    {
        /// <summary>
        /// Marshalled inline as exactly two bytes, so the native side sees a fixed-size field.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)]
        public byte[] RawData;

        public TAllowedNetworkAreas(params TAllowedNetworkArea[] values)
        {
            RawData = SetConverter<TAllowedNetworkArea>.SetToByteArray(values);
        }

        /// <summary>
        /// Takes the SetWrapper's RawData as it stands, with no conversion by SetConverter.
        /// </summary>
        public static implicit operator TAllowedNetworkAreas(SetWrapper<TAllowedNetworkArea> source)
        {
            TAllowedNetworkAreas result = default(TAllowedNetworkAreas);
            result.RawData = source.RawData;
            return result;
        }

        /// <summary>
        /// Both operators go through Equals, so two unallocated sets compare unequal and != returns
        /// true for them.
        /// </summary>
        public static bool operator ==(TAllowedNetworkAreas left, TAllowedNetworkAreas right) => left.Equals(right);

        public static bool operator !=(TAllowedNetworkAreas left, TAllowedNetworkAreas right) => !left.Equals(right);

        /// <summary>
        /// The + operator is union, - is difference and * is intersection. Each starts from a
        /// result whose RawData is null, and SetConverter fills it through the ref.
        /// </summary>
        public static TAllowedNetworkAreas operator +(TAllowedNetworkAreas left, TAllowedNetworkAreas right)
        {
            TAllowedNetworkAreas result = default(TAllowedNetworkAreas);
            SetConverter<TAllowedNetworkArea>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TAllowedNetworkAreas operator -(TAllowedNetworkAreas left, TAllowedNetworkAreas right)
        {
            TAllowedNetworkAreas result = default(TAllowedNetworkAreas);
            SetConverter<TAllowedNetworkArea>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TAllowedNetworkAreas operator *(TAllowedNetworkAreas left, TAllowedNetworkAreas right)
        {
            TAllowedNetworkAreas result = default(TAllowedNetworkAreas);
            SetConverter<TAllowedNetworkArea>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TAllowedNetworkArea value)
        {
            SetConverter<TAllowedNetworkArea>.SetValue(value, ref RawData);
        }

        public void Unset(TAllowedNetworkArea value)
        {
            SetConverter<TAllowedNetworkArea>.UnsetValue(value, ref RawData);
        }

        public TAllowedNetworkArea[] GetValues() => SetConverter<TAllowedNetworkArea>.ByteArrayToSet(RawData);

        /// <summary>
        /// The enum is cast to byte, so SetConverter is given the value's ordinal.
        /// </summary>
        public bool ContainsValue(TAllowedNetworkArea value) => SetConverter<TAllowedNetworkArea>.ContainsValue((byte)value, RawData);

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TAllowedNetworkAreas set && Equals(set);
        }

        public bool Equals(TAllowedNetworkAreas value)
        {
            // Returns false when either side is unallocated, including a default compared with
            // itself.
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            // An unallocated set hashes to 0. Otherwise the bytes are folded from 495, and
            // unchecked lets the multiply wrap. Example: bytes {1, 0} give (495*397)^1 = 196514,
            // then 196514*397^0 = 78016058.
            return !Allocated
                ? 0
                : RawData.Aggregate(495, (current, item) => unchecked((current * 397) ^ item));
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(byte[] value)
        {
            // The length check runs first, so value[index] is never read past its end. Any
            // differing byte then makes the result false.
            return RawData.Length == value.Length
                   && !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
