/*
 * Holds the Git provider's list of design vaults, read from and written to the "VersionControl"
 * options section under the provider id "Git". New vault objects come from the injected vault
 * factory through CreateDesignVault. GetDesignVaultByAddress finds the first activated Git vault
 * whose stored address matches a requested address by prefix or by host and path prefix.
 */
using Melnotro.Vcs.Git.Contracts.Interfaces;
using Melnotro.Vcs.Common.Classes;
using Melnotro.Vcs.Git.Properties;
using DXP;

namespace Melnotro.Vcs.Git.Implementation
{
    public class GitPreferences : AbstractVcsPreferences, IGitPreferences
    {
        private const string ProviderTypeId = @"Git";
        private const string ServerName = @"VersionControl";

        private readonly IGitDesignVaultFactory vaultFactory;

        public GitPreferences(IGitDesignVaultFactory vaultFactory)
        {
            this.vaultFactory = vaultFactory;
            // Loading runs in the constructor after vaultFactory is assigned, so any vault created
            // while loading has the factory available.
            LoadFromIni();
        }

        public IVcsDesignVault GetDesignVaultByAddress(string address)
        {
            return GetDesignVaultByAddress(address, null);
        }
        
        /// <summary>
        /// Returns the first vault in list order that is activated, is a Git vault, matches the
        /// address and passes the optional filter; a null or empty address returns null without
        /// scanning.
        /// </summary>
        public IVcsDesignVault GetDesignVaultByAddress(string address, Func<IVcsDesignVault, bool> filter)
        {
            if (string.IsNullOrEmpty(address))
            {
                return null;
            }

            var requestedUri = new RepositoryAddress(address);
            foreach (var vcsDesignVault in DesignVault)
            {
                if (!vcsDesignVault.GetActivated() || vcsDesignVault.GetProviderType() != TProviderType.ePROVIDER_Git)
                {
                    continue;
                }

                if (requestedUri.IsEquals(vcsDesignVault.GetRepositoryAddress()))
                {
                    if (filter == null || filter(vcsDesignVault))
                    {
                        return vcsDesignVault;
                    }
                }
            }

            return null;
        }

        public override void LoadFromIni()
        {
            LoadFromIni(GlobalVars.Client.GetOptionsManager().GetOptionsReader(ServerName, string.Empty), ProviderTypeId);
        }

        public override void SaveToIni()
        {
            SaveToIni(GlobalVars.Client.GetOptionsManager().GetOptionsWriter(ServerName), ProviderTypeId);
        }

        protected override IVcsDesignVault CreateDesignVault()
        {
            return vaultFactory.Create();
        }

        IVcsDesignVault IGitPreferences.AddDesignVault()
        {
            // These explicit interface members only forward to the base class list operations.
            return base.AddDesignVault();
        }

        IVcsDesignVault IGitPreferences.GetDesignVault(int index)
        {
            return base.GetDesignVault(index);
        }

        int IGitPreferences.DesignVaultCount()
        {
            return base.DesignVaultCount();
        }

        void IGitPreferences.ClearDesignVaults()
        {
            base.ClearDesignVaults();
        }

        /// <summary>
        /// Wraps a requested address and parses it once as a URI, so the URI parse is not repeated
        /// for every vault.
        /// </summary>
        private class RepositoryAddress
        {
            private readonly string address;
            private readonly Uri addressUri;

            public RepositoryAddress(string address)
            {
                this.address = address;
                // If parsing fails, addressUri stays null, and only the plain string prefix check
                // can match later.
                Uri.TryCreate(address, UriKind.RelativeOrAbsolute, out this.addressUri);
            }

            public bool IsEquals(string anotherAddress)
            {
                if (string.IsNullOrEmpty(anotherAddress))
                {
                    return string.IsNullOrEmpty(address);
                }

                if (string.IsNullOrEmpty(address))
                {
                    return false;
                }

                if (address.StartsWith(anotherAddress, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }

                // If address is a valid absolute URI, try to compare by host+path prefix (case-insensitive, ignore query/fragment)
                if (addressUri == null || !addressUri.IsAbsoluteUri)
                {
                    return false;
                }

                if (!Uri.TryCreate(anotherAddress, UriKind.Absolute, out var anotherUri))
                {
                    return false;
                }

                // Compare host and the start of AbsolutePath
                if (!string.Equals(addressUri.Host, anotherUri.Host, StringComparison.OrdinalIgnoreCase))
                {
                    return false;
                }

                // Ensure AbsolutePath is always a string (never null)
                var addrAbsPath = addressUri.AbsolutePath ?? string.Empty;
                var otherAbsPath = anotherUri.AbsolutePath ?? string.Empty;

                // The match is a raw prefix, so a stored path "/a" also matches a requested "/ab".
                return addrAbsPath.StartsWith(otherAbsPath, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
