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
        [return: MarshalAs(UnmanagedType.Interface)]
        WS_Interfaces.IISRClient CreateISRClient([MarshalAs(UnmanagedType.BStr)] string argVaultGUID, [MarshalAs(UnmanagedType.BStr)] string argSubjectGUID, [MarshalAs(UnmanagedType.BStr)] string argManagedProjectGUID, [MarshalAs(UnmanagedType.BStr)] string argProjectFolder, [MarshalAs(UnmanagedType.BStr)] string argProjectFullPath, [MarshalAs(UnmanagedType.I1)] bool argHasExternalRepository, [MarshalAs(UnmanagedType.I1)] bool argIsShared, [MarshalAs(UnmanagedType.I1)] bool argActivate, [MarshalAs(UnmanagedType.Interface)] Rt_EDMS.IEDMS_NotificationService argNotificationService, [MarshalAs(UnmanagedType.Interface)] WS_Interfaces.IGetProjectFileListEvent argGetProjectFileList);
    }
}
