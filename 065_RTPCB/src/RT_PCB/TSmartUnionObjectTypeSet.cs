/*
 * Stores a set of TSmartUnionObjectType values in RawData, a byte array marshaled inline as three
 * bytes, and adds union, difference, intersection, membership and equality on top.
 * SetConverter<TSmartUnionObjectType> does the byte work for each operation, while this struct
 * only carries the array and compares its contents. Until a constructor, conversion, operator or
 * Set assigns RawData, it is null and Allocated is false.
 */
using Basic;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    public struct TSmartUnionObjectTypeSet
    {
        [MarshalAsAttribute(UnmanagedType.ByValArray, SizeConst = 3)]
        public Byte[] RawData;

        public TSmartUnionObjectTypeSet(params TSmartUnionObjectType[] values)
        {
            RawData = SetConverter<TSmartUnionObjectType>.SetToByteArray(values);
        }

        /// <summary>
        /// Takes the wrapper's RawData directly, without rebuilding it from values.
        /// </summary>
        public static implicit operator TSmartUnionObjectTypeSet(SetWrapper<TSmartUnionObjectType> source)
        {
            var Result = new TSmartUnionObjectTypeSet();
            Result.RawData = source.RawData;
            return Result;
        }

        public static bool operator ==(TSmartUnionObjectTypeSet left, TSmartUnionObjectTypeSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TSmartUnionObjectTypeSet left, TSmartUnionObjectTypeSet right)
        {
            return !left.Equals(right);
        }

        public static TSmartUnionObjectTypeSet operator +(TSmartUnionObjectTypeSet left, TSmartUnionObjectTypeSet right)
        {
            TSmartUnionObjectTypeSet Result = new TSmartUnionObjectTypeSet();
            SetConverter<TSmartUnionObjectType>.Union(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        public static TSmartUnionObjectTypeSet operator -(TSmartUnionObjectTypeSet left, TSmartUnionObjectTypeSet right)
        {
            TSmartUnionObjectTypeSet Result = new TSmartUnionObjectTypeSet();
            SetConverter<TSmartUnionObjectType>.Except(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        /// <summary>
        /// The empty Result's RawData is passed by ref so Intersect can supply the bytes of the
        /// shared members.
        /// </summary>
        public static TSmartUnionObjectTypeSet operator *(TSmartUnionObjectTypeSet left, TSmartUnionObjectTypeSet right)
        {
            TSmartUnionObjectTypeSet Result = new TSmartUnionObjectTypeSet();
            SetConverter<TSmartUnionObjectType>.Intersect(ref Result.RawData, left.RawData, right.RawData);
            return Result;
        }

        /// <summary>
        /// Changes this instance's RawData through ref; calling it on a copy of the struct does not
        /// change the source.
        /// </summary>
        public void Set(TSmartUnionObjectType value)
        {
            SetConverter<TSmartUnionObjectType>.SetValue(value, ref RawData);
        }

        public void Unset(TSmartUnionObjectType value)
        {
            SetConverter<TSmartUnionObjectType>.UnsetValue(value, ref RawData);
        }

        public TSmartUnionObjectType[] GetValues()
        {
            return SetConverter<TSmartUnionObjectType>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TSmartUnionObjectType value)
        {
            return SetConverter<TSmartUnionObjectType>.ContainsValue((Byte)value, RawData);
        }

        public override bool Equals(Object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is TSmartUnionObjectTypeSet && Equals((TSmartUnionObjectTypeSet)obj);
        }

        /// <summary>
        /// Both sides need an allocated array, otherwise the result is false, which also makes a
        /// default set unequal to itself.
        /// </summary>
        public bool Equals(TSmartUnionObjectTypeSet value)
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

            // Each byte is mixed in as current*397 XOR byte from a seed of 495; for bytes 2,0,0
            // the first step gives 196515 XOR 2 = 196513, and later steps can overflow and wrap in
            // the default unchecked context.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public bool Allocated => RawData != null;

        private bool RawDataEquals(Byte[] value)
        {
            // Lengths must match first; the check then looks for any index where the bytes differ.
            if (RawData.Length != value.Length)
            {
                return false;
            }

            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
