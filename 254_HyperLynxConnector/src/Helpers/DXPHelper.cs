using RT_ClientServerInterface;
using Rt_Schematic;
using RT_Workspace;

namespace HyperLynxConnector.Helpers
{
    /// <summary>
    /// The host's PCB and schematic servers, the focused project and the board the connector works on.
    /// </summary>
    public static class DXPHelper
    {
        public static IPCB_ServerInterface PcbServer => PCB.GlobalVars.PCBServer;

        public static ISch_ServerInterface SchServer => SCH.GlobalVars.SchServer;

        public static IDXPProject GetFocusedProject()
            => (DXP.IClientHelper.GetDXPWorkspace(DXP.GlobalVars.Client) as IWorkspace)?.DM_FocusedProject() as IDXPProject;

        /// <summary>
        /// With a project, the first PCB document of the project, opened from its path; without, the board
        /// open in the PCB editor. A missing board is reported when <paramref name="showMessage"/> is set.
        /// </summary>
        public static IPCB_Board FindPCB(IDXPProject project = null, bool showMessage = false)
        {
            IPCB_Board board = null;
            if (project == null)
            {
                board = PcbServer?.GetCurrentPCBBoard();
            }
            else
            {
                for (int i = 0; i < project.DM_LogicalDocumentCount() && board == null; i++)
                {
                    IDXPDocument document = project.DM_LogicalDocuments(i);
                    if (string.Equals(document.DM_DocumentKind(), "PCB", System.StringComparison.OrdinalIgnoreCase))
                    {
                        DXP.IClientHelper.OpenDocumentShowOrHide(DXP.GlobalVars.Client, "PCB", document.DM_FullPath(), true);
                        board = PcbServer?.GetPCBBoardByPath(document.DM_FullPath());
                    }
                }
            }
            if (board == null && showMessage)
            {
                Melnotro.Controls.Wpf.MessageBox.Show("Open a PCB document first.", "HyperLynx Connector", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            }
            return board;
        }
    }
}
