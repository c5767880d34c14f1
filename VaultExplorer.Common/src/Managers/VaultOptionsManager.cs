using RT_ClientServerInterface;

namespace VaultExplorer.Common.Managers
{
    /// <summary>The keys of the explorer's layout sections in its options.</summary>
    public enum CLayoutOptionsKey
    {
        Lay,
        loViewPresenter
    }

    /// <summary>
    /// The explorer's options as the host keeps them (its server's options): read and written by
    /// section, and the section of a vault's layout (key, vault GUID and an optional suffix).
    /// </summary>
    public sealed class VaultOptionsManager
    {
        private readonly string serverName;

        public VaultOptionsManager(string serverName)
        {
            this.serverName = serverName;
        }

        public IOptionsReader OptionsReader => DXP.GlobalVars.Client?.GetOptionsManager()?.GetOptionsReader(serverName);

        public IOptionsWriter OptionsWriter => DXP.GlobalVars.Client?.GetOptionsManager()?.GetOptionsWriter(serverName);

        public string ReadString(string section, string name, string defaultValue) => OptionsReader?.ReadString(section, name, defaultValue) ?? defaultValue;

        public void WriteString(CLayoutOptionsKey key, string name, string value) => OptionsWriter?.WriteString(key.ToString(), name, value);

        /// <summary>The section of a vault's layout: the key, then the vault's GUID and the suffix when given.</summary>
        public string GetVaultIniSection(CLayoutOptionsKey key, string vaultGuid, string suffix = "")
        {
            var section = key.ToString();
            if (!string.IsNullOrEmpty(vaultGuid))
                section += "_" + vaultGuid;
            if (!string.IsNullOrEmpty(suffix))
                section += "_" + suffix;
            return section;
        }
    }
}
