using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// The result of an edit of one vault record: the record's GUID.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_RecordResult : IEDM_Result, IEDM_Object
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGUID();
        void SetGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
