using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;
namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_PCBObjectModelImporter: reads a board, from a project's document or a file,
    /// into the comparison's PCB object model.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_PCBObjectModelImporter
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_PCBDocument ImportFromPCBDocument([MarshalAs(UnmanagedType.Interface)] IDocument argSourcePCBDocument);

        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_PCBDocument ImportFromPCBFile([MarshalAs(UnmanagedType.BStr)] string argSourcePCBPath);
    }
}
