using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A revision naming scheme: its levels, from the first (lowest) up.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_RevisionNamingScheme
    {
        int GetLevelCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IULB_RevisionNameLevel GetLevel([In] int argIndex);
    }
}
