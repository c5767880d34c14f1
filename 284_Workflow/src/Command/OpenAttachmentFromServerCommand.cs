/*
 * Forwards a request to open a vault-stored file to another module through the message router. It
 * rebuilds the pipe-separated parameter string from the three required values and also uses the
 * file name as the caption. Any exception from the router call is logged and shown to the user as
 * an error instead of propagating.
 */
using Melnotro.DXP.Shell.API;
using DXP;
using System;
using Workflow.Log;
using Workflow.Util.Params;

namespace Workflow.Command
{
    /// <summary>
    /// Opens an attachment file stored on the server
    /// </summary>
    public class OpenAttachmentFromServerCommand : ISimpleCommand
    {
        public void Execute(IServerDocumentView argView, string argParameters)
        {
            ParametersHelper parameters = new ParametersHelper(argParameters);
            string vaultGuid = parameters.GetRequiredStringParameter("VaultGUID");
            string itemGuid = parameters.GetRequiredStringParameter("ItemGUID");
            string fileName = parameters.GetRequiredStringParameter("FileName");
            string argParametersForAttachViewer = $"VaultGUID={vaultGuid}|ItemGUID={itemGuid}|FileName={fileName}|Caption={fileName}";

            try
            {
                Utils.MessageRouterSendCommandToModule("WorkspaceManager:OpenFileFromVault", ref argParametersForAttachViewer, argView);
            }
            catch (Exception exception)
            {
                Logger.Debug(exception);
                Utils.ShowError($"Failed to open attachment. Message: {exception.Message}");
            }
        }
    }
}
