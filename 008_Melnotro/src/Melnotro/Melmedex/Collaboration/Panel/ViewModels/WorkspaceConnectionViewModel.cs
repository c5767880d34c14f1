/*
 * Holds one workspace connection entry and a command that logs in according to its type. Cloud
 * entries log in to a workspace by id. Afs entries log in to an on-premises server by id and name.
 * Custom entries ask the host client, through a process-launcher message, to show a login dialog.
 * Unknown and any other type do nothing.
 */
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Controls.Wpf;
using DXP;
using EDP;
using System.Windows.Input;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    public class WorkspaceConnectionViewModel : NotifyPropertyChangedBase
    {
        public WorkspaceConnectionViewModel(WorkspaceConnectionInfo workspaceConnectionInfo)
        {
            Model = workspaceConnectionInfo;
            ConnectToWorkspaceCommand = new SimpleCommand(OnConnectToWorkspace);
        }

        public ICommand ConnectToWorkspaceCommand { get; }

        public WorkspaceConnectionInfo Model { get; }

        private void OnConnectToWorkspace()
        {
            // The switch covers every type listed here. Unknown and any unlisted value fall
            // through without logging in.
            switch (Model.Type)
            {
                case WorkspaceConnectionType.Unknown:
                    break;
                case WorkspaceConnectionType.Cloud:
                    LoginToWorkspace(Model.Id);
                    break;
                case WorkspaceConnectionType.Afs:
                    LoginOnPremServer(Model.Id, Model.Name);
                    break;
                case WorkspaceConnectionType.Custom:
                    LoginWithUI();
                    break;
                default:
                    break;
            }
        }

        private void LoginToWorkspace(string workspaceId)
        {
            var afsManager = EDP.Utils.GetAFSManager();
            // With no AFS manager available, the command quietly does nothing.
            if (afsManager == null) return;
            
            // Only starts the login. The command returns before the login finishes.
            afsManager.LoginWorkspace_Async(workspaceId);
        }

        private void LoginOnPremServer(string vaultGuid, string vaultHrid)
        {
            // The same guard as the cloud path: no manager means no login attempt.
            var afsManager = EDP.Utils.GetAFSManager();
            if (afsManager == null) return;
            
            afsManager.LoginOnPremServer_Async(vaultGuid, vaultHrid);
        }

        private void LoginWithUI()
        {
            // The host client is cast with "as", and the message is sent on whatever reference
            // results.
            var processLauncher = DXP.GlobalVars.Client as IProcessLauncher;
            var result = string.Empty;
            // The result string is passed by reference, and nothing reads it afterwards.
            processLauncher.SendMessage(@"EDMSInterface:LoginWithUI", ref result, null);
        }
    }
}
