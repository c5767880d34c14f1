/*
 * Declares an empty Consts class and TAllegroFileTypeSet, a value type that passes its set
 * operations to SetConverter<TAllegroFileType> and computes equality and hash from its RawData
 * bytes.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces;
using Basic;


namespace RT_Importer_Allegro
{
    public class Consts
    {
   
    }

    /// <summary>
    /// Byte-backed set of TAllegroFileType values, following the same rules as TDratatiaFileTypeSet.
    /// </summary>
    public struct TAllegroFileTypeSet
    {
        /// <summary>
        /// When marshalled to native code, this array is laid out inline as exactly one byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        public TAllegroFileTypeSet(params TAllegroFileType[] values)
        {
            RawData = SetConverter<TAllegroFileType>.SetToByteArray(values);
        }

        /// <summary>
        /// Builds a new set whose RawData is assigned from the wrapper's RawData.
        /// </summary>
        public static implicit operator TAllegroFileTypeSet(SetWrapper<TAllegroFileType> source)
        {
            TAllegroFileTypeSet result = new TAllegroFileTypeSet();
            result.RawData = source.RawData;
            return result;
        }

        /// <summary>
        /// Routed through Equals, so == is false and != is true whenever either operand has RawData
        /// null.
        /// </summary>
        public static Boolean operator ==(TAllegroFileTypeSet left, TAllegroFileTypeSet right)
        {
            return left.Equals(right);
        }

        public static Boolean operator !=(TAllegroFileTypeSet left, TAllegroFileTypeSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// The result starts unallocated and SetConverter assigns its RawData through ref; - and *
        /// use the same pattern with Except and Intersect.
        /// </summary>
        public static TAllegroFileTypeSet operator +(TAllegroFileTypeSet left, TAllegroFileTypeSet right)
        {
            TAllegroFileTypeSet result = new TAllegroFileTypeSet();
            SetConverter<TAllegroFileType>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TAllegroFileTypeSet operator -(TAllegroFileTypeSet left, TAllegroFileTypeSet right)
        {
            TAllegroFileTypeSet result = new TAllegroFileTypeSet();
            SetConverter<TAllegroFileType>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TAllegroFileTypeSet operator *(TAllegroFileTypeSet left, TAllegroFileTypeSet right)
        {
            TAllegroFileTypeSet result = new TAllegroFileTypeSet();
            SetConverter<TAllegroFileType>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Passing RawData by ref lets SetConverter assign a new array, which then lands only in
        /// the copy of the struct that the call was made on.
        /// </summary>
        public void Set(TAllegroFileType value)
        {
            SetConverter<TAllegroFileType>.SetValue(value, ref RawData);
        }

        public void Unset(TAllegroFileType value)
        {
            SetConverter<TAllegroFileType>.UnsetValue(value, ref RawData);
        }

        public TAllegroFileType[] GetValues()
        {
            return SetConverter<TAllegroFileType>.ByteArrayToSet(RawData);
        }

        public Boolean ContainsValue(TAllegroFileType value)
        {
            return SetConverter<TAllegroFileType>.ContainsValue((Byte)value, RawData);
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            return obj is TAllegroFileTypeSet && Equals((TAllegroFileTypeSet)obj);
        }

        /// <summary>
        /// Returns false whenever either side is unallocated, so even two default values are
        /// unequal.
        /// </summary>
        public Boolean Equals(TAllegroFileTypeSet value)
        {
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Starts from 495 and, per byte, multiplies by 397 then XORs the byte: {3} hashes to
        /// 196515 ^ 3 = 196512. An unallocated set returns 0.
        /// </summary>
        public override Int32 GetHashCode()
        {
            if (!Allocated)
                return 0;

            return RawData.Aggregate(495, (current, item) => current * 397 ^ item);
        }

        public Boolean Allocated
        {
            get { return RawData != null; }
        }

        /// <summary>
        /// Only reached after both arrays are known non-null; differing lengths decide inequality
        /// before any byte is compared, so {1} and {1, 0} are unequal.
        /// </summary>
        private Boolean RawDataEquals(Byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;

            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }

}
