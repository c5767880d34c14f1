using System;
using System.Runtime.InteropServices;

namespace DelphiObjects_Interfaces
{
    /// <summary>
    /// Host commands the workspace manager runs without user interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDelphiCommands
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool DoCommand_CloseObject([MarshalAs(UnmanagedType.IUnknown)] object argSender, [MarshalAs(UnmanagedType.BStr)] ref string argParameters);
    }
}
