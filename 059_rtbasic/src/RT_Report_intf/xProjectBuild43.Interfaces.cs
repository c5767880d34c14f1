/*
 * Declares the same two report-output COM interfaces again in another namespace, with GUIDs
 * identical to those in RT_Report. Because COM identifies an interface by its GUID, both
 * declarations describe one vtable. Their method lists and order must therefore stay the same, or
 * a pointer obtained through one declaration calls the wrong slots when used through the other.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace RT_Report_intf
{
    /// <summary>
    /// Same GUID as RT_Report.IReportOutputOptions, so a change to one method list must be made in
    /// both.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("F5F8C465-D36F-439C-981B-59001CD9A2F1")]
    public interface IReportOutputOptions : IAssociatedWithBitmap
    {
        /// <summary>
        /// The inherited bitmap and options members are repeated first, because interop lays out
        /// only members declared directly on this interface.
        /// </summary>
        new uint GetBitmapFileMaskColor();
        [return: MarshalAs(UnmanagedType.BStr)] new string GetBitmapFile();
        new void SetBitmapFileMaskColor([In] uint argValue);
        new void SetBitmapFile([In, MarshalAs(UnmanagedType.BStr)] string argStr);
        new void Import_FromOptionsReader([In, MarshalAs(UnmanagedType.Interface)] IOptionsReader argOptionsReader);
        new void Export_ToOptionsWriter([In, MarshalAs(UnmanagedType.Interface)] IOptionsWriter argOptionsWriter);
        
        /// <summary>
        /// The options interface is the only place listed here that hands out transformations: by
        /// index, by count, or by adding a new one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IReportOutputTransformation GetAvailableTransformations(int argIndex);
        int GetAvailableTransformationCount();
        [return: MarshalAs(UnmanagedType.BStr)] string GetReportName();
        void SetReportName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        void RemoveOutputTransformations();
        [return: MarshalAs(UnmanagedType.Interface)] IReportOutputTransformation AddOutputTransformation();
    }

    /// <summary>
    /// Same GUID as RT_Report.IReportOutputTransformation, so the slot order from here down must
    /// match that declaration.
    /// </summary>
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

        /// <summary>
        /// Five getters come before four setters, and this grouping fixes their vtable positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] string GetOutputName();
        [return: MarshalAs(UnmanagedType.I1)] bool GetGenerate();
        [return: MarshalAs(UnmanagedType.I1)] bool GetShow();
        [return: MarshalAs(UnmanagedType.BStr)] string GetXSLTFilename();
        [return: MarshalAs(UnmanagedType.BStr)] string GetReportName();

        void SetOutputName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetGenerate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetShow([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetXSLTFilename([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
