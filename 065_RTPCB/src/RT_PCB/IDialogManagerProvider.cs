using System.Runtime.InteropServices;

namespace RT_PCB
{
    /// <summary>
    /// Host interface IDialogManagerProvider: a PCB server that hands out its dialogs (print preview,
    /// print-out properties ...).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDialogManagerProvider
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_DialogsManager GetDialogsManager();
    }
}
