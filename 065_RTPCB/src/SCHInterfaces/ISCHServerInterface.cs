using System.Runtime.InteropServices;

namespace SCHInterfaces
{
    /// <summary>
    /// The schematic server module as its documents and editors see it: the interactive process it
    /// starts and resets, the document-highlighting, fast cross-select and probe-timer states, and its
    /// mini viewer and filter panels.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISCHServerInterface
    {
        void InitProcess();
        void ResetProcess();
        void SetState_InHighlightDocument([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CanFastCrossSelect_Emit();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_CanFastCrossSelect_Receive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InFastCrossSelect();
        void SetState_InFastCrossSelect([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_ProbesTimerEnabled();
        void SetState_ProbesTimerEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ISchMiniViewer GetInterface_MiniViewer();
        [return: MarshalAs(UnmanagedType.Interface)]
        ISCHFilter_ViewInterface GetInterface_FilterView();
    }
}
