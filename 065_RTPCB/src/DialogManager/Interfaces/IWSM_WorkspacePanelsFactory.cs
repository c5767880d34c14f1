/*
 * Defines a COM factory for workspace panels. Each Create...Form method returns a panel form, and
 * CreateServerView wraps such a form in a server view for a given panel kind and view name.
 */
using System.Runtime.InteropServices;
using RT_ClientServerInterface;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace DialogManager.Interfaces
{
  [Guid("0D9A73B0-1601-498A-B0F7-93D7F5C57BF2")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [ComVisible(true)]
  public interface IWSM_WorkspacePanelsFactory
  {
    /// <summary>
    /// Takes the form as an argument, so a form has to be created before its view can be made. The
    /// panel kind and view name are passed alongside it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IServerView CreateServerView(TPanelKind argPanelKind, [In, MarshalAs(UnmanagedType.BStr)] string argPanelViewName, [In, MarshalAs(UnmanagedType.Interface)] IWSM_WorkspacePanelForm argPanelForm);
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreateWorkspaceForm();
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreateMessageListForm();
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreateNavigatorForm();
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreateNewDocumentForm();
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreateDifferencesListForm();
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreateOutputForm();
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreatePropertyViewForm();
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreateClipboardForm();
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_WorkspacePanelForm CreateToDoListForm();
  }
}
