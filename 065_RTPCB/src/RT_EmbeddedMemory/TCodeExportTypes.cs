/*
 * Wraps a set of TCodeExportType values stored as a byte array and hands the bit-level work to
 * SetConverter from Basic. Values are built with the params constructor or converted implicitly
 * from SetWrapper, combined with +, - and *, and edited in place with Set and Unset. Equality and
 * hashing compare the raw bytes, and a null array, as in a default instance, counts as
 * unallocated.
 */
using System;
using System.Linq;
using Basic;

namespace RT_EmbeddedMemory
{
    public struct TCodeExportTypes
    {
        #region Raw Data
        /// <summary>
        /// For interop, ByValArray with SizeConst 1 marshals this array inline as one byte. A null
        /// array makes the value unallocated.
        /// </summary>
        [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        /// <summary>
        /// Reached only from Equals, after both arrays are known non-null. The length check runs
        /// first so value[index] never runs past the end; {5} against {5,0} is false on length
        /// alone.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
            {
                return false;
            }
            return !RawData.Where((item, index) => item != value[index]).Any();
        }
        #endregion

        /// <summary>
        /// With no arguments, values is an empty array.
        /// </summary>
        public TCodeExportTypes(params TCodeExportType[] values)
        {
            RawData = SetConverter<TCodeExportType>.SetToByteArray(values);
        }

        #region Comparison Operators
        public static implicit operator TCodeExportTypes(SetWrapper<TCodeExportType> source)
        {
            return new TCodeExportTypes
                   {
                       RawData = source.RawData
                   };
        }

        public static bool operator ==(TCodeExportTypes left, TCodeExportTypes right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TCodeExportTypes left, TCodeExportTypes right)
        {
            return !left.Equals(right);
        }
        #endregion

        #region Set Arithmetic

        /// <summary>
        /// result starts with RawData null and gets its array through the ref argument. The same
        /// holds for - and * below.
        /// </summary>
        public static TCodeExportTypes operator +(TCodeExportTypes left, TCodeExportTypes right)
        {
            var result = new TCodeExportTypes();
            SetConverter<TCodeExportType>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TCodeExportTypes operator -(TCodeExportTypes left, TCodeExportTypes right)
        {
            var result = new TCodeExportTypes();
            SetConverter<TCodeExportType>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        public static TCodeExportTypes operator *(TCodeExportTypes left, TCodeExportTypes right)
        {
            var result = new TCodeExportTypes();
            SetConverter<TCodeExportType>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        /// RawData is passed by ref so SetConverter can allocate or replace this instance's array.
        /// </summary>
        public void Set(TCodeExportType value)
        {
            SetConverter<TCodeExportType>.SetValue(value, ref RawData);
        }

        public void Unset(TCodeExportType value)
        {
            SetConverter<TCodeExportType>.UnsetValue(value, ref RawData);
        }

        public TCodeExportType[] GetValues()
        {
            return SetConverter<TCodeExportType>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TCodeExportType value)
        {
            return SetConverter<TCodeExportType>.ContainsValue((byte) value, RawData);
        }
        #endregion

        #region Equality
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(obj, null))
            {
                return false;
            }
            return obj is TCodeExportTypes && Equals((TCodeExportTypes) obj);
        }

        public bool Equals(TCodeExportTypes value)
        {
            // Returns false unless both arrays are allocated, which keeps null out of
            // RawDataEquals.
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
            // An unallocated value hashes to 0. Otherwise the bytes fold from the seed, each step
            // multiplying by 397 and XORing the byte: for {3}, 495 * 397 = 196515, XOR 3 = 196512.
            // An empty array hashes to 495.
            const int prime = 397;
            const int seed = 495;
            Func<int, byte, int> operation = (current, item) => (current * prime) ^ item;
            return RawData.Aggregate(seed, operation);
        }
        #endregion

        #region Allocation/Free members
        public bool Allocated
        {
            get
            {
                return RawData != null;
            }
        }
        #endregion
    }
}
