using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The result of a raw vault search: its hits and their total count.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_RawSearchResult : IEDM_Result
    {
        int GetSearchItemCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_Record GetSearchItem([In] int argIndex);
        int GetTotalHits();
    }
}
