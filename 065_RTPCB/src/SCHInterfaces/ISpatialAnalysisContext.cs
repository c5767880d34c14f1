using System;
using System.Runtime.InteropServices;
using RT_Workspace;

namespace SCHInterfaces
{
    /// <summary>
    /// Spatial analysis of one document: objects registered for update are analysed together and the
    /// result is handed out as a design-model document.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISpatialAnalysisContext
    {

        /// <summary>
        /// Members found from the callers and implementers in the tree; their native slot order is not known here, so new members belong at the end.
        /// </summary>
        void RegisterObjectToBeUpdated([MarshalAs(UnmanagedType.Interface)] IGraphicalObject argObjectToBeUpdated);
        void PerformSpatialAnalysis();
        [return: MarshalAs(UnmanagedType.Interface)]
        IDocument GenerateDMDocument();
    }
}
