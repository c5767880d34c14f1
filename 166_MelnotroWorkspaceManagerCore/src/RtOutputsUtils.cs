/*
 * Holds shared constants for outputs and two helpers. One helper sends an outputer message either
 * to the log of a running release or to the workspace message panel. The other builds a key that
 * tells apart physical instances of the same schematic file.
 */
using EDP;

namespace Melnotro.WorkspaceManager.Core
{
    public static class RtOutputsUtils
    {
        public const string COwnerProject = "[Project]";
        public const string CDefaultLiveBOMDocument = "[ActiveBOM Document]";
        public const string CProjectPhysicalDocuments = "[Project Physical Documents]";
        public const string CDefaultPCBDocument = "[PCB Document]";
        public const string CDefaultDraftsmanDocument = "All Draftsman Documents";

        public const sbyte COutputerExtraInfoExporterWrapper = 1;
        public const sbyte COutputerExtraInfoStringResolver = 2;
        public const sbyte COutputerExtraInfoOutputer = 3;

        public const string COutputMediumPrint = "Print";
        public const string COutputMediumPDF = "PDF";
        public const string COutputMediumWeb = "Web";

        /// <summary>
        /// The default errorLevel of 74 is one of the two levels that also open the message view.
        /// </summary>
        public static void Log_OutputerWarning_ToOutputWindow(string messageClass, string messageText, string messageSource, string messageDocument, string messageCallBackProcess = "", string messageCallBackParams = "", int errorLevel = 74)
        {
            // With no workspace, the message is dropped without any notice.
            if (GlobalVars.EDPWorkspace == null)
            {
                return;
            }

            var releaseManager = GlobalVars.EDPWorkspace.DM_GetReleaseManager();
            // While a release is running, only messageText goes to the release log, and the class,
            // source, document and error level are not passed on.
            if (releaseManager != null && releaseManager.IsReleaseRunning())
            {
                releaseManager.Log_OutputerMessage(messageText);
                return;
            }

            if (errorLevel == 73 || errorLevel == 74)
            {
                GlobalVars.EDPWorkspace.DM_ShowMessageView();
            }

            var messagesManager = GlobalVars.EDPWorkspace.DM_MessagesManager();
            // AddMessage runs between BeginUpdate and EndUpdate on the messages manager.
            messagesManager.BeginUpdate();
            messagesManager.AddMessage(messageClass, messageText, messageSource, messageDocument, string.Empty, string.Empty, errorLevel, false, string.Empty, string.Empty);
            messagesManager.EndUpdate();
        }

        public static string GetSchUniqueKey(RT_Workspace.IDocument aDocument)
        {
            string key = aDocument.DM_FullPath();
            // Example: C:\P\a.SchDoc with instance path X1 gives the key C:\P\a.SchDoc?X1. A
            // non-physical document is keyed on its full path alone, so each physical instance of
            // one file gets its own key.
            if (aDocument.DM_IsPhysicalDocument())
            {
                key += "?" + aDocument.DM_PhysicalInstancePath();
            }

            return key;
        }
    }
}
