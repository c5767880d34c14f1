using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace PCBInterfaces
{
    /// <summary>
    /// The PCB server module as the host hands it out (GetServerModuleByName("PCB")).
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBServerModule : IServerModule
    {
        /// <summary>The server's dialog manager (038's class dialogs).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Kernel.IUIManager GetState_UIManager();

        /// <summary>A new empty parameter list (the report display's file and document kind).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IWideParameterList CreateParameterList();

        /// <summary>The path of a local copy of the library document (a writable copy where the host keeps one).</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string CacheDDBLibraryDocument([In, MarshalAs(UnmanagedType.BStr)] string argLibraryPath);

        /// <summary>The collaborate compare-and-merge engine of the boards (108's panel).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBCCMPanelManager GetCCMPanelManager();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_PadViaLibraryManager GetPadViaLibraryManager();
    }
}
