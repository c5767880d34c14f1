/*
 * Declares a PCB document for comparison; it adds only the board accessor to ICMP_Document.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_PCBDocument.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_PCBDocument : ICMP_Document
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_Board GetBoard();
    }
}
