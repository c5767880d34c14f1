using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// Options of a raw vault search.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IEDM_RawSearchOptions
    {
        void SetOffset(int argValue);
        void SetPageSize(int argValue);
    }
}
