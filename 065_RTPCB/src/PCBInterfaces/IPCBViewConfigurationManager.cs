using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// The PCB server's stored view configurations: listed by index, saved from a board's current
    /// view under a name, removed, loaded from a file onto a board, and the folder last used for
    /// configuration files.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBViewConfigurationManager
    {
        int GetState_ViewConfigurationCount();

        /// <summary>The name of the configuration at the index.</summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViewConfiguration(int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanEditConfiguration(int argIndex);

        void SaveCurrentViewConfiguration([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [MarshalAs(UnmanagedType.BStr)] string argName);

        void RemoveViewConfiguration(int argIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool LoadConfigurationFromFile([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [MarshalAs(UnmanagedType.BStr)] string argFileName);

        [return: MarshalAs(UnmanagedType.BStr)]
        string Get_LastUsedFolder();

        void Set_LastUsedFolder([MarshalAs(UnmanagedType.BStr)] string argFolder);
    }
}
