/*
 * Shows a folder browser against the connected vault and, when the user confirms, writes the
 * chosen folder's GUID into a result attribute on the popup page. All parameters are read first.
 * If the GUI-actions interface or the vault is missing, the command returns with no effect.
 */
using Melnotro.DXP.Shell.API;
using DXP;
using Workflow.ViewModels;
using Workflow.Util;
using Workflow.Util.Params;

namespace Workflow.Command
{
    public class BrowseFoldersCommand : AbstractPopupCommand
    {
        public BrowseFoldersCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer)
        {

        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            ParametersHelper parametersHelper = new ParametersHelper(argParameters);
            string fieldId = parametersHelper.GetRequiredStringParameter("FieldId");

            string categoryToFocusGUID = parametersHelper.GetRequiredStringParameter("CategoryToFocusGUID");
            string categoryToExcludeGUID = parametersHelper.GetRequiredStringParameter("CategoryToExclude");
            string folderTypeFilter = parametersHelper.GetRequiredStringParameter("FolderTypeFilter");
            IEDesignData_GUIActions guiActions = IEDesignDataInterfaceHelper.GetGUIActions(GlobalVars.EDesignData);
            if (guiActions == null || WorkflowServer.Vault == null)
            {
                return;
            }

            // A new folder object is passed by ref to the browse call, and its GUID is read only
            // after a confirmed browse.
            IULB_Folder folder = IEDMS_VaultHelper.CreateFolder(WorkflowServer.Vault);

            string bufferValue = string.Empty;
            if (IEDesignData_GUIActionsHelper.BrowseFolders(guiActions, WorkflowServer.Vault, categoryToFocusGUID, categoryToExcludeGUID, null, ref folder, ref bufferValue, folderTypeFilter))
            {
                // The result element id comes from the field id, e.g. FieldId 'target' gives
                // element 'target-command-result'.
                string commandResultElementId = fieldId + "-command-result";
                BrowserPopupViewModel.SetElementAttributeValue(commandResultElementId, "data-command-result", folder.GetGUID());
            }

        }


    }
}
