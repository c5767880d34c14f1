/*
 * Base COM contract for placement iterators, with three filter switches for grids, static guides
 * and dynamic guides, each passed as a one-byte boolean.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("C9985E18-2418-4B4C-88CE-308860E543F6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PlacementIterator
    {
        void SetFilter_IncludeGrids([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFilter_IncludeStaticGuides([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFilter_IncludeDynamicGuides([MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
