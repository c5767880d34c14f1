/*
 * Stores a set of TBOMItemKind values as a byte array and hands every set operation to
 * Basic.SetConverter. The constructor and Set/Unset build or change RawData, and the +, - and *
 * operators combine two sets into a fresh one. Equality and hashing compare the raw bytes
 * directly. A default instance has a null RawData, which Allocated reports and which makes it
 * unequal to every set, itself included.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;
using Melnotro.Dxp.Catalog.Base.BOM;
using SetAsByteArray = Basic.SetConverter<RT_BOMItemTypes.TBOMItemKind>;

namespace RT_BOMItemTypes
{
    public struct TBOMItemKindSet
    {
        public TBOMItemKindSet(params TBOMItemKind[] values)
        {
            RawData = SetAsByteArray.SetToByteArray(values);
        }

        /// <summary>
        /// Adopts the wrapper's RawData as it is, so a SetWrapper can be passed wherever this set
        /// is expected.
        /// </summary>
        public static implicit operator TBOMItemKindSet(SetWrapper<TBOMItemKind> source)
        {
            return new TBOMItemKindSet { RawData = source.RawData };
        }

        public static bool operator ==(TBOMItemKindSet left, TBOMItemKindSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TBOMItemKindSet left, TBOMItemKindSet right)
        {
            return !left.Equals(right);
        }

        public static TBOMItemKindSet operator +(TBOMItemKindSet left, TBOMItemKindSet right)
        {
            TBOMItemKindSet result = new TBOMItemKindSet();
            // result starts with a null RawData, and the converter receives it by ref so it can
            // store the union there.
            SetAsByteArray.Union(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public static TBOMItemKindSet operator -(TBOMItemKindSet left, TBOMItemKindSet right)
        {
            TBOMItemKindSet result = new TBOMItemKindSet();
            SetAsByteArray.Except(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public static TBOMItemKindSet operator *(TBOMItemKindSet left, TBOMItemKindSet right)
        {
            TBOMItemKindSet result = new TBOMItemKindSet();
            SetAsByteArray.Intersect(ref result.RawData, left.RawData, right.RawData); return result;
        }

        public void Set(TBOMItemKind value)
        {
            SetAsByteArray.SetValue(value, ref RawData);
        }

        public void Unset(TBOMItemKind value)
        {
            SetAsByteArray.UnsetValue(value, ref RawData);
        }

        public TBOMItemKind[] GetValues()
        {
            return SetAsByteArray.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TBOMItemKind value)
        {
            return SetAsByteArray.ContainsValue((Byte)value, RawData);
        }

        /// <summary>
        /// Marshalled as an inline array of exactly one byte, while copying the struct copies only
        /// the array reference.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TBOMItemKindSet && Equals((TBOMItemKindSet)obj);
        }

        public bool Equals(TBOMItemKindSet value)
        {
            // Two unallocated sets never compare equal, so default(TBOMItemKindSet) ==
            // default(TBOMItemKindSet) is false.
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            // Folds the bytes from seed 495: for RawData {3}, 495 * 397 = 196515, then 196515 ^ 3
            // = 196512.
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
