/*
 * Gathers shared constants for the supplier layer and defines three set structs that store enum
 * members as bytes. Consts holds supplier display names, a timeout, the full list of search
 * filters, message identifiers, and default currency, language and country strings.
 * TSkipOptionSet, TSupplierSearchFilters and TSupplierIncludeOptionSet all have the same shape.
 * Each keeps its members in a RawData byte array and hands building, union, difference,
 * intersection, adding, removing, listing and testing to Basic.SetConverter for its enum. Equality
 * and hashing are computed locally from the raw bytes, and a set whose RawData is null counts as
 * unallocated.
 */
using System;
using System.Runtime.InteropServices;
using System.Linq;

namespace RT_Supplier
{
    public class Consts
    {
        /// <summary>
        /// Several names differ from their identifiers: cSupplierName_DigiKey is "Digi-Key" with a
        /// hyphen and cSupplierName_RS is "RS-Components". Compare against the constant, not
        /// against a string derived from the field name.
        /// </summary>
        public const string cSupplierName_Allied = "Allied";
        public const string cSupplierName_Arrow = "Arrow";
        public const string cSupplierName_Avnet = "Avnet";
        public const string cSupplierName_DigiKey = "Digi-Key";
        public const string cSupplierName_Farnell = "Farnell";
        public const string cSupplierName_Mouser = "Mouser";
        public const string cSupplierName_Newark = "Newark";
        public const string cSupplierName_Melnotro = "Melnotro";
        public const string cSupplierName_ODBC = "ODBC";
        public const string cSupplierName_TME = "TME";
        public const string cSupplierName_RS = "RS-Components";
        public const string cSupplierName_Alnevio = "Alnevio";

        /// <summary>
        /// Timeout in milliseconds: 60000 ms is 60 seconds.
        /// </summary>
        public const int cSupplierTimeoutMS = 60000;

        /// <summary>
        /// Lists each of the six filter values once. static readonly fixes only the array
        /// reference, so the elements can still be overwritten, and any write would be seen by
        /// every reader of this shared array.
        /// </summary>
        public static readonly TSupplierSearchFilter[] cAllSupplierSearchFilters = new TSupplierSearchFilter[]
        {
            TSupplierSearchFilter.eFilter_InStock,
            TSupplierSearchFilter.eFilter_RoHSCompliant,
            TSupplierSearchFilter.eFilter_LeadFree,
            TSupplierSearchFilter.eFilter_PrototypeQuantities,
            TSupplierSearchFilter.eFilter_CutTape,
            TSupplierSearchFilter.eFilter_TopSellers,
        };

        /// <summary>
        /// Each identifier sets bit 0x8000 on a small offset, so CM_SUPPLIER_SEARCHRESULT is 0x8000
        /// | 0x190 = 0x8190. The offsets are not in declaration order; 0x19B sits between 0x192 and
        /// 0x193 here. All twelve are distinct and cover 0x190 to 0x19F except 0x194 to 0x197, so a
        /// new identifier must avoid the used ones.
        /// </summary>
        public const int CM_SUPPLIER_SEARCHRESULT = 0x8000 | 0x190;
        public const int CM_SUPPLIER_SEARCHSTATISTICS = 0x8000 | 0x191;
        public const int CM_SUPPLIER_SEARCHERROR = 0x8000 | 0x192;
        public const int CM_SUPPLIER_ENDSEARCHBYKEYWORD = 0x8000 | 0x19B;
        public const int CM_SUPPLIER_CATEGORYPARAMETERS = 0x8000 | 0x193;
        public const int CM_SUPPLIER_SEARCHCOMPLETED = 0x8000 | 0x19D;

        /// <summary>
        /// This group uses offsets 0x198 to 0x19A, 0x19C, 0x19E and 0x19F, which interleave with
        /// the first group's values rather than following them.
        /// </summary>
        public const int CM_SUPPLIER_SEARCHBYKEYWORD = 0x8000 | 0x198;
        public const int CM_SUPPLIER_SEARCHBYSUPPLIERPARTNUMBER = 0x8000 | 0x199;
        public const int CM_SUPPLIER_SEARCHBYMANUFACTURERPARTNUMBER = 0x8000 | 0x19A;
        public const int CM_SUPPLIER_GETCATEGORYPARAMETERS = 0x8000 | 0x19C;
        public const int CM_SUPPLIER_OPTIONS_PAGE_MAKE_READ_ONLY = 0x8000 | 0x19E;
        public const int CM_SUPPLIER_QUERY_SEARCH_STATUS = 0x8000 | 0x19F;

        /// <summary>
        /// Default currency code, culture-style language tag and country text; ERROR_PART_NOT_FOUND
        /// is the integer error code 1.
        /// </summary>
        public const string cSupplierDefaultCurrency = "USD";
        public const string cSupplierDefaultLanguage = "en-US";
        public const string cSupplierDefaultCountry = "Unknown";
        public const int ERROR_PART_NOT_FOUND = 1;
    }

    /// <summary>
    /// Set of TSkipOption values held as raw bytes whose layout belongs to
    /// Basic.SetConverter&lt;TSkipOption&gt;. A default instance has RawData null: it is
    /// unallocated, it hashes to 0, and it equals nothing. Because this is a struct, a copy made by
    /// assignment refers to the same RawData array as the original.
    /// </summary>
    public struct TSkipOptionSet
    {
        /// <summary>
        /// For interop the field is marshaled as an inline array of exactly one byte.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        /// <summary>
        /// Builds the bytes from the given values. new TSkipOptionSet() with no arguments does not
        /// reach this constructor; it yields the default, unallocated value.
        /// </summary>
        public TSkipOptionSet(params TSkipOption[] values)
        {
            RawData = Basic.SetConverter<TSkipOption>.SetToByteArray(values);
        }

        public static implicit operator TSkipOptionSet(Basic.SetWrapper<TSkipOption> source)
        {
            return new TSkipOptionSet { RawData = source.RawData };
        }

        /// <summary>
        /// Delegates to Equals, so two unallocated sets compare unequal here and != between them
        /// returns true.
        /// </summary>
        public static bool operator ==(TSkipOptionSet left, TSkipOptionSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TSkipOptionSet left, TSkipOptionSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// result starts unallocated with RawData null, and Union fills it through ref from both
        /// operands. The - operator follows the same pattern with Except, and * does so with
        /// Intersect.
        /// </summary>
        public static TSkipOptionSet operator +(TSkipOptionSet left, TSkipOptionSet right)
        {
            TSkipOptionSet result = new TSkipOptionSet();

            Basic.SetConverter<TSkipOption>.Union(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSkipOptionSet operator -(TSkipOptionSet left, TSkipOptionSet right)
        {
            TSkipOptionSet result = new TSkipOptionSet();

            Basic.SetConverter<TSkipOption>.Except(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSkipOptionSet operator *(TSkipOptionSet left, TSkipOptionSet right)
        {
            TSkipOptionSet result = new TSkipOptionSet();

            Basic.SetConverter<TSkipOption>.Intersect(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        /// <summary>
        /// RawData is passed by ref so the converter can allocate or replace the array. Calling Set
        /// or Unset on a copy of the struct, such as one returned by a property, changes only that
        /// copy.
        /// </summary>
        public void Set(TSkipOption value)
        {
            Basic.SetConverter<TSkipOption>.SetValue(value, ref RawData);
        }

        public void Unset(TSkipOption value)
        {
            Basic.SetConverter<TSkipOption>.UnsetValue(value, ref RawData);
        }

        public TSkipOption[] GetValues()
        {
            return Basic.SetConverter<TSkipOption>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// The enum value is narrowed to a byte before the lookup.
        /// </summary>
        public bool ContainsValue(TSkipOption value)
        {
            return Basic.SetConverter<TSkipOption>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return (obj is TSkipOptionSet) && Equals((TSkipOptionSet)obj);
        }

        /// <summary>
        /// Once both sides are allocated, two sets are equal only when their arrays have the same
        /// length and the same bytes in the same order.
        /// </summary>
        public bool Equals(TSkipOptionSet value)
        {
            // if any of the sets are "empty" return false
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Folds the bytes starting from 495: each step multiplies by 397 and XORs in the next
        /// byte. For RawData {0x05}, 495 * 397 = 196515, and 196515 ^ 5 = 196518. Equal arrays
        /// always produce equal hashes, which keeps the hash consistent with Equals. On long arrays
        /// the product wraps silently in the default unchecked context.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated)
                return 0;

            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        /// <summary>
        /// Reached only from Equals after both arrays are known to be non-null. The length check
        /// comes first, so value[index] is never read past its end.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;

            return RawData.Where((item, index) => item != value[index]).Any() == false;
        }
    }


    /// <summary>
    /// Same structure and rules as TSkipOptionSet, applied to TSupplierSearchFilter.
    /// Consts.cAllSupplierSearchFilters can be passed straight to the params constructor to build a
    /// set holding every filter.
    /// </summary>
    public struct TSupplierSearchFilters
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        public TSupplierSearchFilters(params TSupplierSearchFilter[] values)
        {
            RawData = Basic.SetConverter<TSupplierSearchFilter>.SetToByteArray(values);
        }

        public static implicit operator TSupplierSearchFilters(Basic.SetWrapper<TSupplierSearchFilter> source)
        {
            return new TSupplierSearchFilters { RawData = source.RawData };
        }

        public static bool operator ==(TSupplierSearchFilters left, TSupplierSearchFilters right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TSupplierSearchFilters left, TSupplierSearchFilters right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Union into a result that starts unallocated; only result goes by ref, and the operands
        /// are passed as plain arrays.
        /// </summary>
        public static TSupplierSearchFilters operator +(TSupplierSearchFilters left, TSupplierSearchFilters right)
        {
            TSupplierSearchFilters result = new TSupplierSearchFilters();

            Basic.SetConverter<TSupplierSearchFilter>.Union(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSupplierSearchFilters operator -(TSupplierSearchFilters left, TSupplierSearchFilters right)
        {
            TSupplierSearchFilters result = new TSupplierSearchFilters();

            Basic.SetConverter<TSupplierSearchFilter>.Except(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSupplierSearchFilters operator *(TSupplierSearchFilters left, TSupplierSearchFilters right)
        {
            TSupplierSearchFilters result = new TSupplierSearchFilters();

            Basic.SetConverter<TSupplierSearchFilter>.Intersect(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        /// <summary>
        /// Changes this struct's RawData through ref; on a copy of the struct the change is lost.
        /// </summary>
        public void Set(TSupplierSearchFilter value)
        {
            Basic.SetConverter<TSupplierSearchFilter>.SetValue(value, ref RawData);
        }

        public void Unset(TSupplierSearchFilter value)
        {
            Basic.SetConverter<TSupplierSearchFilter>.UnsetValue(value, ref RawData);
        }

        public TSupplierSearchFilter[] GetValues()
        {
            return Basic.SetConverter<TSupplierSearchFilter>.ByteArrayToSet(RawData);
        }

        public bool ContainsValue(TSupplierSearchFilter value)
        {
            return Basic.SetConverter<TSupplierSearchFilter>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return (obj is TSupplierSearchFilters) && Equals((TSupplierSearchFilters)obj);
        }

        /// <summary>
        /// Delegates to the byte-for-byte comparison once both sides are allocated, so a
        /// default-valued filter set never equals another.
        /// </summary>
        public bool Equals(TSupplierSearchFilters value)
        {
            // if any of the sets are "empty" return false
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Uses the same 495/397 fold as TSkipOptionSet, so instances of different set types
        /// holding identical bytes hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated)
                return 0;

            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;

            return RawData.Where((item, index) => item != value[index]).Any() == false;
        }
    }


    /// <summary>
    /// A third instance of the same byte-backed set pattern, for TSupplierIncludeOption; RawData
    /// again marshals as a single inline byte.
    /// </summary>
    public struct TSupplierIncludeOptionSet
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;

        public TSupplierIncludeOptionSet(params TSupplierIncludeOption[] values)
        {
            RawData = Basic.SetConverter<TSupplierIncludeOption>.SetToByteArray(values);
        }

        public static implicit operator TSupplierIncludeOptionSet(Basic.SetWrapper<TSupplierIncludeOption> source)
        {
            return new TSupplierIncludeOptionSet { RawData = source.RawData };
        }

        public static bool operator ==(TSupplierIncludeOptionSet left, TSupplierIncludeOptionSet right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(TSupplierIncludeOptionSet left, TSupplierIncludeOptionSet right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        /// Same union pattern as the other sets: a fresh unallocated result is filled by ref.
        /// </summary>
        public static TSupplierIncludeOptionSet operator +(TSupplierIncludeOptionSet left, TSupplierIncludeOptionSet right)
        {
            TSupplierIncludeOptionSet result = new TSupplierIncludeOptionSet();

            Basic.SetConverter<TSupplierIncludeOption>.Union(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSupplierIncludeOptionSet operator -(TSupplierIncludeOptionSet left, TSupplierIncludeOptionSet right)
        {
            TSupplierIncludeOptionSet result = new TSupplierIncludeOptionSet();

            Basic.SetConverter<TSupplierIncludeOption>.Except(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public static TSupplierIncludeOptionSet operator *(TSupplierIncludeOptionSet left, TSupplierIncludeOptionSet right)
        {
            TSupplierIncludeOptionSet result = new TSupplierIncludeOptionSet();

            Basic.SetConverter<TSupplierIncludeOption>.Intersect(ref result.RawData, left.RawData, right.RawData);

            return result;
        }

        public void Set(TSupplierIncludeOption value)
        {
            Basic.SetConverter<TSupplierIncludeOption>.SetValue(value, ref RawData);
        }

        public void Unset(TSupplierIncludeOption value)
        {
            Basic.SetConverter<TSupplierIncludeOption>.UnsetValue(value, ref RawData);
        }

        public TSupplierIncludeOption[] GetValues()
        {
            return Basic.SetConverter<TSupplierIncludeOption>.ByteArrayToSet(RawData);
        }

        /// <summary>
        /// Narrows the value to a byte before the lookup, as in the other two sets.
        /// </summary>
        public bool ContainsValue(TSupplierIncludeOption value)
        {
            return Basic.SetConverter<TSupplierIncludeOption>.ContainsValue((byte)value, RawData);
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return (obj is TSupplierIncludeOptionSet) && Equals((TSupplierIncludeOptionSet)obj);
        }

        /// <summary>
        /// After the allocation guard, defers to RawDataEquals, which compares lengths first and
        /// then each byte.
        /// </summary>
        public bool Equals(TSupplierIncludeOptionSet value)
        {
            // if any of the sets are "empty" return false
            if (!Allocated || !value.Allocated)
                return false;

            return RawDataEquals(value.RawData);
        }

        /// <summary>
        /// Returns 0 for an unallocated set; otherwise applies the 495/397 fold over the bytes.
        /// </summary>
        public override int GetHashCode()
        {
            if (!Allocated)
                return 0;

            return RawData.Aggregate(495, (current, item) => (current * 397) ^ item);
        }

        public bool Allocated
        {
            get { return RawData != null; }
        }

        /// <summary>
        /// Relies on the caller having already checked both arrays for null.
        /// </summary>
        private bool RawDataEquals(byte[] value)
        {
            if (RawData.Length != value.Length)
                return false;

            return RawData.Where((item, index) => item != value[index]).Any() == false;
        }
    }
}
