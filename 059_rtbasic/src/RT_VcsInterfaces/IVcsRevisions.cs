using System;
using System.Runtime.InteropServices;

namespace RT_VcsInterfaces
{
    /// <summary>
    /// The revisions of a version-controlled file.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IVcsRevisions
    {
        int GetCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IVcsRevisionInfo GetItems([In] int argIndex);
    }
}
