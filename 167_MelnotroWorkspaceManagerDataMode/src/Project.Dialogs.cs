namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// The project's option dialogs that its adapter opens and no file of the first commit held,
    /// written as Import_FromUser_ProjectConfigurationManagement is: the host's dialog for the
    /// project runs inside an update bracket, and an accepted dialog marks the project modified.
    /// </summary>
    internal partial class Project
    {
        private bool RunProjectDialog(System.Func<RT_Workspace.IProject, bool> aRunDialog)
        {
            bool accepted;
            BeginUpdate();
            try
            {
                accepted = aRunDialog(ProjectAdapter());
                if (accepted)
                    SetModified();
            }
            finally
            {
                EndUpdate();
            }
            return accepted;
        }

        public bool Import_FromUser_ViewChannels() => RunProjectDialog(p => DialogManager().RunComponentChannelViewer(p));

        public bool Import_FromUser_NoERCManager() => RunProjectDialog(p => DialogManager().RunNoERCManager(p));

        public bool Import_FromUser_SheetNumber() => RunProjectDialog(p => DialogManager().RunSheetNumberForm(p));

        /// <summary>The parameter manager over the whole project (no document).</summary>
        public bool Import_FromUser_ParameterManagement() => RunProjectDialog(p => DialogManager().RunParameterManager(p, null));

        /// <summary>The item manager over the whole project (no document).</summary>
        public bool Import_FromUser_ItemManager() => RunProjectDialog(p => DialogManager().RunItemManager(p, null));

        public bool Import_FromUser_PCBLibrarySynch(RT_Workspace.IDocument aDocument, bool aWithContext, bool aSilentMode) =>
            RunProjectDialog(p => DialogManager().RunPCBLibraryUpdate(p, aDocument, aWithContext, aSilentMode));

        public bool Import_FromUser_PCBLibrarySynchWithoutDialog(RT_Workspace.IDocument aDocument, string aTargetFilePath, ref string aParameters)
        {
            string lParameters = aParameters;
            return RunProjectDialog(p => DialogManager().RunPCBLibraryUpdateWithoutDialog(p, aDocument, aTargetFilePath, lParameters));
        }
    }
}
