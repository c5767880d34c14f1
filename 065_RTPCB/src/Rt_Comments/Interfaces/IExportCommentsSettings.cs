/*
 * Extends the shared output settings with comment-export options: including the entire design,
 * including the original screenshot, and a period given by two doubles. ExportToParameters and
 * ImportFromParameters pass the settings as one BSTR string, and ResetToDefault restores the
 * defaults.
 */
using System.Runtime.InteropServices;

namespace Rt_Comments.Interfaces;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("3F179C70-B916-4058-B4AC-B1EC13A109BC")]
public interface IExportCommentsSettings : RT_Outputs.IOutputSettings
{
    [return: MarshalAs(UnmanagedType.BStr)]
    string ExportToParameters();

    void ImportFromParameters([In, MarshalAs(UnmanagedType.BStr)] string argParameters);
    void ResetToDefault();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIncludeEntireDesign();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIncludeOriginalScreenshot();

    double GetPeriodFrom();
    double GetPeriodTo();

    void SetIncludeEntireDesign([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetIncludeOriginalScreenshot([MarshalAs(UnmanagedType.I1)] bool argValue);
    void SetPeriodFrom(double argValue);
    void SetPeriodTo(double argValue);
}
