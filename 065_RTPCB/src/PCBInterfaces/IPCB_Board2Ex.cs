using System.Runtime.InteropServices;
using RT_PCB;

namespace PCBInterfaces
{
    /// <summary>
    /// The board's wire-bond templates and the wire bonds made from them.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Board2Ex
    {
        /// <summary>Null when the board holds no wire-bond templates manager.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WirebondTemplatesManager GetWirebondTemplatesManager();

        /// <summary>A new wire bond, made from the template (none: the default one); not yet on the board.</summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Wirebond CreateWirebond([MarshalAs(UnmanagedType.Interface)] IPCB_WirebondTemplate argTemplate);

        /// <summary>Highlights the group's objects by the methods (clearing earlier highlights), redrawing the view when asked.</summary>
        void Navigate_HighlightGroupEx([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Group argGroup, RT_Workspace.THighlightMethodSet argHighlightMethods, [MarshalAs(UnmanagedType.I1)] bool argClearExisting, [MarshalAs(UnmanagedType.I1)] bool argUpdate, [MarshalAs(UnmanagedType.I1)] bool argClassicalMask);
    }
}
