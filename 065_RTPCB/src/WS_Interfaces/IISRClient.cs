/*
 * Declares the COM contract for a project file client that can be activated against a file list or
 * offline. The client reports a TISRSyncStatus, resolves conflicts, saves the project or single
 * files, removes files, and can be deactivated or unregistered. Booleans cross as single bytes and
 * paths as BSTRs.
 */
using System.Runtime.InteropServices;

using RT_VCSFileNames;

namespace WS_Interfaces
{
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("87F79DD0-741A-4734-9799-77746B09C94A")]
  public interface IISRClient
  {
    TISRSyncStatus GetStatus();

    [return: MarshalAs(UnmanagedType.I1)]
    bool Activate(
      [In, MarshalAs(UnmanagedType.Interface)] IVcsFileNames argFullFilePathList);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ActivateOffline();

    void Deactivate();

    /// <summary>
    /// Returns its result as one byte and separately sets the out flag telling the caller whether
    /// files must be reopened; both are single-byte booleans.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool ResolveConflicts(
      [In, MarshalAs(UnmanagedType.Interface)] IVcsFileNames argFullFilePathList,
      [MarshalAs(UnmanagedType.I1)] out bool argNeedToReopen);

    void RemoveFile(
      [In, MarshalAs(UnmanagedType.BStr)] string argFullFilePath);

    /// <summary>
    /// Takes the file list, a TISRSaveMode value and a callback interface together.
    /// GetIsSaveInProgress is the separate query for whether a save is running.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool SaveProject(
      [In, MarshalAs(UnmanagedType.Interface)] IVcsFileNames argFullFilePathList,
      TISRSaveMode argSaveMode,
      [In, MarshalAs(UnmanagedType.Interface)] IGetFileParametersEvent argGetFileParametersEvent);

    void SaveFile(
      [In, MarshalAs(UnmanagedType.BStr)] string argFullFilePath);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsSaveInProgress();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetIsSimpleMode();

    void UnregisterProject();
  }
}
