using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// System-wide printer preferences: how far printed tiles overlap.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_PrinterSystemPreferences
    {
        int PrintOverlapHorizontal();
        int PrintOverlapVertical();
    }
}
