using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_PCBObjectModelImporter. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_PCBObjectModelImporter
    {
    }
}
