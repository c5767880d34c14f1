/*
 * Opens a multi-select dialog for released items in the connected vault, starting in the given
 * folder. The selected item GUIDs, joined by commas, go into the popup page's result attribute for
 * the requesting field. Without a release manager or a vault, the command returns with no effect.
 */
using Melnotro.DXP.Shell.API;
using DXP;
using System;
using Workflow.ViewModels;
using Workflow.Util;
using Workflow.Util.Params;
using System.Text;

namespace Workflow.Command
{
    public class BrowseMultipleReleasedItemsCommand : AbstractPopupCommand
    {
        public BrowseMultipleReleasedItemsCommand(BrowserPopupViewModel browserPopupViewModel, WorkflowServerLiaison workflowServer) : base(browserPopupViewModel, workflowServer)
        {
        }

        public override void Execute(IServerDocumentView argView, string argParameters)
        {
            ParametersHelper parametersHelper = new ParametersHelper(argParameters);
            string fieldId = parametersHelper.GetRequiredStringParameter("FieldId");
            string initialFolderId = parametersHelper.GetRequiredStringParameter("InitialFolderId");
            // The title arrives URL-encoded, e.g. 'Pick%20items' becomes 'Pick items'. If it is
            // absent, the fixed default caption is used.
            string title = System.Web.HttpUtility.UrlDecode(parametersHelper.GetOptionalStringParameter("Title", "Choose Design Review Dataset"));
            IEDesignData_ReleaseManager releaseManager = IEDesignDataInterfaceHelper.GetState_ReleaseManager(GlobalVars.EDesignData);

            if (releaseManager == null || WorkflowServer.Vault == null)
            {
                return;
            }
            string vaultGuid = WorkflowServer.Vault.GetVaultGUID();
            // The initial selection list starts empty. outSelectedItemGUIDs receives what the
            // dialog returns.
            IStrings initialSelectedItemGUIDs = new ADStrings();
            IStrings outSelectedItemGUIDs = new ADStrings();
            var browseItemsOptionSet = new TBrowseItemsOptionSet();
            string displayedVersionFilter = String.Empty;
            StringBuilder lifecycleStates = new StringBuilder();

            if (IEDesignData_ReleaseManagerHelper.BrowseMultipleReleasedItems(releaseManager, ref vaultGuid, initialSelectedItemGUIDs, outSelectedItemGUIDs, title, browseItemsOptionSet, string.Empty, displayedVersionFilter, initialFolderId))
            {
                var items = Util.DXPHelper.Convert(outSelectedItemGUIDs);
                // Example: two selected GUIDs a and b yield 'a,b'. A confirmed but empty selection
                // yields an empty string.
                string itemsConcatinated = String.Join(",",  items);
                string commandResultElementId = fieldId + "-command-result";
                BrowserPopupViewModel.SetElementAttributeValue(commandResultElementId, "data-command-result", itemsConcatinated);

            }

        }

    }
}
