/*
 * Bundles the clients and helpers for one vault with that vault's session id, name, feature set
 * and enterprise flag. IVaultsManager hands out instances through GetVault or
 * GetActiveEnterpriseVault, and each instance gathers in one place everything needed to query that
 * vault.
 */
using System.Collections.Generic;
using Melnotro.Edp.SupplyChain.Afs.Wrappers;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;
using Melnotro.PlatformAPIClient.Interfaces;
using Melnotro.Services.PartCatalog.Contracts;
using IPartCatalogClient = Melnotro.Edp.SupplyChain.Afs.Wrappers.IPartCatalogClient;

namespace Melnotro.Edp.SupplyChain.Afs
{
    /// Interface for the clients of a CAF vault.
    public interface IVaultItem
    {
        IVaultClient VaultClient { get; }
        /// <summary>
        /// The type is the local wrapper interface chosen by the alias above, not the PartCatalog
        /// contracts type of the same name.
        /// </summary>
        IPartCatalogClient PartCatalogClient { get; }
        IPartCatalogPartChoicesClient PartChoicesClient { get; }
        IPartCatalogPartExtraDataClient PartExtraDataClient { get; }
        IPartCatalogCapabilitiesClient PartCatalogCapabilitiesClient { get; }
        IPartCatalogPermissionsClient PartCatalogPermissionsClient { get; }
        IPlatformAPIClient PlatformAPIClient { get; }
        IPartExtraDataManager PartExtraDataManager { get; }
        IPartCatalogPartHealthCheckProvider PartHealthCheckProvider { get; }
        string SessionId { get; }
        string Name { get; }
        /// <summary>
        /// Holds flags such as disableCC, which changes how the supply chain treats this vault's
        /// part catalog.
        /// </summary>
        ISet<VaultFeature> Features { get; }
        bool IsEnterpriseVault { get; }
    }
}
