using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// One relation of a where-used result: a parent revision that uses a child revision.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_WhereUsedRelation
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetParentRevisionGuid();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetChildRevisionGuid();
    }
}
