using System.Runtime.InteropServices;
using rt_basic;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// A process launcher the GUI manager holds for a command: its description and the two key
    /// bindings that start it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProcessLauncherInfo
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDescription();
        int GetKey();
        TShiftState GetShift();
        int GetKey2();
        TShiftState GetShift2();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetShortcutText();
    }
}
