using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// Background work of a version-control project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsBackgroundThread
    {
        /// <summary>Hands the host the status found for a file while the thread runs.</summary>
        void ReportStatus([In, MarshalAs(UnmanagedType.Interface)] IVcsProject argVcsProject, [In, MarshalAs(UnmanagedType.BStr)] string argFileName, TVCSStatusSet argStatus);
    }
}
