/*
 * Stores a set of TParameterItemFlag values as a byte array that is marshaled inline, and hands
 * every set operation to SetConverter. RawData is the only state. The params constructor and the
 * implicit conversion from SetWrapper fill it, while +, - and * each build a new set by union,
 * difference or intersection. Equality compares the bytes one by one, and a set whose RawData is
 * null equals nothing, not even itself.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;

using Basic;

namespace PrimitiveParameterTypes
{
    [StructLayout(LayoutKind.Sequential)]
    public struct TParameterItemFlagSet
    {
        /// <summary>
        /// SizeConst = 1 fixes the native layout of this field at a single byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        public TParameterItemFlagSet(params TParameterItemFlag[] values)
        {
            RawData = SetConverter<TParameterItemFlag>.SetToByteArray(values);
        }

        public static implicit operator PrimitiveParameterTypes.TParameterItemFlagSet(Basic.SetWrapper<PrimitiveParameterTypes.TParameterItemFlag> source)
        {
            TParameterItemFlagSet value = new TParameterItemFlagSet();
            value.RawData = source.RawData;

            return value;
        }

        public static bool operator ==(TParameterItemFlagSet left, TParameterItemFlagSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TParameterItemFlagSet left, TParameterItemFlagSet right)
        {
            return !left.Equals(right);
        }

        public static TParameterItemFlagSet operator +(TParameterItemFlagSet left, TParameterItemFlagSet right)
        {
            // newSet starts with null RawData, and it is passed by ref so SetConverter can store
            // the result array in it.
            TParameterItemFlagSet newSet = new TParameterItemFlagSet();
            SetConverter<TParameterItemFlag>.Union(ref newSet.RawData, left.RawData, right.RawData);
            return newSet;
        }

        public static TParameterItemFlagSet operator -(TParameterItemFlagSet left, TParameterItemFlagSet right)
        {
            TParameterItemFlagSet newSet = new TParameterItemFlagSet();
            SetConverter<TParameterItemFlag>.Except(ref newSet.RawData, left.RawData, right.RawData);
            return newSet;
        }

        public static TParameterItemFlagSet operator *(TParameterItemFlagSet left, TParameterItemFlagSet right)
        {
            TParameterItemFlagSet newSet = new TParameterItemFlagSet();
            SetConverter<TParameterItemFlag>.Intersect(ref newSet.RawData, left.RawData, right.RawData);
            return newSet;
        }

        public void Set(TParameterItemFlag value)
        {
            SetConverter<TParameterItemFlag>.SetValue(value, ref RawData);
        }

        public void Unset(TParameterItemFlag value)
        {
            SetConverter<TParameterItemFlag>.UnsetValue(value, ref RawData);
        }

        public TParameterItemFlag[] GetValues()
        {
            return SetConverter<TParameterItemFlag>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TParameterItemFlag value)
        {
            // The enum is cast to Byte, so its underlying value is what SetConverter looks up.
            return SetConverter<TParameterItemFlag>.ContainsValue((Byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is TParameterItemFlagSet && Equals((TParameterItemFlagSet)obj);
        }

        public bool Equals(TParameterItemFlagSet value)
        {
            // A default-constructed instance has null RawData, so == between two such instances
            // returns false and != returns true.
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }


        public override int GetHashCode()
        {
            if (!Allocated)
                return 0;

            unchecked // Overflow is fine, just wrap
            {
                // Starts from the seed 495 and, for each byte, multiplies the running value by 397
                // and then XORs in the byte. For RawData {3}, 495 * 397 = 196515, and 196515 XOR 3
                // gives 196512.
                return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
            }
        }

        public Boolean Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(Byte[] value)
        {
            // The length check runs first so that value[index] below never reads past the end of
            // value.
            if (RawData.Length != value.Length)
            {
                return false;
            }

            // True only when no position holds a differing byte.
            return !RawData.Where((item, index) => item != value[index]).Any();
        }

    }
}
