/*
 * Declares byte-sized enums for report column types, field kinds, output formats and table
 * options, each with First and Last constants bounding its range. Two COM interfaces describe
 * report output: an options object that names the report and holds a list of output
 * transformations, and the transformation itself, with its output name, flags and XSLT file. Both
 * derive from IAssociatedWithBitmap and declare its six members again with new. Managed COM
 * interop does not carry base-interface members into a derived IUnknown vtable, so these repeats
 * must keep the base's order ahead of each interface's own methods.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_Report
{
    // --- ENUMS ---

    public enum TColumnDataType : byte { ctNone, ctNumber, eTextCol }
    /// <summary>
    /// The members run from 0 to 2, so Last is eTextCol, even though its prefix differs from the
    /// other two.
    /// </summary>
    public static class TColumnDataTypeConsts { public const TColumnDataType First = TColumnDataType.ctNone; public const TColumnDataType Last = TColumnDataType.eTextCol; }

    /// <summary>
    /// Thirteen kinds, so First is 0 and Last is 12; inserting a member shifts every later value
    /// and breaks stored or marshalled bytes.
    /// </summary>
    public enum TReportFieldKind : byte { eFieldString, eFieldSmallint, eFieldInteger, eFieldWord, eFieldBoolean, eFieldFloat, eFieldDate, eFieldTime, eFieldDateTime, eFieldFixedChar, eFieldWideString, eFieldMemo, eFieldGraphic }
    public static class TReportFieldKindConsts { public const TReportFieldKind First = TReportFieldKind.eFieldString; public const TReportFieldKind Last = TReportFieldKind.eFieldGraphic; }

    /// <summary>
    /// rpHTML is 0 and the default, so an unset format means HTML.
    /// </summary>
    public enum TReportFormat : byte { rpHTML, rpXML, rpTXT }
    public static class TReportFormatConsts { public const TReportFormat First = TReportFormat.rpHTML; public const TReportFormat Last = TReportFormat.rpTXT; }

    /// <summary>
    /// Values run 0 to 3 in sequence and ctSpanTitleAcrossHeader is 0, so these are ordinals rather
    /// than bit masks and cannot be OR-ed together.
    /// </summary>
    public enum TTableOption : byte { ctSpanTitleAcrossHeader, ctSuppressTitle, ctWriteNumericTotals, UseColumnHeaders /* part 167's table with column headers */ }
    public static class TTableOptionConsts { public const TTableOption First = TTableOption.ctSpanTitleAcrossHeader; public const TTableOption Last = TTableOption.UseColumnHeaders; }

    // --- INTERFACES ---

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F5F8C465-D36F-439C-981B-59001CD9A2F1")]
    public interface IReportOutputOptions : IAssociatedWithBitmap
    {
        /// <summary>
        /// These six slots follow the base interface's order; moving one shifts every later vtable
        /// slot and makes native callers invoke the wrong method.
        /// </summary>
        new uint GetBitmapFileMaskColor();
        [return: MarshalAs(UnmanagedType.BStr)] new string GetBitmapFile();
        new void SetBitmapFileMaskColor([In] uint argValue);
        new void SetBitmapFile([In, MarshalAs(UnmanagedType.BStr)] string argStr);
        new void Import_FromOptionsReader([In, MarshalAs(UnmanagedType.Interface)] IOptionsReader argOptionsReader);
        new void Export_ToOptionsWriter([In, MarshalAs(UnmanagedType.Interface)] IOptionsWriter argOptionsWriter);
        
        /// <summary>
        /// Returns one transformation by index, and GetAvailableTransformationCount gives the
        /// number to loop over.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IReportOutputTransformation GetAvailableTransformations(int argIndex);
        int GetAvailableTransformationCount();
        [return: MarshalAs(UnmanagedType.BStr)] string GetReportName();
        void SetReportName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>
        /// Taken together with AddOutputTransformation, a caller can clear the list and then
        /// rebuild it one entry at a time.
        /// </summary>
        void RemoveOutputTransformations();
        [return: MarshalAs(UnmanagedType.Interface)] IReportOutputTransformation AddOutputTransformation();
    }

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("E753CF9B-1793-4279-9DC3-A7F9CACF0715")]
    public interface IReportOutputTransformation : IAssociatedWithBitmap
    {
        new uint GetBitmapFileMaskColor();
        [return: MarshalAs(UnmanagedType.BStr)] new string GetBitmapFile();
        new void SetBitmapFileMaskColor([In] uint argValue);
        new void SetBitmapFile([In, MarshalAs(UnmanagedType.BStr)] string argStr);
        new void Import_FromOptionsReader([In, MarshalAs(UnmanagedType.Interface)] IOptionsReader argOptionsReader);
        new void Export_ToOptionsWriter([In, MarshalAs(UnmanagedType.Interface)] IOptionsWriter argOptionsWriter);

        [return: MarshalAs(UnmanagedType.BStr)] string GetOutputName();
        /// <summary>
        /// The I1 return makes each bool a single byte across the COM boundary instead of the
        /// four-byte default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetGenerate();
        [return: MarshalAs(UnmanagedType.I1)] bool GetShow();
        [return: MarshalAs(UnmanagedType.BStr)] string GetXSLTFilename();
        [return: MarshalAs(UnmanagedType.BStr)] string GetReportName();

        /// <summary>
        /// Each setter matches a getter above, with the same BStr or I1 marshalling, so values
        /// round-trip in the same form.
        /// </summary>
        void SetOutputName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetGenerate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetShow([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetXSLTFilename([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
