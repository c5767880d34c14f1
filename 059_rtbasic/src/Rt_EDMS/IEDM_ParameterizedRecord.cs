using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// A vault record with parameters, read by index.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_ParameterizedRecord
    {
        int GetParameterCount();
        [return: MarshalAs(UnmanagedType.Interface)]
        IEDM_Parameter GetParameter([In] int argIndex);
        void AddParameter([In, MarshalAs(UnmanagedType.Interface)] IEDM_Parameter argParameter);
    }
}
