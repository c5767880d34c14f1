using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The server's list of the version-control repositories it knows, and their removal.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDMS_VCSManager
    {
        int GetVCSRepositoriesCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVCSRepository GetVCSRepositoryByIndex([In] int argIndex);
        void RemoveRepositoryByGuid([In, MarshalAs(UnmanagedType.BStr)] string argGuid);
        [return: MarshalAs(UnmanagedType.Interface)]
        IVCSRepository GetVCSRepositoryByGUID([In, MarshalAs(UnmanagedType.BStr)] string argGuid);
        void RefreshVCSRepositoryList();
    }
}
