/*
 * Models a document linked to a component library that the workspace treats as a model, with its
 * own adapter and context menu. It serves as its own read-only support object. It reports itself
 * read-only when flagged as a datasheet or when the workspace has no document open at its path,
 * and it ignores requests to change that state.
 */
using System.Windows;
using Melnotro.Dm.Services;
using Melnotro.WorkspaceManager.Core.Services;
using Melnotro.Edp.Utilities;
using Melnotro.WorkspaceManager.DataModel;
using Melnotro.WorkspaceManager.Workspaces;
using Melnotro.Dm.ProjectManagement;
using Melnotro.Edp.Scripting;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class ComponentLibraryModelLinkDocument : SourceDocument, RT_ClientServerInterface.IReadonlySupportDocument
    {
        public ComponentLibraryModelLinkDocument(Connective aProject, string aFullPath) : base(aProject, aFullPath)
        {
        }

        protected override WS_Interfaces.IAdapter DoCreateAdapter()
        {
            return new ComponentLibraryModelLinkDocumentAdapter(this);
        }

        public override string ContextMenuName()
        {
            return MNWorkspaceManagerMenuDocumentVaultFileless;
        }

        public override bool IsModel()
        {
            return true;
        }

        protected override RT_ClientServerInterface.IReadonlySupportDocument GetReadonlySupportDocument()
        {
            return this;
        }

        public bool IsDatasheet { get; set; }

        bool RT_ClientServerInterface.IReadonlySupportDocument.GetReadOnly()
        {
            // Computed on every call from the flag and a lookup by path, so opening or closing the
            // document in the workspace changes the answer.
            return IsDatasheet || EDP.GlobalVars.EDPWorkspace.DM_GetDocumentFromPath(FullPath) == null;
        }

        void RT_ClientServerInterface.IReadonlySupportDocument.SetReadOnly(bool argValue)
        {
        }
    }
}
