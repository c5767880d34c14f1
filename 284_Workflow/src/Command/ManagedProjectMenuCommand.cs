/*
 * Drives a menu entry whose caption names the connected enterprise vault; executing it does
 * nothing. GetState hides and disables the entry when there is no server manager or no vault.
 * Otherwise it shows the entry enabled and unchecked.
 */
using Melnotro.DXP.Shell.API;
using DXP;
using Workflow.Log;

namespace Workflow.Command
{
    public class ManagedProjectMenuCommand : ISimpleCommand
    {
        public void Execute(IServerDocumentView argView, string argParameters)
        {
            //Nothing to do
        }

        public GetStateResult GetState(string parameters)
        {
            IEDMS_DXPServerManager serverManager = EDP.Utils.GetDXPServerManager();
            IEDMS_Vault vault = serverManager == null ? null : IEDMS_DXPServerManagerHelper.GetEnterpriseVault(serverManager);

            if (vault == null)
            {
                Logger.Debug("Cannot navigate because user is not connected to Vault");
                return new GetStateResult() { Visible = false, Enabled = false };
            }

            string hrid = vault.GetHRID();

            Util.Params.ParametersHelper ph = new Util.Params.ParametersHelper(parameters);
            string captionPrefix = ph.GetOptionalStringParameter("CaptionPrefix", "");
            // The prefix and HRID are joined by a space, e.g. 'Server' and 'A1' give 'Server A1'.
            // With no prefix, the caption starts with a space.
            string caption = captionPrefix + " " + hrid;

            GetStateResult result = new GetStateResult { Caption = caption, Enabled = true, Visible = true, Checked = false };

            return result;
        }
    }
}
