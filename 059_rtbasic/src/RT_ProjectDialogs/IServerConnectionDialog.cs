/*
 * Declares a COM contract for a server connection dialog with two parameterless entry points, Run
 * and RunHideCustom, each returning a one-byte boolean.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_ProjectDialogs
{
    [ComVisible(true)]
    [InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("17596458-87CA-4BD2-88BC-41ACA544D0B6")]
    public interface IServerConnectionDialog
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool Run();
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunHideCustom();
    }
}
