/*
 * Declares the COM interface a board exposes for stackup reporting. Callers read the default
 * stack, walk the sub-stacks by position up to GetLayerStacksCount and the features up to
 * GetLayerStackFeaturesCount, fill in report columns, and export the stack to a file, string, XLSX
 * workbook or image.
 */
using System.Runtime.InteropServices;
using RT_PCB;

namespace Rt_LayerStackManager.Interfaces
{
    /// <summary>
    /// One board's stackups for reports: the default stack, every sub-stack by position, the
    /// feature set, and exports to file, string, spreadsheet and picture.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILayerStackProvider
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackInfo GetDefaultStack();
        int GetLayerStacksCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackInfo GetLayerStackInfo([In] int position);
        /// <summary>
        /// Takes the same format and precision arguments as ExportToString, with separate decimal
        /// precisions for imperial and metric values.
        /// </summary>
        void ExportToFile([In, MarshalAs(UnmanagedType.BStr)] string argPath, [In] TLayerStackDocumentFormat argFormat, [In] int imperialPrecision, [In] int metricPrecision);
        /// <summary>
        /// The spreadsheet and image exports and PopulateLayerStackColumns all take the same kind
        /// of IBoardStackReportSettings argument.
        /// </summary>
        void ExportToXLSX([In, MarshalAs(UnmanagedType.BStr)] string argPath, [In, MarshalAs(UnmanagedType.Interface)] IBoardStackReportSettings argSettings);
        void ExportLayerStackToImage([In] int argHeight, [In, MarshalAs(UnmanagedType.BStr)] string argPath, [In, MarshalAs(UnmanagedType.Interface)] IBoardStackReportSettings argSettings);
        void PopulateLayerStackColumns([In, MarshalAs(UnmanagedType.Interface)] IBoardStackReportSettings argSettings);
        [return: MarshalAs(UnmanagedType.BStr)]
        string ExportToString([In] TLayerStackDocumentFormat argFormat, [In] int imperialPrecision, [In] int metricPrecision);
        int GetLayerStackFeaturesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        ILayerStackFeatureInfo GetLayerStackFeatures([In] int position);
    }
}
