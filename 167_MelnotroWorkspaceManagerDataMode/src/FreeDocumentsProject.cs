/*
 * Models the project that holds documents not belonging to any project. It reports a fixed display
 * name instead of a path, has no server document and has its own context menu. It skips all
 * settings import and export and treats no document as a dependency. Compiling works only for a
 * single open document: DoMainCompile wraps Compile_SingleDocument with an hourglass, compiling
 * and compiled notifications, and a temporary change to the schematic server's junction-conversion
 * settings.
 */
using Melnotro.WorkspaceManager.Core;
using DXP;
using RT_ClientServerInterface;
using RT_LocalHistory;
using RT_Workspace;
using WS_BasicDeclarations;
using WS_Interfaces;

namespace Melnotro.WorkspaceManager.DataModel
{
    internal class FreeDocumentsProject : Project
    {
        public FreeDocumentsProject()
            : base(null)
        {
            // required for preview as a document
            ObjectKind = TWorkspaceObjectId.eIdWorkspace;

            AutoSheetNumbering = false;

            AddDefaultStuff(false);
        }

        protected override IAdapter DoCreateAdapter()
        {
            return new FreeDocumentsProjectAdapter(this);
        }

        public override string ContextMenuName()
        {
            return "MNWorkspaceManagerMenu_PopupFreeDocumentsProject";
        }

        /// <summary>
        /// Import and export are no-ops, so nothing about this project is written to or read from
        /// an options file or a project file.
        /// </summary>
        public override void Export_ToIniFile(IOptionsWriter f)
        {
        }

        public override void Import_FromIniFile(IOptionsReader f)
        {
        }

        public override void Export_ToFile(string fileName)
        {
        }

        public override void Import_FromFile(string fileName)
        {
        }

        public override bool DoMainCompile(TCompileMode compileMode, SourceDocument specificDocument, ref bool cancelled, bool forceCompile = false)
        {
            cancelled = false;

            try
            {
                Utils.BeginHourGlass();
                // Only eCompile_Document with a non-null document does any work. Any other mode,
                // or a null document, falls through and returns false after the hourglass ends.
                if (compileMode == TCompileMode.eCompile_Document && specificDocument != null)
                {
                    // A document that is valid for navigation and whose modified time is not later
                    // than DateCompiled is skipped, unless forceCompile is set.
                    if (specificDocument.ValidForNavigation && specificDocument.GetState_DateModified() <= DateCompiled && !forceCompile)
                        return false;

                    IServerDocument doc = GlobalVars.Client.GetDocumentByPath(specificDocument.FullPath);
                    // A document that is not open in the client is not compiled, and the method
                    // returns false.
                    if (doc != null)
                    {
                        GlobalVars.Client.StartServer("SCH");

                        // The current batch-mode and show-dialog values are saved so the finally
                        // block can restore them after the compile, whether it succeeds or throws.
                        bool bSchJunctionConvertSettings_BatchMode = SCH.GlobalVars.SchServer.GetState_JunctionConvertSettings().GetBatchMode();
                        bool bSchJunctionConvertSettings_ShowDialog = SCH.GlobalVars.SchServer.GetState_JunctionConvertSettings().GetShowDialog();
                        SCH.GlobalVars.SchServer.GetState_JunctionConvertSettings().SetBatchMode(true);
                        SCH.GlobalVars.SchServer.GetState_JunctionConvertSettings().SetShowDialog(true);

                        GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentCompiling, doc));
                        try
                        {

                            return Compile_SingleDocument(specificDocument, ref cancelled);
                        }
                        finally
                        {
                            // The compiled notification is sent even if compilation throws, so it
                            // always pairs with the compiling notification sent above.
                            GlobalVars.Client.BroadcastNotification(new DocumentNotification(RT_ClientServerInterface.Consts.cDocumentCompiled, doc));

                            SCH.GlobalVars.SchServer.GetState_JunctionConvertSettings().SetBatchMode(bSchJunctionConvertSettings_BatchMode);
                            SCH.GlobalVars.SchServer.GetState_JunctionConvertSettings().SetShowDialog(bSchJunctionConvertSettings_ShowDialog);
                        }
                    }
                }
            }
            finally
            {
                Utils.EndHourGlass();
            }
            return false;
        }

        public override bool DocumentIsDependency(SourceDocument aDocument)
        {
            return false;
        }

        public override string ProjectFullPath()
        {
            // A fixed display name is returned instead of a file path.
            return "Free Documents";
        }

        public override bool SupportsOptionsMode(TProjectOptionsMode mode)
        {
            // Five option modes are offered. All others, including the general Options page, are
            // hidden.
            switch (mode)
            {
                case TProjectOptionsMode.eProjectOptions_ProjectParameters:
                case TProjectOptionsMode.eProjectOptions_ViolationLevels:
                case TProjectOptionsMode.eProjectOptions_ItemManager:
                case TProjectOptionsMode.eProjectOptions_DeviceSheetFolders:
                case TProjectOptionsMode.eProjectOptions_OutputJobManagement:
                    return true;
            }
            return false;
        }

        public override IServerDocument ServerDocument()
        {
            return null;
        }
    }
}
