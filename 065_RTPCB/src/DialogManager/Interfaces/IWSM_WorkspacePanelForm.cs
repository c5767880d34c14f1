/*
 * Declares the COM interface the workspace calls on each panel form: the workspace being created,
 * projects being added, moved, removed or made current, and notifications about documents,
 * compiling, navigation and refreshes. Projects are named by integer index throughout, so every
 * index-taking call refers to the same project list that AddProject, MoveProject and RemoveProject
 * change.
 */
using System.Runtime.InteropServices;
using RT_Workspace;

namespace DialogManager.Interfaces
{
  /// <summary>
  /// A workspace panel form (projects, messages, navigator, differences, output ...) that the
  /// workspace keeps per panel kind and tells about projects, documents and navigation.
  /// </summary>
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IWSM_WorkspacePanelForm
  {
    void WorkspaceCreated();
    /// <summary>
    /// argObject has no MarshalAs, so it crosses with the interop default for object parameters, a
    /// VARIANT, unlike the interface pointers used elsewhere here.
    /// </summary>
    void SourceObjectDestroyed(object argObject);
    void AddProject([In, MarshalAs(UnmanagedType.Interface)] IProject argProject);
    void MoveProject(int argSourceIndex, int argTargetIndex);
    void SetCurrentProjectIndex(int argProjectIndex);
    void HandleNotification_DocumentNameChanging([In, MarshalAs(UnmanagedType.BStr)] string argOldName, [In, MarshalAs(UnmanagedType.BStr)] string argNewName);
    void HandleNotification_DocumentActivating(int argProjectIndex);
    void HandleNotification_DocumentClosing(int argProjectIndex, [In, MarshalAs(UnmanagedType.BStr)] string argDocumentPath);
    void HandleNotification_PhysicalDocActivated(int argProjectIndex, [In, MarshalAs(UnmanagedType.BStr)] string argPhysicalDocument);
    void HandleNotification_ProjectCompiling(int argProjectIndex);
    void HandleNotification_ProjectCompiled(int argProjectIndex);
    void HandleNotification_ObjectNavigated(int argProjectIndex, [In, MarshalAs(UnmanagedType.Interface)] IDMObject argDMObject);

      void RemoveProject(int argProjectIndex);
      void HandleNotification_BeginRefresh(int argProjectIndex);
      void HandleNotification_Refresh(int argProjectIndex);
      [return: MarshalAs(UnmanagedType.I1)]
      bool IsVisible();
  }
}
