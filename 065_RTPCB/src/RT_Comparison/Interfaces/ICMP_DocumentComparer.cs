using System;
using System.Runtime.InteropServices;
using rt_basic;
using Rt_Schematic;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_DocumentComparer. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_DocumentComparer
    {
    }
}
