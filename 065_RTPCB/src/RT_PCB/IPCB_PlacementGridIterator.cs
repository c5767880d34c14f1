/*
 * Narrows the placement iterator to grids: First and Next hand back IPCB_PlacementGrid objects,
 * and the three filter setters are repeated ahead of them.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("1F6FB123-66D8-4D40-8102-1F511894F483")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_PlacementGridIterator : IPCB_PlacementIterator
    {
        /// <summary>
        /// These are repeated from the base interface because only members declared here fill
        /// native slots.
        /// </summary>
        void SetFilter_IncludeGrids([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFilter_IncludeStaticGuides([MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetFilter_IncludeDynamicGuides([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGrid First();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PlacementGrid Next();
    }
}
