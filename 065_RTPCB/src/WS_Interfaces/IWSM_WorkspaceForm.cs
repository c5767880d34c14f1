using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// The host's interface of the workspace manager's form, the projects panel (written from 167,
    /// whose workspace drives it): its update bracket and suspension, the projects it shows, the
    /// notifications and preference changes it follows, the application's start and shutdown.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_WorkspaceForm
    {
        void ClearAll();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Updating();
        void NeedUpdate();
        void BeginWorkspaceFormUpdate();
        void EndWorkspaceFormUpdate();
        void SuspendWorkspaceForm([MarshalAs(UnmanagedType.I1)] bool argSuspend);
        void RemoveProject([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
        void HandleVCSNotification([In, MarshalAs(UnmanagedType.BStr)] string argFileNames);
        void HandlePreferenceChange_SortingChanged();
        void HandlePreferenceChange_ShowPathInformation();
        void HandleNotification_ProjectActivating();
        void HandleNotification_ProjectCompiled(int argProjectIndex);
        void HandleNotification_DocumentActivating();
        void HandleNotification_DocumentClosing([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        void HandleNotification_DocumentOwnershipChanged([In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
        void HandleNotification_ApplicationStarted();
        void ApplicationShutdownStarted();
        void ApplicationShutdownCancel();
    }
}
