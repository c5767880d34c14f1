using System;
using System.Windows.Input;
using Melnotro.Dxp.Classes.Utils;
using Rt_EDMS;

namespace VaultExplorer.Common.Wpf.ViewModels.Deletion
{
    /// <summary>
    /// Opens the vault's trash (where soft deleted items and projects are restored) in the system
    /// browser: the trash page beside the vault's other pages (its service's address without the
    /// "vault/" part, then "trash").
    /// </summary>
    public class GotoTrashCommand : ICommand
    {
        private const string VaultSuffix = "vault/";
        private readonly IEDMS_Vault vault;

        private GotoTrashCommand(IEDMS_Vault vault)
        {
            this.vault = vault;
        }

        public event EventHandler CanExecuteChanged
        {
            add { }
            remove { }
        }

        public static GotoTrashCommand Create(IEDMS_Vault vault) => new GotoTrashCommand(vault);

        /// <summary>The trash page's address; null without a vault address.</summary>
        public string TrashUrl
        {
            get
            {
                var serviceUrl = vault?.GetServiceURL();
                if (string.IsNullOrEmpty(serviceUrl))
                    return null;
                if (serviceUrl.EndsWith(VaultSuffix, StringComparison.OrdinalIgnoreCase))
                    serviceUrl = serviceUrl.Substring(0, serviceUrl.Length - VaultSuffix.Length);
                return serviceUrl.TrimEnd('/') + "/trash";
            }
        }

        public bool CanExecute(object parameter) => TrashUrl != null;

        public void Execute(object parameter)
        {
            var url = TrashUrl;
            if (url != null)
                ProcessHelper.SafeStartProcess(url);
        }
    }
}
