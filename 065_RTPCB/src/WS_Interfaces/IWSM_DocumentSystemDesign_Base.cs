using System.Runtime.InteropServices;

namespace WS_Interfaces
{
    /// <summary>
    /// Host interface IWSM_DocumentSystemDesign_Base: a system design (multi-board schematic)
    /// document as the workspace manager sees it: the harness designator it gives a harness project,
    /// and its harness connections.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWSM_DocumentSystemDesign_Base
    {
        [return: MarshalAs(UnmanagedType.BStr)]
        string FindDefinitionForHarness([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argHarnessProject);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_CommonInterfaces.IStrings GetHarnessConnections();
    }
}
