using System;
using System.Runtime.InteropServices;
using PCBInterfaces;
using RT_PCB;

namespace RT_Kernel
{
    /// <summary>
    /// The PCB server's dialog manager (IPCBServerModule.GetState_UIManager): shows the host's own
    /// editing dialogs. EditSingleClass shows the object class dialog for one class of a board and
    /// returns whether the user confirmed it.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IUIManager
    {
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditSingleClass(IntPtr argParentWindow, [MarshalAs(UnmanagedType.Interface)] IPCB_ObjectClass argClass, [MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);

        // The tools' option dialogs (part 118): each returns whether the user confirmed it and
        // leaves the chosen options in its argument.
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunPCBTeardropOptionsDialogEx([MarshalAs(UnmanagedType.Interface)] ITeardropOptions argOptions);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunRemoveUnusedPadsOptions(out PcbDlgTypes.TUnusedPadsOptions argOptions);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunChangeBoardReportOptionsDialog(ref xPCBTypes.TBoardReportOptionSet argOptions);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ViaShielding_ImportInterfacedOptionsFromUser([MarshalAs(UnmanagedType.Interface)] IPCB_ViaShieldingSU argViaShielding, [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ViaStitching_ImportInterfacedFloodOptionsFromUser([MarshalAs(UnmanagedType.Interface)] IPCB_ViaStitchingSU argViaStitching, [MarshalAs(UnmanagedType.Interface)] RT_ClientServerInterface.IServerDocumentView argView);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunAlignDialog(ref PcbDlgTypes.TArrangerMethod argHorizontalOption, ref PcbDlgTypes.TArrangerMethod argVerticalOption, [MarshalAs(UnmanagedType.I1)] ref bool argArrangeToGrid);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunInterfacedRoomAlignDialog([MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard, [MarshalAs(UnmanagedType.Interface)] IPCB_RoomAlignParameters argParameters);

        // The rules and violations panel (part 114): the zoom control of a board view, one rule's
        // edit dialog (true when confirmed) and the waived violation info dialog (true when
        // confirmed; the info entered is handed back in its argument).
        void RunZoomControl([MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argView, [MarshalAs(UnmanagedType.BStr)] string argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool RunEditSingleRule(IntPtr argParentWindow, [MarshalAs(UnmanagedType.Interface)] IPCB_Rule argRule, [MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard, [MarshalAs(UnmanagedType.Interface)] GraphicalInterface.IPCBGraphicalViewInterface argView);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EditWaivedViolationInfo([MarshalAs(UnmanagedType.Interface)] ref IPCB_WaivedViolationInfo argInfo);
    }
}
