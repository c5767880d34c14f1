using Basic;
using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_LicenseManagement
{
    /// <summary>
    /// A collection of string literals related to License Management.
    /// </summary>
    public class Consts
    {
		/// <summary>
		/// All codes are zero or negative and distinct from each other. A new code needs a value
		/// not already used here.
		/// </summary>
		public const int
            cLMRefreshAll = 0,
			cLMInvalidLicense = -1, //invalid license id
			cLMRefreshOnDemand = -2,
			cLMRefreshStandalone = -3,
            cLMRefreshVault = -4,
			cLMRefreshPrivate = -5,
			cLMRefreshGeneralInfo = -6;

    }

    /// <summary>
    ///     This type is used for most methods that deal with set of options. Then user will have
    ///     hints available to pass the values of type TLicenseOperation only.
    /// </summary>
    public struct TLicenseOperations
    {
        /// <summary>
        /// Laid out as one inline byte when marshalled, the same as TTableOptions.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;
        public TLicenseOperations(params TLicenseOperation[] values)
        {
            // With no arguments, values is an empty array. new TLicenseOperations() skips this
            // constructor and leaves RawData null.
            RawData = SetConverter<TLicenseOperation>.SetToByteArray(values);
        }

        /// <summary>
        ///   Implicit convert operator from static wrapper for set of options to this type.
        ///   Allows the use of static wrapper classes instead of setting of TLicenseOperations type.
        /// </summary>
        /// <param name="source"></param>
        /// <returns>TLicenseOperations</returns>
        public static implicit operator TLicenseOperations(SetWrapper<TLicenseOperation> source)
        {
            // Shares the array reference from source.RawData without copying it.
            return new TLicenseOperations
            {
                RawData = source.RawData
            };
        }

        /// <summary>
        ///     An equals operation.
        /// </summary>
        public static bool operator ==(TLicenseOperations left, TLicenseOperations right)
        {
            // False when either RawData is null, including two default instances.
            return left.Equals(right);
        }

        /// <summary>
        ///     A not equals operation.
        /// </summary>
        public static bool operator !=(TLicenseOperations left, TLicenseOperations right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        ///   A union operation.
        /// </summary>
        public static TLicenseOperations operator +(TLicenseOperations left, TLicenseOperations right)
        {
            // result.RawData starts null and is filled by Union through ref. The same holds for
            // the difference and intersection below.
            TLicenseOperations result = new TLicenseOperations();
            SetConverter<TLicenseOperation>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        ///     An exception operation.
        /// </summary>
        public static TLicenseOperations operator -(TLicenseOperations left, TLicenseOperations right)
        {
            TLicenseOperations result = new TLicenseOperations();
            SetConverter<TLicenseOperation>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        ///     An intersection operation.
        /// </summary>
        public static TLicenseOperations operator *(TLicenseOperations left, TLicenseOperations right)
        {
            TLicenseOperations result = new TLicenseOperations();
            SetConverter<TLicenseOperation>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        ///     Sets value
        /// </summary>
        public void Set(TLicenseOperation value)
        {
            // The ref may reassign RawData. Calling this on a copy of the struct changes only the
            // copy.
            SetConverter<TLicenseOperation>.SetValue(value, ref RawData);
        }

        /// <summary>
        ///     Unsets value.
        /// </summary>
        public void Unset(TLicenseOperation value)
        {
            SetConverter<TLicenseOperation>.UnsetValue(value, ref RawData);
        }

        /// <summary>
        ///     Returns an array of set values.
        /// </summary>
        public TLicenseOperation[] GetValues()
        {
            return SetConverter<TLicenseOperation>.ByteArrayToSet(RawData);
        }

        /// <summary>
        ///     Returns whether the set contains given value.
        /// </summary>
        public bool ContainsValue(TLicenseOperation value)
        {
            // Only the low eight bits of the value survive the byte cast.
            return SetConverter<TLicenseOperation>.ContainsValue((byte)value, RawData);
        }

        /// <summary>
        ///     Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TLicenseOperations && Equals((TLicenseOperations)obj);
        }

        /// <summary>
        ///     Determines whether the specified <see cref="TLicenseOperations" />, is equal to this instance.
        /// </summary>
        public bool Equals(TLicenseOperations value)
        {
            // An instance with null RawData equals no other instance.
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        /// <summary>
        ///     Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated)
                return 0;

            // Uses the same hash as TTableOptions: {3} hashes to 196512, and an unallocated set
            // hashes to 0.
            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        /// <summary>
        ///     Returns whether the type has been allocated (RawData array is not nil)
        /// </summary>
        public bool Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {

            // A length mismatch alone makes the sets unequal, even when the extra bytes are zero.
            if (RawData.Length != value.Length)
                return false;

            return !(RawData.Where((item, index) => item != value[index]).Any());
        }

    }
}
