using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace SCHInterfaces
{
    /// <summary>
    /// The schematic editor's process control, which also collects the messages a process leaves
    /// to be shown when it ends.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProcessControlEx : IProcessControl
    {
        void AddPostProcessMessage(TMessageKind argKind, [In, MarshalAs(UnmanagedType.BStr)] string argMessage, [MarshalAs(UnmanagedType.I1)] bool argUnique);
    }
}
