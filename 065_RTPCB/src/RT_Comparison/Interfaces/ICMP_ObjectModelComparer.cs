using System;
using System.Runtime.InteropServices;
using rt_basic;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_ObjectModelComparer. No file of the tree calls a member on it.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_ObjectModelComparer
    {
    }
}
