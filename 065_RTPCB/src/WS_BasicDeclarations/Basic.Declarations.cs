/*
 * Two value-type sets of enum values, each storing its members in a byte array called RawData
 * whose encoding is left to SetConverter<T>. The constructors, operators and
 * Set/Unset/GetValues/ContainsValue all hand RawData to SetConverter<T> and never inspect the
 * bytes themselves, except for equality and hashing. The +, - and * operators return a new set
 * built from union, difference and intersection. An instance with null RawData counts as
 * unallocated and compares unequal to every set, including another unallocated one.
 */
using System;
using System.Linq;
using Basic;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using MsgData = System.Collections.Generic.IReadOnlyDictionary<string, string>;

namespace WS_BasicDeclarations
{
    public struct TProjectOptionsSet
    {
        /// <summary>
        /// SizeConst = 5 makes the interop marshaler treat this field as a fixed five-byte inline
        /// block. In managed code the array keeps whatever length SetConverter produced.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)] public byte[] RawData;

        public TProjectOptionsSet(params TProjectOptionsMode[] values)
        {
            RawData = SetConverter<TProjectOptionsMode>.SetToByteArray(values);
        }

        /// <summary>
        /// Assigns the wrapper's array reference, so the wrapper and the new set share one array
        /// instance rather than a copy.
        /// </summary>
        public static implicit operator TProjectOptionsSet(SetWrapper<TProjectOptionsMode> source)
        {
            return new TProjectOptionsSet { RawData = source.RawData };
        }

        #region additional methods

        public static bool operator ==(TProjectOptionsSet left, TProjectOptionsSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TProjectOptionsSet left, TProjectOptionsSet right)
        {
            return !left.Equals(right);
        }

        public static TProjectOptionsSet operator +(TProjectOptionsSet left, TProjectOptionsSet right)
        {
            // The result starts with null RawData, and Union fills it through the ref parameter.
            // The same holds for the - and * operators below.
            TProjectOptionsSet result = new();
            SetConverter<TProjectOptionsMode>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TProjectOptionsSet operator -(TProjectOptionsSet left, TProjectOptionsSet right)
        {
            TProjectOptionsSet result = new();
            SetConverter<TProjectOptionsMode>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TProjectOptionsSet operator *(TProjectOptionsSet left, TProjectOptionsSet right)
        {
            TProjectOptionsSet result = new();
            SetConverter<TProjectOptionsMode>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// RawData is passed by ref so SetConverter can write the field itself. Because this is a
        /// struct, calling Set or Unset on a copy changes only that copy.
        /// </summary>
        public void Set(TProjectOptionsMode value)
        {
            SetConverter<TProjectOptionsMode>.SetValue(value, ref RawData);
        }

        public void Unset(TProjectOptionsMode value)
        {
            SetConverter<TProjectOptionsMode>.UnsetValue(value, ref RawData);
        }

        public TProjectOptionsMode[] GetValues()
        {
            return SetConverter<TProjectOptionsMode>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TProjectOptionsMode value)
        {
            // The enum is cast to Byte, so its underlying value must fit in a byte for the lookup
            // to match.
            return SetConverter<TProjectOptionsMode>.ContainsValue(((Byte)value), RawData);
        }



        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TProjectOptionsSet v && this.Equals(v);
        }

        public bool Equals(TProjectOptionsSet value)
        {
            // If either side is unallocated the result is false, so two default instances are
            // unequal even though GetHashCode gives both 0.
            if (!Allocated || !value.Allocated)
                return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated)
                return 0;
            // The seed is 495, and each byte is folded in as current * 397 ^ item, with * binding
            // tighter than ^. For example, {1, 2} gives 495*397 = 196515, then ^1 = 196514, then
            // *397 = 78016058, then ^2 = 78016056. Overflow wraps unless checked arithmetic is
            // enabled.
            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        #endregion

        #region private members

        public Boolean Allocated => RawData != null;

        /// <summary>
        /// Both arrays must be non-null, which Equals checks before calling this. A length mismatch
        /// is unequal at once.
        /// </summary>
        private Boolean RawDataEquals(Byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;
            // The indexed Where finds positions where the bytes differ, and the arrays are equal
            // only when there are none.
            return !RawData.Where((item, index) => Convert.ToBoolean(item != value[index])).Any();
        }
        #endregion
    }

    /// <summary>
    /// Follows the same pattern as TProjectOptionsSet for TOutputCapability values, with a two-byte
    /// marshaled block instead of five bytes.
    /// </summary>
    public struct TOutputCapabilitySet
    {
        /// <summary>
        /// SizeConst = 2 fixes the marshaled size at two bytes. The managed array length still
        /// comes from SetConverter.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 2)] public byte[] RawData;

        public TOutputCapabilitySet(params TOutputCapability[] values)
        {
            RawData = SetConverter<TOutputCapability>.SetToByteArray(values);
        }

        /// <summary>
        /// Like the conversion above, this shares the wrapper's array instead of copying it.
        /// </summary>
        public static implicit operator TOutputCapabilitySet(SetWrapper<TOutputCapability> source)
        {
            return new TOutputCapabilitySet { RawData = source.RawData };
        }

        #region additional methods

        public static bool operator ==(TOutputCapabilitySet left, TOutputCapabilitySet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TOutputCapabilitySet left, TOutputCapabilitySet right)
        {
            return !left.Equals(right);
        }

        public static TOutputCapabilitySet operator +(TOutputCapabilitySet left, TOutputCapabilitySet right)
        {
            TOutputCapabilitySet result = new();
            // The result's RawData is null until Union assigns it through the ref parameter.
            SetConverter<TOutputCapability>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TOutputCapabilitySet operator -(TOutputCapabilitySet left, TOutputCapabilitySet right)
        {
            TOutputCapabilitySet result = new();
            SetConverter<TOutputCapability>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TOutputCapabilitySet operator *(TOutputCapabilitySet left, TOutputCapabilitySet right)
        {
            TOutputCapabilitySet result = new();
            SetConverter<TOutputCapability>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TOutputCapability value)
        {
            // The ref parameter lets SetConverter update this instance's field directly. A struct
            // copy would not see the change.
            SetConverter<TOutputCapability>.SetValue(value, ref RawData);
        }

        public void Unset(TOutputCapability value)
        {
            SetConverter<TOutputCapability>.UnsetValue(value, ref RawData);
        }

        public TOutputCapability[] GetValues()
        {
            return SetConverter<TOutputCapability>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TOutputCapability value)
        {
            return SetConverter<TOutputCapability>.ContainsValue(((Byte)value), RawData);
        }



        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TOutputCapabilitySet v && this.Equals(v);
        }

        public bool Equals(TOutputCapabilitySet value)
        {
            // An unallocated side makes the comparison false, so == between two default instances
            // returns false.
            if (!Allocated || !value.Allocated)
                return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated)
                return 0;
            // This uses the same seed-and-multiply fold as the options set. Equal byte contents
            // always give equal hashes, and a null array gives 0.
            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        #endregion

        #region private members

        public Boolean Allocated => RawData != null;

        private Boolean RawDataEquals(Byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;
            // This is an element-by-element comparison. It is reached only after the lengths have
            // matched.
            return !RawData.Where((item, index) => Convert.ToBoolean(item != value[index])).Any();
        }
        #endregion
    }


}
