/*
 * Wraps a set of TBOMItemParameterKind values kept in the public RawData byte array. Construction,
 * membership changes, listing and the union, difference and intersection operators all delegate to
 * Basic.SetConverter, while equality and hashing work on the bytes here. Only sets with a non-null
 * RawData can be equal, and two sets match only when their arrays have the same length and
 * identical bytes.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;
using Melnotro.Dxp.Catalog.Base.BOM;
using SetAsByteArray = Basic.SetConverter<RT_BOMItemTypes.TBOMItemParameterKind>;

namespace RT_BOMItemTypes
{
    public struct TBOMItemParameterKindSet
    {
        /// <summary>
        /// params lets callers write new TBOMItemParameterKindSet(a, b), and with no arguments the
        /// converter receives an empty array.
        /// </summary>
        public TBOMItemParameterKindSet(params TBOMItemParameterKind[] values)
        {
            RawData = SetAsByteArray.SetToByteArray(values);
        }

        public static implicit operator TBOMItemParameterKindSet(SetWrapper<TBOMItemParameterKind> source)
        {
            return new TBOMItemParameterKindSet { RawData = source.RawData };
        }

        public static bool operator ==(TBOMItemParameterKindSet left, TBOMItemParameterKindSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TBOMItemParameterKindSet left, TBOMItemParameterKindSet right)
        {
            return !left.Equals(right);
        }

        public static TBOMItemParameterKindSet operator +(TBOMItemParameterKindSet left, TBOMItemParameterKindSet right)
        {
            TBOMItemParameterKindSet result = new TBOMItemParameterKindSet();
            SetAsByteArray.Union(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public static TBOMItemParameterKindSet operator -(TBOMItemParameterKindSet left, TBOMItemParameterKindSet right)
        {
            TBOMItemParameterKindSet result = new TBOMItemParameterKindSet();
            // Difference: the converter writes left minus right into the fresh result's RawData,
            // which starts out null.
            SetAsByteArray.Except(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public static TBOMItemParameterKindSet operator *(TBOMItemParameterKindSet left, TBOMItemParameterKindSet right)
        {
            TBOMItemParameterKindSet result = new TBOMItemParameterKindSet();
            SetAsByteArray.Intersect(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public void Set(TBOMItemParameterKind value)
        {
            SetAsByteArray.SetValue(value, ref RawData);
        }

        public void Unset(TBOMItemParameterKind value)
        {
            SetAsByteArray.UnsetValue(value, ref RawData);
        }

        public TBOMItemParameterKind[] GetValues()
        {
            return SetAsByteArray.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TBOMItemParameterKind value)
        {
            // Unlike Set and Unset, the value is passed as its Byte numeric value rather than as
            // the enum.
            return SetAsByteArray.ContainsValue((Byte)value, RawData);
        }

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // The type test rejects boxed values of any other struct, including the other set
            // types with the same layout.
            return obj is TBOMItemParameterKindSet && Equals((TBOMItemParameterKindSet)obj);
        }

        public bool Equals(TBOMItemParameterKindSet value)
        {
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (Int32)item);
        }

        public Boolean Allocated { get { return RawData != null; } }

        private bool RawDataEquals(byte[] value)
        {
            // Arrays of different lengths are unequal even if the extra bytes are zero. Equal
            // lengths are then compared index by index, and Any stops at the first mismatch.
            if (RawData.Length != value.Length) return false;
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
