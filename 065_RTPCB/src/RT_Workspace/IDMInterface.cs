using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace
{
    /// <summary>
    /// Host interface IDMInterface: an interface of the system design, with its name and the
    /// schematic handle of the objects it stands for.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDMInterface
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_Name();
        [return: MarshalAs(UnmanagedType.BStr)]
        string DM_SchHandle();
    }
}
