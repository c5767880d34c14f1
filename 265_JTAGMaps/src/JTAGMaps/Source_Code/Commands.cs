/*
 * Backs the license command: running it asks the host to open its preferences at this module's
 * License page, and its state callback keeps the command enabled and visible.
 */
using RT_ClientServerInterface;

namespace JTAGMaps.Source_Code
{
    public class Commands
    {
        /// <summary>Opens the preferences at the module's License page.</summary>
        public void Command_ConfigureLicense(IServerDocumentView view, ref string parameters)
        {
            DXP.Utils.RunCommand("Client:SetupPreferences", "Server=" + CSharpPlugin.JTAGMapsServerModule.SERVERNAME + "|PageName=License", view);
        }

        public void GetState_ConfigureLicense(IServerDocumentView context, ref string parameter, ref bool enabled,
            ref bool check, ref bool visible, ref string caption, ref string imageFile)
        {
            // The other ref values are not assigned, so they stay as the host passed them.
            enabled = true;
            visible = true;
        }
    }
}
