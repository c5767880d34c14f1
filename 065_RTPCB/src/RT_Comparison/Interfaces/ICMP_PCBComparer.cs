using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_PCBComparer: the comparer of two PCB documents.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_PCBComparer : ICMP_DocumentComparer
    {
    }
}
