using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// The local conflicts of a version-controlled project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsConflictDataList
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsConflictData Get(int argIndex);
    }
}
