/*
 * Holds the logic behind the RunPIDC command: a state check that decides whether the command is
 * enabled, and an execute path that rejects unsuitable projects and unlicensed use before showing
 * the analyzer panel. The panel itself lives in the static MainPanelView, which the server module
 * sets when it creates the view. Until it is set, ShowMainPanel and HideMainPanel return without
 * doing anything.
 */
using DXP;
using EDP;
using PDNAnalyzer.Common;
using PDNAnalyzer.Source_Code;

using static PDNAnalyzer.Common.ConstValue;

public class Commands
{
    /// <summary>
    /// This stays null until the server module creates the panel view.
    /// </summary>
    public static SelvenoPIDCServerPanelView MainPanelView { get; set; }
    // Show the server result panel if it is not visible yet
    public static void ShowResultView()
    {
        IGUIManager gui = IClientHelper.GetGUIManager(DXP.GlobalVars.Client);
        // If there is no GUI manager, nothing is shown.
        if (gui == null) return;
        if (!gui.IsPanelVisibleInCurrentForm(PDNServerResultPanelName))
            gui.SetPanelVisibleInCurrentForm(PDNServerResultPanelName, true);
    }

    private static bool ProjectHasPcbDoc(IProject project)
    {
        if (project == null) return false;

        int documentCount = project.DM_LogicalDocumentCount();
        for (int i = 0; i < documentCount; i++)
        {
            // The match is case-sensitive and exact, unlike the case-insensitive kind check in
            // GetState_RunPIDC, and the loop stops at the first PCB document it finds.
            if (IProjectHelper.DM_LogicalDocuments(project, i).DM_DocumentKind() == "PCB")
                return true;
        }
        return false;
    }

    public void GetState_RunPIDC(IServerDocumentView argContext, ref string argParameters,
        ref bool argEnabled, ref bool argChecked, ref bool argVisible, ref string argCaption,
        ref string argImageFile)
    {
        IClient client = DXP.GlobalVars.Client;
        if (client == null) return;

        // Enable this command only when the project has a PCB document opened
        IWorkspace workspace = IClientHelper.GetDXPWorkspace(client) as IWorkspace;

        if (workspace == null) return;
        IProject project = workspace.DM_FocusedProject();
        if (project == null) return;
        // The flag is only set once a focused project exists, so each earlier return leaves the
        // caller's value unchanged.
        argEnabled = true;
        if (!ProjectHasPcbDoc(project))
        {
            argEnabled = false;
        }
        IDocument document = workspace.DM_FocusedDocument();

        // With no focused document, the result rests only on whether the project holds a PCB
        // document.
        if (document == null) return;
        // The focused document must be of kind PCB or SCH, in any letter case, so "sch" also
        // passes; any other kind disables the command, even in a project that has a PCB.
        if (!string.Equals(document.DM_DocumentKind(), "PCB", System.StringComparison.OrdinalIgnoreCase) &&
            !string.Equals(document.DM_DocumentKind(), "SCH", System.StringComparison.OrdinalIgnoreCase))
        {
            argEnabled = false;
        }
    }

    public void Command_RunPIDC(IServerDocumentView view, ref string parameters)
    {
        IClient client = DXP.GlobalVars.Client;
        if (client == null) return;
        IWorkspace workspace = IClientHelper.GetDXPWorkspace(client) as IWorkspace;
        if (workspace == null) return;
        IProject project = workspace.DM_FocusedProject();
        if (project == null) return;

        // The free-documents project is rejected first, even if it holds a PCB document.
        if (workspace.DM_FreeDocumentsProject() == project)
        {
            DXP.Utils.ShowError(SimulationConstants.FreeProjectErrorMessage,
                SimulationConstants.ErrorDialogTitle);
            return;
        }
        else if (!ProjectHasPcbDoc(project))
        {
            DXP.Utils.ShowError(SimulationConstants.NoPCBFileOpenedErrorMessage,
                        SimulationConstants.ErrorDialogTitle);
            return;
        }

        // A view that has no owner document makes the command stop with no message.
        IServerDocument document = IServerDocumentViewHelper.GetOwnerDocument(view);
        if (document == null) return;

        // Check license
        IServerSecurity serverSecurity = DXP.GlobalVars.Server as IServerSecurity;
        // A server that does not expose the security interface is treated the same as one whose
        // technology set is not supported.
        if (serverSecurity == null || !serverSecurity.IsTechnologySetSupported(SimulationConstants.TechSet))
        {
            DXP.Utils.ShowError(SimulationConstants.LicenseNotActivatedMessage,
               SimulationConstants.ErrorDialogTitle);
            return;
        }
        try
        {
            ShowMainPanel(document);
        }
        catch (System.Exception e)
        {
            DXP.Utils.ShowError(e.Message, SimulationConstants.ErrorDialogTitle);
            return;
        }
    }

    public static void ShowMainPanel(IServerDocument document)
    {
        IGUIManager gui = IClientHelper.GetGUIManager(DXP.GlobalVars.Client);
        if (gui == null ||
            MainPanelView == null) return;

        // The document's state is applied only when the panel is hidden; if it is already visible,
        // only the layout is refreshed.
        if (!gui.IsPanelVisibleInCurrentForm(PDNServerPanelName))
        {
            MainPanelView.SetState_FromServerDocument(document);
            // The sequence ends with the panel visible.
            gui.SetPanelVisibleInCurrentForm(PDNServerPanelName, true);
            gui.SetPanelVisibleInCurrentForm(PDNServerPanelName, false);
            gui.SetPanelVisibleInCurrentForm(PDNServerPanelName, true);
        }
        MainPanelView.UpdateLayout();
    }

    public static void HideMainPanel()
    {
        IGUIManager gui = IClientHelper.GetGUIManager(DXP.GlobalVars.Client);
        if (gui == null || MainPanelView == null) return;
        // The panel is hidden only when it is currently visible in the current form.
        if (gui.IsPanelVisibleInCurrentForm(PDNServerPanelName))
        {
            gui.SetPanelVisibleInCurrentForm(PDNServerPanelName, false);
        }
    }
}
