using System.Runtime.InteropServices;

namespace RT_Comparison.Interfaces
{
    /// <summary>
    /// Host interface ICMP_PCBComparer: the comparer of two PCB documents.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICMP_PCBComparer : ICMP_DocumentComparer
    {
        /// <summary>The changes from the first board to the second (both the host's boards).</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ICMP_DocumentChanges CompareBoards([In][MarshalAs(UnmanagedType.Interface)] object argBoard1, [In][MarshalAs(UnmanagedType.Interface)] object argBoard2);
    }
}
