/*
 * Wraps the host's command interface in named actions: showing a workflow task, creating or
 * opening a managed project, showing the release and review views, refreshing version control, and
 * saving. Most methods get the current document view from the global client and send a parameter
 * string through the message router to a server module command. Two methods instead call
 * RunCommand directly. Parameter strings are name=value pairs separated by |, except the
 * open-project URL command, which joins its pairs with &.
 */
using DXP;
using System;

namespace Workflow.Util
{
    class CommandHelper
    {
        // Opens task in Tasklist
        internal static void ShowWorklowTask(string id)
        {
            DXP.Utils.RunCommand("Workflow:ShowTask_URL", $"Id={id}");
        }

        // Opens the Managed Design create project dialog
        internal static void NewProject()
        {
            DXP.Utils.RunCommand("WorkspaceManager:NewProject", "ShowDialog=True|StorageKind=Managed");
        }

        // Opens project from vault in Melnotro Designer.
        internal static void OpenProject(string vaultGUID, string projectGUID, string workingCopyDir)
        {
            IServerDocumentView serverDocumentView = IClientHelper.GetCurrentView(GlobalVars.Client);
            string argsin = $"VaultGUID={vaultGUID}&ProjectGUID={projectGUID}&WorkingCopyDir={workingCopyDir}";
            // argsin is passed by ref, so the routed command may rewrite it; nothing written back
            // is read here.
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenProject_URL", ref argsin, serverDocumentView);
        }

        /// <summary>
        /// parameters is passed by ref, so the caller sees any values the routed command writes
        /// back into the string; the same holds for the review packager below.
        /// </summary>
        internal static void ShowProjectReleaseView(ref string parameters)
        {
            IServerDocumentView serverDocumentView = IClientHelper.GetCurrentView(GlobalVars.Client);
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:ShowProjectReleaseView", ref parameters, serverDocumentView);
        }

        internal static void ShowProjectReviewPackager(ref string parameters)
        {
            IServerDocumentView serverDocumentView = IClientHelper.GetCurrentView(GlobalVars.Client);
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:ShowProjectReviewPackager", ref parameters, serverDocumentView);
        }

        internal static void RefreshProjectVCS()
        {
            // Asks the version control module to refresh whichever project has focus, not a
            // project chosen by the caller.
            string parameters = "ObjectKind=FocusedProject|Action=RefreshProject";
            IServerDocumentView serverDocumentView = IClientHelper.GetCurrentView(GlobalVars.Client);
            DXP.Utils.MessageRouterSendCommandToModule("VersionControl:VersionControl", ref parameters, serverDocumentView);
        }

        internal static void SaveCurrentProject()
        {
            string parameters = "SaveMode=Standard|ObjectKind=Project|FileFormat=BINARY";
            IServerDocumentView serverDocumentView = IClientHelper.GetCurrentView(GlobalVars.Client);
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveObject", ref parameters, serverDocumentView);
        }

        internal static bool SaveProjectAndDocuments(IServerDocumentView serverDocumentView)
        {
            // Result starts as False. After the call, the possibly rewritten string is read back
            // and its Result value becomes the return value.
            string parameters = "ObjectKind=ProjectAndDocuments|SaveMode=Standard|ModifiedOnly=True|Result=False";
            DXP.Utils.MessageRouterSendCommandToModule("WorkspaceManager:SaveObject", ref parameters, serverDocumentView);
            var value = string.Empty;
            DXP.Utils.GetParamterValue(parameters, "Result", ref value);
            // The comparison ignores case, so "true" and "TRUE" both count as success; if value
            // stays empty, the method returns false.
            return StringComparer.OrdinalIgnoreCase.Equals("True", value);
        }
    }
}
