using System.IO;

namespace Melnotro.WorkspaceManager.DataModel
{
    /// <summary>
    /// Smaller members the project's own files call and no file of the first commit held, each
    /// written from its caller: the managed project's active mark stored, a file replaced on the
    /// user's word, the violation marks of a schematic cleared, which documents can be the top
    /// of the hierarchy, and the compile's pre and post steps.
    /// </summary>
    internal partial class Project
    {
        /// <summary>The managed project's active state kept in the options (UpdateIsActiveState reads it back).</summary>
        private void StoreIsActiveMark()
        {
            if (string.IsNullOrEmpty(ManagedProjectGUID))
                return;
            RT_ClientServerInterface.IOptionsWriter lWriter = DXP.GlobalVars.Client.GetOptionsManager().GetOptionsWriter("WorkspaceManager");
            lWriter.WriteBoolean(ProjectUtils.GetManagedProjectOptionsSectionName(ManagedProjectGUID), "IsActive", IsActive);
        }

        /// <summary>The user confirms that a project document of that name is replaced.</summary>
        private static bool AskUserToReplaceFile(string aFileName) =>
            DXP.Utils.ConfirmNoYesWithCaption("Replace File", string.Format("A document named {0} is already in the project. Replace it?", aFileName));

        /// <summary>
        /// The violation marks UpdateSchObjectErrorFields set on the schematic's objects cleared:
        /// no error kind, no display, no error text.
        /// </summary>
        private void ClearSchematicObjectsErrorFieldsOfDocument(string aDocumentId)
        {
            if (string.IsNullOrEmpty(aDocumentId) || !DataModel.SupportsDocumentInterface(aDocumentId, out object lDoc) ||
                !(lDoc is Rt_Schematic.ISch_Document lSchDocument))
                return;
            Rt_Schematic.ISch_Iterator lIterator = lSchDocument.SchIterator_Create();
            try
            {
                for (Rt_Schematic.ISch_BasicContainer lObject = lIterator.FirstSchObject(); lObject != null; lObject = lIterator.NextSchObject())
                {
                    if (lObject is Rt_Schematic.ISch_GraphicalObject lGraphical && lGraphical.GetState_DisplayError())
                    {
                        lGraphical.SetState_ErrorKind(RT_Workspace.TErrorKind.eUndefinedKind);
                        lGraphical.SetState_DisplayError(false);
                        lGraphical.SetState_ErrorString(string.Empty);
                    }
                }
            }
            finally
            {
                lSchDocument.SchIterator_Destroy(ref lIterator);
            }
        }

        /// <summary>A library, a generated document or a control panel cannot be the top of the hierarchy.</summary>
        protected virtual bool IsValidTopLevelDocument(SourceDocument aDocument) =>
            !aDocument.IsLibrary() && !DocumentIsGenerated(aDocument) && ControlPanelDocuments.IndexOf(aDocument) < 0;

        /// <summary>Each document of the project is compiled (its stored time moved on).</summary>
        protected void SetCompileRequirementsForAllDocuments() =>
            LogicalDocuments.ForEach(item => (item as SourceDocument)?.SetCompileRequirements(true));

        /// <summary>The documents changed since their last compile are compiled.</summary>
        protected void SetCompileRequirementsForChangedDocuments() =>
            LogicalDocuments.ForEach(item => (item as SourceDocument)?.SetCompileRequirements(false));

        /// <summary>Before a compile: the project counted in compilation and listeners told it compiles.</summary>
        protected void Compile_PreProcess(string aProjectPath)
        {
            fInCompilationCount++;
            BroadcastCompileNotification(RT_ClientServerInterface.Consts.cDocumentCompiling, aProjectPath);
        }

        /// <summary>After a compile: the compile time kept, the count dropped and listeners told it is compiled.</summary>
        protected void Compile_PostProcess(string aProjectPath)
        {
            DateCompiled = System.DateTime.Now;
            fInCompilationCount--;
            BroadcastCompileNotification(RT_ClientServerInterface.Consts.cDocumentCompiled, aProjectPath);
        }

        private void BroadcastCompileNotification(int aCode, string aProjectPath)
        {
            RT_ClientServerInterface.IServerDocument lDocument = ServerDocument();
            if (lDocument != null)
                DXP.GlobalVars.Client.BroadcastNotification(new DXP.DocumentNotification(aCode, lDocument, aProjectPath));
        }
    }
}
