/*
 * Declares the COM contract for building a host report through a stream of calls. Start and End
 * members pair by name for report, section, table, row, cell, columns and sub-columns. Write
 * members add content between them, and WriteToFile produces the output. Nothing in these
 * signatures enforces the pairing or the order.
 */
using System.Runtime.InteropServices;

namespace DatamodelCompatibility_intf
{
    /// <summary>
    /// A report the host writes (title and file name): sections, tables of rows and cells, text and
    /// front matter, written to its file at the end.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_DesignerReport
    {
        /// <summary>
        /// HTML style strings are BStr arguments marked [In], so nothing comes back through them.
        /// </summary>
        void StartCell([In, MarshalAs(UnmanagedType.BStr)] string argHtmlStyle);
        /// <summary>
        /// Enum arguments cross as their underlying integer value.
        /// </summary>
        void StartColumnHeader(RT_Report.TColumnDataType argColumnDataType);
        void StartColumns([MarshalAs(UnmanagedType.I1)] bool argUseTitle);
        void StartReport(RT_PCB.TUnit argDefaultUnits);
        void StartRow([In, MarshalAs(UnmanagedType.BStr)] string argHtmlStyle);
        /// <summary>
        /// The two StartTable overloads occupy separate slots; the object headings argument has no
        /// MarshalAs, so it travels as a VARIANT.
        /// </summary>
        void StartTable([In, MarshalAs(UnmanagedType.BStr)] string argTitle, RT_Report.TTableOptions argTableOptions);
        void StartTable([In, MarshalAs(UnmanagedType.BStr)] string argTitle, object argColumnHeadings, RT_Report.TTableOptions argTableOptions);
        void StartTableFromStringList([In, MarshalAs(UnmanagedType.BStr)] string argTitle, object argColumnHeadings, object argColumnTypes, RT_Report.TTableOptions argTableOptions);
        void StartSection([In, MarshalAs(UnmanagedType.BStr)] string argSectionName);
        void StartSubColumns();
        void WriteCallBackText([In, MarshalAs(UnmanagedType.BStr)] string argStr, [In, MarshalAs(UnmanagedType.BStr)] string argProcess, [In, MarshalAs(UnmanagedType.BStr)] string argParameters, RT_ClientServerInterface.IServerDocumentView argView);
        void WriteCell([In, MarshalAs(UnmanagedType.BStr)] string argStr, [In, MarshalAs(UnmanagedType.BStr)] string argHtmlStyle);
        void WriteCoordinate(int argCoord);
        void WriteFrontMatter([In, MarshalAs(UnmanagedType.BStr)] string argName, [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void WriteHeading([In, MarshalAs(UnmanagedType.BStr)] string argStr);
        void WriteJumpToPrimitiveText([In, MarshalAs(UnmanagedType.BStr)] string argStr, object argPrimitive, RT_ClientServerInterface.IServerDocumentView argView);
        void WriteLine([In, MarshalAs(UnmanagedType.BStr)] string argStr);
        /// <summary>
        /// Arrays with no MarshalAs are marshalled as SAFEARRAYs by default: object[] as VARIANTs
        /// here, and string[] in the next overload as BSTRs.
        /// </summary>
        void WriteRow(object[] argValues);
        void WriteRow(object[] argValues, string[] argHtmlStyles);
        void WriteSectionHeading([In, MarshalAs(UnmanagedType.BStr)] string argStr);
        void WriteUnits();
        void WriteContents();
        void WriteSpace();
        /// <summary>
        /// The file method returns a BStr result, and its options argument crosses as an interface
        /// pointer by default.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string WriteToFile([In, MarshalAs(UnmanagedType.BStr)] string argGeneratingDocumentFilename, RT_Report_intf.IReportOutputOptions argReportOutputOptions);
        void WriteText([In, MarshalAs(UnmanagedType.BStr)] string argStr, [MarshalAs(UnmanagedType.I1)] bool argPreserveLines);
        void EndCell();
        void EndColumnHeader();
        void EndColumns();
        void EndTable();
        void EndReport();
        void EndRow();
        void EndSection();
        void EndSubColumns();
    }
}
