using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The client's macro recorder: its state (recording, playing or neither) and the commands
    /// recorded, each as the module that ran it, the command and its parameters.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMacroManager
    {
        TMacroManagerState GetState();
        void AddRecord([In, MarshalAs(UnmanagedType.BStr)] string argModuleName, [In, MarshalAs(UnmanagedType.BStr)] string argCommand, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
    }
}
