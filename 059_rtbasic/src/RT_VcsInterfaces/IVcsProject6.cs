using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// A version-controlled project that keeps the data of its files in local conflict.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsProject6 : IVcsProject
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsConflictDataList GetLocalConflictsData();
    }
}
