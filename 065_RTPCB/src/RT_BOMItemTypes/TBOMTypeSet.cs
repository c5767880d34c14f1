/*
 * Represents a set of TBOMType values as raw bytes. Basic.SetConverter encodes values, adds or
 * removes members, decodes them back through GetValues and computes union (+), difference (-) and
 * intersection (*). Each operator passes both operands' arrays to the converter and returns a new
 * struct whose RawData the converter fills. Equality requires both sides to be allocated and
 * byte-for-byte identical.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;
using Melnotro.Dxp.Catalog.Base.BOM;
using SetAsByteArray = Basic.SetConverter<RT_BOMItemTypes.TBOMType>;

namespace RT_BOMItemTypes
{
    public struct TBOMTypeSet
    {
        public TBOMTypeSet(params TBOMType[] values)
        {
            RawData = SetAsByteArray.SetToByteArray(values);
        }

        public static implicit operator TBOMTypeSet(SetWrapper<TBOMType> source)
        {
            // A wrapper whose RawData is null yields an unallocated set, since nothing here checks
            // it.
            return new TBOMTypeSet { RawData = source.RawData };
        }

        public static bool operator ==(TBOMTypeSet left, TBOMTypeSet right)
        {
            // Both operators go through Equals and inherit its rule that unallocated sets are
            // unequal, so == and != on two default sets return false and true.
            return left.Equals(right);
        }

        public static bool operator !=(TBOMTypeSet left, TBOMTypeSet right)
        {
            return !left.Equals(right);
        }

        public static TBOMTypeSet operator +(TBOMTypeSet left, TBOMTypeSet right)
        {
            TBOMTypeSet result = new TBOMTypeSet();
            SetAsByteArray.Union(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public static TBOMTypeSet operator -(TBOMTypeSet left, TBOMTypeSet right)
        {
            TBOMTypeSet result = new TBOMTypeSet();
            SetAsByteArray.Except(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public static TBOMTypeSet operator *(TBOMTypeSet left, TBOMTypeSet right)
        {
            TBOMTypeSet result = new TBOMTypeSet();
            // The intersection is written by ref into result.RawData, so the struct returned
            // carries the converter's output.
            SetAsByteArray.Intersect(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public void Set(TBOMType value)
        {
            SetAsByteArray.SetValue(value, ref RawData);
        }

        public void Unset(TBOMType value)
        {
            SetAsByteArray.UnsetValue(value, ref RawData);
        }

        public TBOMType[] GetValues()
        {
            return SetAsByteArray.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TBOMType value)
        {
            return SetAsByteArray.ContainsValue((Byte)value, RawData);
        }

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TBOMTypeSet && Equals((TBOMTypeSet)obj);
        }

        public bool Equals(TBOMTypeSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            // Returns 0 for an unallocated set instead of folding a null array, which Aggregate
            // would reject with an ArgumentNullException.
            if (!Allocated) return 0;
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (Int32)item);
        }

        public Boolean Allocated { get { return RawData != null; } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
