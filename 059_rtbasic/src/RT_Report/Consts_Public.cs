using Basic;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace RT_Report
{
    /// <summary>
    /// A collection of string literals related to Report.
    /// </summary>
    public class Consts
    {
        public const string
            cReportOptions                      = "ReportOptions";
        public const char
            cReportFieldDelimiter               = '|';
        /// <summary>
        /// cDefaultReportFileExtention repeats the cHTMLExtension literal instead of referring to
        /// it, so editing one does not change the other.
        /// </summary>
        public const string
            cHTMLExtension                      = ".html",           
            cXMLExtension                       = ".xml",
            cTXTExtension                       = ".txt",
            cDefaultReportFileExtention         = ".html",
            cDefaultXSLTFilenameForHTML         = "report_html_default.xsl",
            cStackupCompatibilityXSLTFilenameForHTML = "report_html_stackup_compatibility.xsl",                        
            cDefaultXSLTFilenameForTXT          = "report_txt_default.xsl";                                   

        /// <summary>
        /// An array (set) of report field kind, for number field kind.
        /// </summary>
        public static readonly TReportFieldKind[] cReportField_Numeric =
        {
            TReportFieldKind.eFieldSmallint,
            TReportFieldKind.eFieldInteger,
            TReportFieldKind.eFieldWord,
            TReportFieldKind.eFieldFloat
        };

       /// <summary>
       /// A dictionary mapping report field kind to its string representation.
       /// </summary>
        public static readonly IReadOnlyDictionary<TReportFieldKind, string>
             cReportFieldKindStrings = new ReadOnlyDictionary<TReportFieldKind, string>(new Dictionary<TReportFieldKind, string>
            {
                { TReportFieldKind.eFieldString, "String" },
                { TReportFieldKind.eFieldSmallint, "Integer" },
                { TReportFieldKind.eFieldInteger, "Integer" },
                { TReportFieldKind.eFieldWord, "Integer" },
                { TReportFieldKind.eFieldBoolean, "Boolean" },
                { TReportFieldKind.eFieldFloat, "Float" },
                { TReportFieldKind.eFieldDate, "Date" },
                { TReportFieldKind.eFieldTime, "Time" },
                { TReportFieldKind.eFieldDateTime, "DateTime" },
                { TReportFieldKind.eFieldMemo, "String" },
                { TReportFieldKind.eFieldGraphic, "String" }
            });
    }

    /// <summary>
    ///     This type is used for most methods that deal with set of options. Then user will have
    ///     hints available to pass the values of type TTableOption only.
    /// </summary>
    public struct TTableOptions
    {
        /// <summary>
        /// Marshalled as exactly one inline byte, so the unmanaged layout carries a single byte of
        /// set data.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1)]
        public byte[] RawData;
        public TTableOptions(params TTableOption[] values)
        {
            // A call with no arguments passes an empty array, never null. new TTableOptions() does
            // not reach this constructor: it zero-initializes the struct and leaves RawData null.
            RawData = SetConverter<TTableOption>.SetToByteArray(values);
        }

        /// <summary>
        ///   Implicit convert operator from static wrapper for set of options to this type.
        ///   Allows the use of static wrapper classes instead of setting of TTableOptions type.
        /// </summary>
        /// <param name="source"></param>
        /// <returns>TTableOptions</returns>
        public static implicit operator TTableOptions(SetWrapper<TTableOption> source)
        {
            // No copy is made here; the result holds the same array reference that source.RawData
            // yields.
            return new TTableOptions
            {
                RawData = source.RawData
            };
        }

        /// <summary>
        ///     An equals operation.
        /// </summary>
        public static bool operator ==(TTableOptions left, TTableOptions right)
        {
            // Goes through Equals, so the result is false when either side has null RawData, even
            // when a default instance is compared with itself.
            return left.Equals(right);
        }

        /// <summary>
        ///     A not equals operation.
        /// </summary>
        public static bool operator !=(TTableOptions left, TTableOptions right)
        {
            return !left.Equals(right);
        }

        /// <summary>
        ///   A union operation.
        /// </summary>
        public static TTableOptions operator +(TTableOptions left, TTableOptions right)
        {
            // The struct is zero-initialized, so result.RawData starts null and is handed to Union
            // by ref to receive the combined set.
            TTableOptions result = new TTableOptions();
            SetConverter<TTableOption>.Union(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        ///     An exception operation.
        /// </summary>
        public static TTableOptions operator -(TTableOptions left, TTableOptions right)
        {
            // Keeps the members of left that are absent from right. result.RawData starts null, as
            // in the union.
            TTableOptions result = new TTableOptions();
            SetConverter<TTableOption>.Except(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        ///     An intersection operation.
        /// </summary>
        public static TTableOptions operator *(TTableOptions left, TTableOptions right)
        {
            TTableOptions result = new TTableOptions();
            SetConverter<TTableOption>.Intersect(ref result.RawData, left.RawData, right.RawData);
            return result;
        }

        /// <summary>
        ///     Sets value
        /// </summary>
        public void Set(TTableOption value)
        {
            // RawData is passed by ref and the field may be reassigned. If this runs on a copy of
            // the struct, such as one read from a property, only the copy changes.
            SetConverter<TTableOption>.SetValue(value, ref RawData);
        }

        /// <summary>
        ///     Unsets value.
        /// </summary>
        public void Unset(TTableOption value)
        {
            SetConverter<TTableOption>.UnsetValue(value, ref RawData);
        }

        /// <summary>
        ///     Returns an array of set values.
        /// </summary>
        public TTableOption[] GetValues()
        {
            return SetConverter<TTableOption>.ByteArrayToSet(RawData);
        }

        /// <summary>
        ///     Returns whether the set contains given value.
        /// </summary>
        public bool ContainsValue(TTableOption value)
        {
            // Passed as a byte cast, so only the low eight bits of the enum value reach the
            // lookup.
            return SetConverter<TTableOption>.ContainsValue((byte)value, RawData);
        }

        /// <summary>
        ///     Determines whether the specified <see cref="System.Object" />, is equal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            return obj is TTableOptions && Equals((TTableOptions)obj);
        }

        /// <summary>
        ///     Determines whether the specified <see cref="TTableOptions" />, is equal to this instance.
        /// </summary>
        public bool Equals(TTableOptions value)
        {
            // A default instance equals nothing, not even another default instance.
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

            // Seed 495, then hash = hash * 397 ^ byte for each element, wrapping on overflow.
            // Example: {3} gives 495 * 397 = 196515, and 196515 xor 3 = 196512. An empty array
            // gives 495.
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

            // Arrays of different length are unequal even if the extra bytes are zero.
            if (RawData.Length != value.Length)
                return false;

            // The lengths match at this point, so value[index] stays in range.
            return !(RawData.Where((item, index) => item != value[index]).Any());
        }

    }
}
