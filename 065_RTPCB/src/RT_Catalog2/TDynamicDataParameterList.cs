/*
 * Keeps TDynamicDataParameter values in a byte array managed through Basic.SetConverter, with the
 * same members and rules as the BOM set structs. A constructor and Set/Unset fill it, GetValues
 * and ContainsValue read it, and +, - and * combine two instances into a new one. Equality and
 * hashing are done here on the bytes, and a null RawData marks an unallocated value.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Basic;
using Melnotro.Dxp.Interging.Data.Base;
using SetAsByteArray = Basic.SetConverter<Melnotro.Dxp.Interging.Data.Base.TDynamicDataParameter>;

namespace RT_Catalog2
{
    public struct TDynamicDataParameterList
    {
        /// <summary>
        /// Encodes the given parameters once at construction, while a default instance skips this
        /// and keeps RawData null.
        /// </summary>
        public TDynamicDataParameterList(params TDynamicDataParameter[] values)
        {
            RawData = SetAsByteArray.SetToByteArray(values);
        }

        public static implicit operator TDynamicDataParameterList(SetWrapper<TDynamicDataParameter> source)
        {
            return new TDynamicDataParameterList { RawData = source.RawData };
        }

        public static bool operator ==(TDynamicDataParameterList left, TDynamicDataParameterList right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TDynamicDataParameterList left, TDynamicDataParameterList right)
        {
            return !left.Equals(right);
        }

        public static TDynamicDataParameterList operator +(TDynamicDataParameterList left, TDynamicDataParameterList right)
        {
            TDynamicDataParameterList result = new TDynamicDataParameterList();
            // The union of both operands lands in result.RawData, passed by ref because result
            // begins unallocated.
            SetAsByteArray.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TDynamicDataParameterList operator -(TDynamicDataParameterList left, TDynamicDataParameterList right)
        {
            TDynamicDataParameterList result = new TDynamicDataParameterList();
            SetAsByteArray.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TDynamicDataParameterList operator *(TDynamicDataParameterList left, TDynamicDataParameterList right)
        {
            TDynamicDataParameterList result = new TDynamicDataParameterList();
            SetAsByteArray.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public void Set(TDynamicDataParameter value)
        {
            // RawData is passed by ref, which lets the converter assign a new array as well as
            // change the current one.
            SetAsByteArray.SetValue(value, ref RawData);
        }

        public void Unset(TDynamicDataParameter value)
        {
            SetAsByteArray.UnsetValue(value, ref RawData);
        }

        public TDynamicDataParameter[] GetValues()
        {
            return SetAsByteArray.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TDynamicDataParameter value)
        {
            return SetAsByteArray.ContainsValue((Byte)value, RawData);
        }

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            return obj is TDynamicDataParameterList && Equals((TDynamicDataParameterList)obj);
        }

        public bool Equals(TDynamicDataParameterList value)
        {
            // If either side is unallocated, this returns false before any bytes are read, which
            // also keeps RawDataEquals from reading a null array.
            if (!Allocated || !value.Allocated) return false;
            return RawDataEquals(value.RawData);
        }

        public override int GetHashCode()
        {
            if (!Allocated) return 0;
            // Byte order matters: {1, 2} gives 78016056 and {2, 1} gives 78015660, since each byte
            // is mixed in after the running value is multiplied by 397.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ (Int32)item);
        }

        public Boolean Allocated { get { return RawData != null; } }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length) return false;
            // The arrays are compared index by index, and value is never null here because Equals
            // checks Allocated first.
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }
}
