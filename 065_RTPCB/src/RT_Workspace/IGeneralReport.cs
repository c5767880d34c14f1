/*
 * Declares a COM interface for building a report in which paired start and end calls bracket the
 * report, its sections and its tables. WriteToFile takes a file name and returns a string.
 */
using System.Runtime.InteropServices;

namespace RT_Workspace;

[Guid("559EA3B2-6B60-4A8E-AF7B-A9B7854FEB16")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IGeneralReport : IBaseReport
{
    void StartReport();

    void EndReport();

    void StartSection([In] [MarshalAs(UnmanagedType.BStr)] string argSectionName);

    void EndSection();

    void StartTable([In] [MarshalAs(UnmanagedType.BStr)] string argTitle);

    void StartTableWithHeading([In] [MarshalAs(UnmanagedType.BStr)] string argTitle, [In] [MarshalAs(UnmanagedType.BStr)] string argColumnHeadings);

    void EndTable();

    [return: MarshalAs(UnmanagedType.BStr)]
    string WriteToFile([In] [MarshalAs(UnmanagedType.BStr)] string argFilename);

    nint DM_ObjectAdress();

    /// <summary>
    /// Each argument is a single BSTR, so a row's values and its styles each travel as one string.
    /// </summary>
    void WriteRow([In] [MarshalAs(UnmanagedType.BStr)] string argValues, [In] [MarshalAs(UnmanagedType.BStr)] string argHtmlStyles);
}
