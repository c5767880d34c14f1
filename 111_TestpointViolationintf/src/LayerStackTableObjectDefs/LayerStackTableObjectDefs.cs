/*
 * Defines constants for LayerStackTableObjectDefs and TPatternSet, a set of TPatternElementEnum
 * values stored as bytes that marshal inline as one byte. All set operations go through
 * SetConverter over RawData. The struct adds value equality and a hash over the same bytes, so
 * equal sets hash alike.
 */
using System.Runtime.InteropServices;
using System.Linq;
using Basic;

namespace LayerStackTableObjectDefs
{
    public class Consts
    {
        /// <summary>
        /// This is a const, so assemblies that reference it copy -1 in at build time and must be
        /// rebuilt if it changes.
        /// </summary>
        public const int cDefault_SubstackIndex = -1;
    }

    public struct TPatternSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)] public byte[] RawData;

        public TPatternSet(params TPatternElementEnum[] values)
        {
            RawData = SetConverter<TPatternElementEnum>.SetToByteArray(values);
        }

        /// <summary>
        /// Takes the wrapper's RawData as is, with no conversion; a wrapper whose RawData is null
        /// gives an unallocated set.
        /// </summary>
        public static implicit operator TPatternSet(SetWrapper<TPatternElementEnum> source)
        {
            TPatternSet result = new TPatternSet();
            result.RawData = source.RawData;
            return result;
        }

        public static bool operator ==(TPatternSet left, TPatternSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TPatternSet left, TPatternSet right)
        {
            return !left.Equals(right);
        }

        public void Set(TPatternElementEnum value)
        {
            SetConverter<TPatternElementEnum>.SetValue(value, ref RawData);
        }

        public void Unset(TPatternElementEnum value)
        {
            SetConverter<TPatternElementEnum>.UnsetValue(value, ref RawData);
        }

        public TPatternElementEnum[] GetValues()
        {
            return SetConverter<TPatternElementEnum>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The enum is cast to byte before the lookup, so SetConverter receives its numeric value
        /// as a byte.
        /// </summary>
        public bool ContainsValue(TPatternElementEnum value)
        {
            return SetConverter<TPatternElementEnum>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            // Null, or any other type including a boxed SetWrapper, is unequal; only a boxed
            // TPatternSet reaches the typed overload.
            if (obj == null)
            {
                return false;
            }
            return (obj is TPatternSet) && Equals((TPatternSet)obj);
        }

        public bool Equals(TPatternSet value)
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
