using System.Runtime.InteropServices;

namespace RT_DotNetExpImpInterface
{
    /// <summary>
    /// A .NET exporter/importer the host creates by name: describes its formats for a platform and
    /// exports the current document to, or imports it from, a file in a format.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExportImportInterface
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetImporterDescription([In, MarshalAs(UnmanagedType.BStr)] string argPlatformID);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetExporterDescription([In, MarshalAs(UnmanagedType.BStr)] string argPlatformID);
        void ExportFileFrom([In, MarshalAs(UnmanagedType.BStr)] string argPlatformID, [In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argFormat);
        void ImportFileInto([In, MarshalAs(UnmanagedType.BStr)] string argPlatformID, [In, MarshalAs(UnmanagedType.BStr)] string argFileName, [In, MarshalAs(UnmanagedType.BStr)] string argFormat);
    }
}
