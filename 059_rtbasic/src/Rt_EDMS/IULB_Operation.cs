using System;
using System.Runtime.InteropServices;

namespace Rt_EDMS
{
    /// <summary>
    /// An operation of the vault and whether the user may create by it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IULB_Operation
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetCanCreate();
    }
}
