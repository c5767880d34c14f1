using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Creates the online-synchronization client of a managed project. Its caller passes an IEDMS_NotificationService, a type no part declares yet, so no member is declared.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_ISRClientHelper
    {
    }
}
