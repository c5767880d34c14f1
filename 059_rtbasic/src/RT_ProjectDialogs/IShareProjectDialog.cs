using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using RT_CommonInterfaces;

namespace RT_ProjectDialogs
{
    /// <summary>
    /// Dialog that shares a project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IShareProjectDialog
    {
        /// <summary>Shares the project, the given users' e-mails preset (none: no preset).</summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunForUsers([In, MarshalAs(UnmanagedType.Interface)] IDXPProject argProject,
            [In, MarshalAs(UnmanagedType.Interface)] IStrings argUserEmailsToShare);
    }
}
