using System.Runtime.InteropServices;

namespace DialogManager.Interfaces
{
    /// <summary>
    /// The workspace manager dialogs the workspace hands out (DM_GetDialogManager).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_DialogManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool MbsHarConfirmComponentMatches([In, MarshalAs(UnmanagedType.Interface)] object argMatchedComponentsContainer, [In, MarshalAs(UnmanagedType.Interface)] IECOObjectStateManager argEcoObjectManager);
    }
}
