using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// The second service of a version-control provider (service name "VcsProvider2"): the name
    /// of the metadata folder a working copy of it holds.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsProvider2
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMetadataPath();
    }
}
