/*
 * Provides a value-type set of TDratatiaFileType members whose contents live in a byte array.
 * Construction, set combination, membership and listing are all passed to
 * SetConverter<TDratatiaFileType>, while equality and hashing are worked out here from the bytes.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces;
using Basic;


namespace RT_Importer_Dratatia
{
    /// <summary>
    /// Byte-backed set of TDratatiaFileType values; a default instance has null RawData and counts as
    /// unallocated.
    /// </summary>
    public struct TDratatiaFileTypeSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public Byte[] RawData;

        /// <summary>
        /// params lets a caller list file types directly; SetToByteArray produces the initial
        /// RawData.
        /// </summary>
        public TDratatiaFileTypeSet(params TDratatiaFileType[] values)
        {
            RawData = SetConverter<TDratatiaFileType>.SetToByteArray(values);
        }

        /// <summary>
        /// Lets a SetWrapper&lt;TDratatiaFileType&gt; be used where this set is expected, assigning
        /// the wrapper's RawData to a fresh value.
        /// </summary>
        public static implicit operator TDratatiaFileTypeSet(SetWrapper<TDratatiaFileType> source)
        {
            TDratatiaFileTypeSet result = new TDratatiaFileTypeSet();
            result.RawData = source.RawData;
            return result;
        }

        /// <summary>
        /// Both == and != rely on Equals, so comparing with a default value always gives == false.
        /// </summary>
        public static Boolean operator ==(TDratatiaFileTypeSet left, TDratatiaFileTypeSet right)
        {
            return left.Equals(right);
        }

        public static Boolean operator !=(TDratatiaFileTypeSet left, TDratatiaFileTypeSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// The result's RawData is null until SetConverter assigns it through ref. The operand
        /// arrays are passed unchanged, and - and * follow the same pattern.
        /// </summary>
        public static TDratatiaFileTypeSet operator +(TDratatiaFileTypeSet left, TDratatiaFileTypeSet right)
        {
            TDratatiaFileTypeSet result = new TDratatiaFileTypeSet();
            SetConverter<TDratatiaFileType>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TDratatiaFileTypeSet operator -(TDratatiaFileTypeSet left, TDratatiaFileTypeSet right)
        {
            TDratatiaFileTypeSet result = new TDratatiaFileTypeSet();
            SetConverter<TDratatiaFileType>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TDratatiaFileTypeSet operator *(TDratatiaFileTypeSet left, TDratatiaFileTypeSet right)
        {
            TDratatiaFileTypeSet result = new TDratatiaFileTypeSet();
            SetConverter<TDratatiaFileType>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// Because the struct is a value type, an array newly assigned through ref reaches only the
        /// variable the call was made on, not earlier copies.
        /// </summary>
        public void Set(TDratatiaFileType value)
        {
            SetConverter<TDratatiaFileType>.SetValue(value, ref RawData);
        }

        public void Unset(TDratatiaFileType value)
        {
            SetConverter<TDratatiaFileType>.UnsetValue(value, ref RawData);
        }

        public TDratatiaFileType[] GetValues()
        {
            return SetConverter<TDratatiaFileType>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The member is cast to Byte before the lookup, unlike Set and Unset, which pass the enum
        /// value.
        /// </summary>
        public Boolean ContainsValue(TDratatiaFileType value)
        {
            return SetConverter<TDratatiaFileType>.ContainsValue((Byte)value, RawData);
        }

        public override bool Equals(Object obj)
        {
            if (obj == null)
                return false;

            return obj is TDratatiaFileTypeSet && Equals((TDratatiaFileTypeSet)obj);
        }

        /// <summary>
        /// An unallocated side gives false before any bytes are looked at; otherwise lengths and
        /// then each byte must match.
        /// </summary>
        public Boolean Equals(TDratatiaFileTypeSet value)
        {
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Equal byte arrays give equal hashes, which keeps this consistent with Equals. For {3}:
        /// 495 * 397 = 196515, and 196515 ^ 3 = 196512.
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
        /// Private, and called only from Equals once both arrays are non-null. {4} and {4, 0}
        /// differ on length alone; for equal lengths, the first differing index makes Any true and
        /// the result false.
        /// </summary>
        private Boolean RawDataEquals(Byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;

            return !RawData.Where((item, index) => item != value[index]).Any();
        }
    }


}
