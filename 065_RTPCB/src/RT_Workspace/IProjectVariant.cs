using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A variant of a project.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectVariant
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_UniqueId();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Description();
    }
}
