/*
 * Describes one EDMS vault as a connection, reading its service URLs, ids and flags once in the
 * constructor into get-only properties. The server URL always ends with the SOAP query suffix. The
 * user GUID is filled only for the active connection, and the global-library flag only for
 * inactive ones. Session-id requests go through the shared getSessionIdTask object and run on the
 * dispatcher the caller passes in. GetSessionIdCore throws VaultLoginException when the vault
 * returns a blank handle.
 */
using System;
using System.Threading.Tasks;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Rt_EDMS;
using Melnotro.Edp.Search.Common.Interfaces;
using Melnotro.Edp.Search.Common.Interfaces.Gui;
using RT_IntegratedLibrary;

namespace Melnotro.Edp.Search.Common.X2
{
    internal partial class AfsConnectionInfo : IAfsConnectionInfo
    {
        private const string SoapIndicator = "?cls=soap";

        private readonly IEDMS_Vault vault;
        private readonly SingleTaskMultipleAwaiters<string> getSessionIdTask;

        public AfsConnectionInfo(IEDMS_Vault vault, IEDMS_DiscoveryServiceManager discoveryServiceManager, bool isActiveConnection)
        {
            this.vault = vault;
            this.getSessionIdTask = new SingleTaskMultipleAwaiters<string>(() => GetSessionIdAsync());

            ServerUrl = vault.GetServiceURL();
            SearchServiceUrl = vault.GetSearchServiceUrl();
            PartCatalogServiceURL = vault.GetPartCatalogServiceURL();
            ProjectsServiceUrl = discoveryServiceManager.ProjectsServiceUrl();

            // A URL already ending in ?cls=soap is kept as it is; any other URL gets the suffix
            // appended once, so it is never doubled.
            if (!ServerUrl.EndsWith(SoapIndicator))
                ServerUrl += SoapIndicator;

            Id = vault.GetVaultGUID();
            Name = vault.GetHRID();
            // Inactive connections get an empty user GUID instead of asking the vault.
            UserGuid = isActiveConnection ? vault.GetUserGUID() : string.Empty;
            // The active connection never reports itself as a global library, even when the vault
            // says it is global.
            IsGlobalLibrary = !isActiveConnection && vault.GetIsGlobal();
            // Instance field initializers run before the constructor body, so contentVaultGuid is
            // already set here. The == comparison is ordinal and case-sensitive.
            IsContentVault = Id == contentVaultGuid;
        }

        public string ServerUrl { get; }
        public string SearchServiceUrl { get; }
        public string PartCatalogServiceURL { get; }
        public string ProjectsServiceUrl { get; }
        public string Id { get; }
        public string Name { get; }
        public string UserGuid { get; }
        private readonly string contentVaultGuid = "B7D15EC3-160A-466F-A46C-7801FE6295A7";

        /// <summary>
        /// Is a feature supported by the server.
        /// </summary>
        /// <param name="featureName">This is not a fixed list.</param>
        public virtual bool IsFeatureSupported(string featureName) => vault.IsFeatureSupported(featureName);

        /// <summary>
        /// Is Harness feature available for a given vault, true if no restrictions exist.
        /// </summary>
        public bool IsHarnessFeatureAvailable() => Utils.IsHarnessFeatureAvailable(vault);

        public bool IsContentVault { get; }

        /// <summary>
        /// Every caller goes through the single getSessionIdTask object created in the constructor.
        /// </summary>
        public virtual async Task<string> GetSessionIdAsync(IUiDispatcher dispatcher) =>
            await getSessionIdTask.RunOnDispatcher(dispatcher);

        public bool IsOffline => false;

        public bool IsGlobalLibrary { get; }

        private string GetSessionIdCore()
        {
            var handle = vault.GetSessionHandle();

            // A null, empty or whitespace-only handle counts as a failed login.
            if (string.IsNullOrWhiteSpace(handle))
                throw new VaultLoginException($"Failed to login into '{Name}'.");

            return handle;
        }
    }
}
