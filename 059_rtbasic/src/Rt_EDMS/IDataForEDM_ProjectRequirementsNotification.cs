using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The data of the server's notification that a project's requirements changed: the project and
    /// the requirement block.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataForEDM_ProjectRequirementsNotification
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProjectId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetBlockId();
    }
}
