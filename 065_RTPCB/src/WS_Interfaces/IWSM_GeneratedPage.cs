using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace WS_Interfaces
{
    /// <summary>
    /// Host interface IWSM_GeneratedPage. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_GeneratedPage
    {
    }
}
