using System;
using System.Runtime.InteropServices;

namespace RT_ClientServerInterface
{
    /// <summary>
    /// The files a project uses from outside its folder.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IExternalFiles
    {
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_Workspace.IExternalFileInfo GetFileInfo(int argIndex);
    }
}
