/*
 * Declares two COM-visible interfaces that let unmanaged callers drive a board's panel manager and
 * read its revision records. Both derive only from IUnknown, so callers bind to members by vtable
 * position in declared order, and reordering or inserting members changes that layout.
 * Collaborators and revisions are each exposed as a count method plus an accessor taking an index.
 * The manager receives board and status events through its Notify_ methods.
 */
using System;
using System.Runtime.InteropServices;
using RT_VcsInterfaces;

namespace PCBInterfaces
{
    /// <summary>
    /// The fixed Guid is the interface identity that COM callers query for, so changing it breaks
    /// existing clients.
    /// </summary>
    [ComVisible(true)]
    [Guid("F44660E1-5130-4433-99A8-DDC3297F8948")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBCCMPanelManager
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDifferenceMapPainter CreateDifferenceMapPainter();

        void StartMarkNewRegion();

        void ClearAllRegions();

        void UpdateToLatestRevision();

        int GetState_CollaboratorCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBCCMCollaboratorInfo GetState_CollaboratorInfo([In] int argIndex);

        void RefreshVCSStatus();

        TVCSStatusSet GetState_VcsStatus();

        int GetState_RevisionsCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBCCMRevisionHistoryRecord GetState_HistoryRecord([In] int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBCCMCompareResult CompareWithRevision([In] int argIndex);

        void ResetCompareState();

        void ApplyDifference([In] int argIndex);

        void ApplyAllNonConflictingDifferences();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBCCMCompareResult MergeToHead();

        void SetLayerIndex(int argLayerIndex);

        void RegisterExternalListener([In][MarshalAs(UnmanagedType.Interface)] IPCBCCMListener argListener);

        /// <summary>
        /// I1 marshals each bool result as a single byte rather than the default wider boolean
        /// type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool CanUpdateToHead();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanCompareAndMerge();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsChangedLocally();

        [return: MarshalAs(UnmanagedType.I1)]
        bool CanMergeToHead();

        void Notify_CameraChange([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);

        void Notify_CurrentLayerChange([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);

        void Notify_SingleLayerModeChange([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);

        void Notify_ShowDifferenceOverlayChange();

        void Notify_BoardClosing([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);

        void Notify_BoardActivating([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);

        void Notify_BoardSaved([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);

        void Notify_VCSBoardModified([In][MarshalAs(UnmanagedType.Interface)] IPCB_Board2 argBoard);

        void Notify_VCSStatusChanged();

        void Notify_PanelShowHide([MarshalAs(UnmanagedType.I1)] bool argShown);
    }

    /// <summary>
    /// Exposes one revision entry as three read-only values: the collaborator, a time held as a
    /// double, and the comment.
    /// </summary>
    [ComVisible(true)]
    [Guid("A65E077E-2A71-45EC-801F-BB981DFB963F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCBCCMRevisionHistoryRecord
    {
        /// <summary>
        /// BStr return values are allocated as COM strings, which the caller owns and must free.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Collaborator();

        double GetState_DateTime();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Comment();
    }
}
