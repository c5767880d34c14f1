using Rt_EDMS;
using RT_ClientServerInterface;

namespace VaultExplorer.Common.Managers
{
    /// <summary>
    /// The explorer's vaults and options: a vault by its GUID (an installed one), the explorer's
    /// options as the host keeps them.
    /// </summary>
    public sealed class VaultManager
    {
        private const string OptionsServerName = "VaultExplorer";

        public static VaultManager Instance { get; } = new VaultManager();

        private VaultManager()
        {
        }

        /// <summary>The explorer's options; null without a host client.</summary>
        public IOptionsReader OptionsManager => DXP.GlobalVars.Client?.GetOptionsManager()?.GetOptionsReader(OptionsServerName);

        public IEDMS_Vault GetVault(string vaultGuid) => Utils.Helpers.GetVault(vaultGuid);
    }
}
