using System;
using System.Runtime.InteropServices;

namespace RT_Workspace
{
    /// <summary>
    /// A parameter of a project: a name and a value.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IProjectParameter
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetValue();
        void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetValue([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    }
}
