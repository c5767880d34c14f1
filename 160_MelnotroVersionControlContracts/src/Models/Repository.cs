using Melnotro.Dxp.Classes.Wpf;
using RT_VCSFileNames;
using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// A registered design vault as the design repositories page lists and edits it; the values
    /// are read from the vault each time.
    /// </summary>
    public class Repository : NotifyPropertyChangedBase
    {
        private readonly IVcsDesignVault vault;

        public Repository(IVcsDesignVault vault)
        {
            this.vault = vault;
        }

        public string Name => vault.GetName();

        public string FullPath => vault.GetRepositoryAddress();

        public TCreateKind CreateKind => vault.GetCreateKindKind();

        public TProviderType ProviderType => vault.GetProviderType();

        /// <summary>Empty when the repository can be used, else why not (the vault's status).</summary>
        public string Status => vault.Status();

        public IVcsDesignVault GetNativeRepository() => vault;

        public IVcsProvider GetProvider() => vault.GetProvider();

        /// <summary>
        /// The same vault, or one of the same provider with the same name, address and managed
        /// repository.
        /// </summary>
        public bool IsEqual(IVcsDesignVault other)
        {
            if (other == null)
            {
                return false;
            }

            return ReferenceEquals(vault, other)
                || (vault.GetProviderType() == other.GetProviderType()
                    && vault.GetName() == other.GetName()
                    && vault.GetRepositoryAddress() == other.GetRepositoryAddress()
                    && vault.GetManagedRepositoryGUID() == other.GetManagedRepositoryGUID());
        }

        public void CopyTo(IVcsDesignVault target) => vault.CopyTo(target);

        public bool RunPropertiesForm(IVcsFileNames existingNames) => vault.RunPropertiesForm(existingNames, false);

        /// <summary>
        /// Tells the list the vault's values may have changed.
        /// </summary>
        public void Refresh() => OnPropertyChanged(string.Empty);

        /// <summary>Asks the vault for its status again.</summary>
        public void ReInitStatus() => OnPropertyChanged(nameof(Status));

        /// <summary>Creates the new repository; empty when done, else the errors.</summary>
        public string CommitCreation() => vault.CommitCreation();

        public override string ToString() => Name;
    }
}
