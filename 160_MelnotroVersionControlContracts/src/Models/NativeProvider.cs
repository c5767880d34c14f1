using RT_VcsInterfaces;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>
    /// A provider library found on disk: its metadata and, once loaded, the provider it made.
    /// </summary>
    public class NativeProvider
    {
        public NativeProvider(ProviderMetadata metadata, IVcsProvider vcsProvider)
        {
            Metadata = metadata;
            VcsProvider = vcsProvider;
        }

        public ProviderMetadata Metadata { get; }

        public IVcsProvider VcsProvider { get; }

        public bool Loaded => VcsProvider != null;

        /// <summary>The provider's registered vaults; none when it did not load.</summary>
        public int RegisteredDesignVaultCount() => VcsProvider?.RegisteredDesignVaultCount() ?? 0;
    }
}
