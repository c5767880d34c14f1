using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// A registered design vault as the dialogs list it: its address, its provider and whether the
    /// server manages it.
    /// </summary>
    public class RepositoryInfo
    {
        private readonly IVcsDesignVault vault;

        public RepositoryInfo(IVcsDesignVault vault)
        {
            this.vault = vault;
        }

        public IVcsDesignVault GetNativeRepository() => vault;

        public IVcsDesignVault GetRepository() => vault;

        public IVcsProvider GetProvider() => vault.GetProvider();

        public string Name => vault.GetName();

        /// <summary>The repository address the vault points at.</summary>
        public string FullPath => vault.GetRepositoryAddress();

        /// <summary>The vault's name, shown as the root of its folder tree.</summary>
        public string Path => vault.GetName();

        public TProviderType ProviderType => vault.GetProviderType();

        /// <summary>A vault the server manages carries the server's repository GUID.</summary>
        public bool IsManaged => !string.IsNullOrEmpty(vault.GetManagedRepositoryGUID());

        public override string ToString() => Name;
    }
}
