/*
 * Exposes a Workspace as a server document. The constructor registers the instance in the static
 * BasicUtils slot and creates the Workspace. FileLoad and FileSave hand off to the workspace's
 * import and export, and Dispose releases file ownership and clears the static slot.
 * InitializeWorkspace must run after construction; it initializes the workspace, then notifies the
 * panel forms.
 */
using DXP;
using RT_ClientServerInterface;
using RT_Classes;
using WS_BasicDeclarations;
using WS_Interfaces;
using RT_Workspace;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class WorkspaceDocument : ServerDocument, IServerWorkspaceDocument
    {
        public Workspace Workspace { get; private set; }

        public WorkspaceDocument(IServerModule aServerModule, string aKind, string aFileName) : base(aServerModule, aKind, aFileName)
        {
            BasicUtils.TheWorkspaceDocument = this;
            Workspace = new Workspace(this);
        }

        public void Dispose()
        {
            ReleaseFileOwnership();
            // The null-conditional lets a second Dispose call pass this line, because the first
            // call sets Workspace to null.
            Workspace?.Dispose();
            Workspace = null;
            BasicUtils.TheWorkspaceDocument = null;
        }

        protected override bool FileLoad()
        {
            Workspace.Import_FromFile(GetFileName(), false);
            return true;
        }

        protected override bool FileSave(string aKind)
        {
            // In viewer mode nothing is written, but true is still returned, so the save reports
            // success.
            if (!Utils.IsMelnotroViewer())
            {
                Workspace.Export_ToFile(GetFileName());
                Workspace.SetManuallyGenerated(false);
            }
            return true;
        }

        public void InitializeWorkspace()
        {
            Workspace.Initialize();

            // Covers every panel kind from First through Last inclusive, skipping kinds whose form
            // slot is null.
            for (TPanelKind kind = TPanelKindConsts.First; kind <= TPanelKindConsts.Last; kind++)
            {
                Workspace.PanelForms[(int)kind]?.WorkspaceCreated();
            }
        }

        IWSM_Workspace IServerWorkspaceDocument.GetWorkspace()
        {
            BasicUtils.ObjectSupports(Workspace, out IWSM_Workspace workspaceInterface);
            return workspaceInterface;
        }
    }
}
