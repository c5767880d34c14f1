/*
 * Builds and holds the service clients for one EDMS vault: a SOAP vault client, part catalog
 * clients, a part extra data manager, a health check provider and a platform API client.
 * CreateAsync builds an instance and awaits InitAsync, which fills all of these. Enterprise vaults
 * get the part catalog 2 client and the services built on it; any vault still without a catalog
 * client then falls back to a catalog URL from the local vault or the global portal. The session
 * ID is shared state: reading SessionId re-reads the installed vault's handle and pushes any
 * change into every client that holds one.
 */
using Melnotro.Dxp.Classes;
using Melnotro.Dxp.Interfaces;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.SupplyChain.Afs.PartHealthChecks;
using Melnotro.Edp.SupplyChain.Afs.Wrappers;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;
using Melnotro.PlatformAPIClient.Clients;
using Melnotro.PlatformAPIClient.Interfaces;
using Melnotro.Services.PartCatalog.Contracts;
using Melnotro.Services.PartCatalog.Contracts.LegacyCompatible;
using Melnotro.Rest.Http;
using Melnotro.Dxp.Edms.SessionManager;
using EdmHelpers;
using Rt_EDMS;
using DXP;

namespace Melnotro.Edp.SupplyChain.Afs;

internal class EdmsVaultClientProvider : IVaultItem
{
    private const string ComponentsService = "Components";
    private const string PlatformApiService = "PlatformAPI";
    /// <summary>
    /// Vault feature that, when supported, adds SolidWorksPcbServer to Features.
    /// </summary>
    private const string FeatureSolidWorksPcbServices = "SolidWorksPCBServicesSupport";

    /// <summary>
    /// Per instance, so each enterprise vault's own initialisation decides whether it exposes
    /// the extra data, capabilities and permissions clients.
    /// </summary>
    private bool isPartExtraDataEndpointPresent;
    
    private Melnotro.Services.PartCatalog.Contracts.IPartCatalogClient partCatalog2Client;
    private PlatformAPIClientSM platformApiClient;

    private string vaultGuid;
    private string sessionId;

    public VaultClientWrapper VaultClient { get; private set; }

    public PartCatalogClientWrapper PartCatalogClient { get; private set; }

    /// <summary>
    /// These three properties return the same partCatalog2Client under different interfaces, only
    /// when the vault reported its own part catalog URL; a client built from the discovery service
    /// URL is not exposed through them.
    /// </summary>
    public IPartCatalogPartExtraDataClient PartExtraDataClient =>
        isPartExtraDataEndpointPresent ? partCatalog2Client : null;

    public IPartCatalogCapabilitiesClient PartCatalogCapabilitiesClient =>
        isPartExtraDataEndpointPresent ? partCatalog2Client : null;

    public IPartCatalogPermissionsClient PartCatalogPermissionsClient =>
        isPartExtraDataEndpointPresent ? partCatalog2Client : null;

    public IPartExtraDataManager PartExtraDataManager { get; private set; }

    public IPartCatalogPartHealthCheckProvider PartHealthCheckProvider { get; private set; }

    public IPlatformAPIClient PlatformAPIClient => platformApiClient;

    public string Name { get; private set; }

    public ISet<VaultFeature> Features { get; private set; }

    public bool IsEnterpriseVault { get; private set; }

    /// <summary>
    /// Each read goes to the vault manager and may trigger a connection check, so it is not a cheap
    /// field read. A changed handle, including null once the vault is no longer installed, is
    /// copied into the vault client, the extra data manager and the catalog wrapper.
    /// </summary>
    public string SessionId
    {
        get
        {
            var updatedSessionId = GetSessionIdFromVault(vaultGuid);
            if (!string.Equals(sessionId, updatedSessionId))
            {
                sessionId = updatedSessionId;
                VaultClient.SessionId = sessionId;
                // PartExtraDataManager requires refreshing because it cannot perform auto-refresh without a session ID.
                if (PartExtraDataManager != null)
                {
                    PartExtraDataManager.SessionId = sessionId;
                    AsyncHelper.RunSync(() => PartExtraDataManager.InitializeAsync(true));
                }

                if (PartCatalogClient != null)
                {
                    PartCatalogClient.SessionId = sessionId;
                    // The wrapper's cache is cleared after the session switch.
                    PartCatalogClient.ResetCache();
                }

                // The platform API token comes from the DXP server manager's session ID, not from
                // the vault handle.
                if (platformApiClient != null)
                    platformApiClient.AccessToken = DxpServerManager.GetSessionID();
            }

            return sessionId;
        }
    }

    IVaultClient IVaultItem.VaultClient => VaultClient;

    Melnotro.Edp.SupplyChain.Afs.Wrappers.IPartCatalogClient IVaultItem.PartCatalogClient => PartCatalogClient;

    /// <summary>
    /// Unlike the gated properties above, this returns partCatalog2Client whenever one was created;
    /// it is null for non-enterprise vaults or when no catalog 2 URL was found.
    /// </summary>
    IPartCatalogPartChoicesClient IVaultItem.PartChoicesClient => partCatalog2Client;

    private static IEDMS_DXPServerManager DxpServerManager => EDP.Utils.GetDXPServerManager();

    private static IEDMS_DiscoveryServiceManager DiscoveryService => DxpServerManager.GetDiscoveryService();

    public static async Task<EdmsVaultClientProvider> CreateAsync(IEDMS_Vault edmsVault, bool isEnterpriseVault)
    {
        var result = new EdmsVaultClientProvider();
        await result.InitAsync(edmsVault, isEnterpriseVault)
                    .ConfigureAwait(false);
        return result;
    }

    /// <summary>
    /// Appends the SOAP query suffix once: a URL ending in "/svc" becomes "/svc?cls=soap", and one
    /// already ending in "?cls=soap" is left as is.
    /// </summary>
    private static VaultClientWrapper CreateVaultClient(IEDMS_Vault edmsVault, bool isEnterpriseVault, string sessionId)
    {
        var url = edmsVault.GetServiceURL();
        if (!url.EndsWith("?cls=soap"))
            url += "?cls=soap";
        return new VaultClientWrapper(url, isEnterpriseVault)
        {
            SessionId = sessionId
        };
    }

    private async Task InitAsync(IEDMS_Vault edmsVault, bool isEnterpriseVault)
    {
        // Saving the session, so we could update it if it becomes not valid and is updated in installed vaults
        vaultGuid = edmsVault.GetVaultGUID();
        // GUID and handle are captured first because every client below is seeded with this
        // sessionId, and the GUID is what the SessionId getter later uses to find the installed
        // vault.
        sessionId = edmsVault.GetSessionHandle();

        Name = edmsVault.GetHRID();
        IsEnterpriseVault = isEnterpriseVault;
        VaultClient = CreateVaultClient(edmsVault, isEnterpriseVault, sessionId);
        if (isEnterpriseVault)
        {
            var partCatalog2ServiceUrl = edmsVault.GetPartCatalogServiceURL();
            // True only when the vault itself supplies the URL; otherwise the discovery service's
            // Components URL is used, but the extra data manager and the gated properties stay
            // off.
            isPartExtraDataEndpointPresent = !string.IsNullOrEmpty(partCatalog2ServiceUrl);

            partCatalog2ServiceUrl = isPartExtraDataEndpointPresent
                ? partCatalog2ServiceUrl
                : DiscoveryService?.GetServiceURL(ComponentsService);

            if (!string.IsNullOrEmpty(partCatalog2ServiceUrl))
            {
                partCatalog2Client = PartCatalogClientFactory.GetClient(partCatalog2ServiceUrl);
                if (partCatalog2Client is RestHttpClient restHttpClient)
                    restHttpClient.Configuration.DefaultRequestTimeout = new TimeSpan(0, 10, 0);
                if (isPartExtraDataEndpointPresent)
                {
                    PartExtraDataManager = new PartExtraDataManager(partCatalog2Client)
                    {
                        SessionId = sessionId
                    };
                    await PartExtraDataManager.InitializeAsync(true).ConfigureAwait(false);
                }

                PartCatalogClient = new PartCatalogClientWrapper(partCatalog2ServiceUrl)
                {
                    SessionId = sessionId
                };
                // The provider gets a callback to the SessionId property, so each check reads the
                // current, possibly refreshed, session.
                PartHealthCheckProvider = new PartCatalogPartHealthCheckProvider(partCatalog2Client, () => SessionId);
            }

            platformApiClient = TryToCreatePlatformApiClient(edmsVault);
           
        }

        // Non-enterprise vaults always reach this fallback; enterprise vaults reach it only when
        // no catalog 2 URL was found.
        if (PartCatalogClient == null)
        {
            var partCatalogServiceUrl = await GetPartCatalogUrl(edmsVault).ConfigureAwait(false);
            if (!string.IsNullOrEmpty(partCatalogServiceUrl))
                PartCatalogClient = new PartCatalogClientWrapper(partCatalogServiceUrl)
                {
                    SessionId = sessionId
                };
        }
        
        Features = GetFeatures(edmsVault);
    }

    private static PlatformAPIClientSM TryToCreatePlatformApiClient(IEDMS_Vault vault)
    {
        // A platform API client needs JWT cloud login, managed parts search support on the vault
        // and a discovered service URL; if any check fails, PlatformAPIClient stays null.
        if (!DxpServerManager.GetIsCloudLoginByJWTEnabled())
            return null;
        if (!vault.IsFeatureSupported("ManagedPartsSearchSupport"))
            return null;
        var platformApiServiceUrl = DiscoveryService?.GetServiceURL(PlatformApiService);
        if (string.IsNullOrEmpty(platformApiServiceUrl))
            return null;
        var sessionId = DxpServerManager.GetSessionID();
        var sessionKeepAliveManager = new PlatformApiSessionKeepAliveManager();
        return new PlatformAPIClientSM(platformApiServiceUrl, sessionId, sessionKeepAliveManager);
    }

    private static ISet<VaultFeature> GetFeatures(IEDMS_Vault edmsVault)
    {
        var features = new HashSet<VaultFeature>();
        if (edmsVault.IsFeatureSupported(FeatureSolidWorksPcbServices))
            features.Add(VaultFeature.SolidWorksPcbServer);
        return features;
    }

    private static Task<string> GetPartCatalogUrl(IEDMS_Vault edmsVault)
    {
        // Local-mode vaults read their catalog URL on a task; other modes ask the global portal
        // synchronously, and any exception gives null so initialisation goes on without a catalog
        // client.
        if (edmsVault.GetMode() == TEDMS_VaultMode.EDMS_VAULT_MODE_LOCAL)
            return Task.Factory.StartNew(edmsVault.GetCatalogURL);

        try
        {
            return Task.FromResult(GlobalVars.Client.GetDXPPortal().GetPRT_GlobalServiceUrl("PartCatalogUrl"));
        }
        catch (Exception)
        {
            return Task.FromResult<string>(null);
        }
    }

    /// <summary>
    /// Returns null when no installed vault has this GUID.
    /// </summary>
    private static string GetSessionIdFromVault(string vaultGuid)
    {
        var installedVault = EDP.Utils.GetVaultManager().GetInstalledVaultByGUID(vaultGuid);
        if (installedVault == null)
            return null;

        var sessionId = installedVault.GetSessionHandle();
        if (!string.IsNullOrEmpty(sessionId))
            return sessionId;

        // An empty handle triggers a connection check with one default flag, after which the
        // handle is read again and may still be empty.
        installedVault.CheckConnection(new TEDMS_VaultFlags(new TEDMS_VaultFlag[1]), null, null);

        return installedVault.GetSessionHandle();
    }
}
