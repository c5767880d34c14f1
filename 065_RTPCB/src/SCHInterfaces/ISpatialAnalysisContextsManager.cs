using System;
using System.Runtime.InteropServices;
using Basic;
using rt_basic;
using RT_SafeInterfaceList;
using RT_SchDataModel;
using RT_Workspace;
using Rt_Schematic;

namespace SCHInterfaces
{
    /// <summary>
    /// Holds the spatial analysis contexts of documents.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISpatialAnalysisContextsManager
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ISpatialAnalysisContext CreateContext([MarshalAs(UnmanagedType.BStr)] string argDocumentFilePath);
        void CheckForOptimizedWires([MarshalAs(UnmanagedType.BStr)] string argDocumentFilePath);
        void DestroyContext([MarshalAs(UnmanagedType.BStr)] string argDocumentFilePath);
    }
}
