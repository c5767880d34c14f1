using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The host's user account control helpers: whether the program runs elevated, and running a
    /// script file elevated.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUACUtils
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsUserElevated();
        void RunScriptElevated([In, MarshalAs(UnmanagedType.BStr)] string argScriptFile);
    }
}
