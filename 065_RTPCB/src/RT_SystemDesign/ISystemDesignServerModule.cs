using System;
using System.Runtime.InteropServices;

namespace Rt_SystemDesign.Interfaces
{
    /// <summary>
    /// The system design server module.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISystemDesignServerModule
    {
        // The system design document's data, by its file or by the document id the unified data model keeps.
        [return: MarshalAs(UnmanagedType.Interface)]
        ISdDocument GetDocumentDataByPath([In, MarshalAs(UnmanagedType.BStr)] string argPath);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISdDocument GetDocumentDataByDocumentId(int argId);
    }
}
