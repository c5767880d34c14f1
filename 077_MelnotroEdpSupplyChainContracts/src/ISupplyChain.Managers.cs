/*
 * Declares one part of the partial ISupplyChain interface. It holds the managers, helpers and
 * provider info it exposes, a change event for the extra-data manager, a health-check lookup per
 * vault, initialization and statistics reporting.
 */
using System;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;
using Melnotro.Edp.SupplyChain.Contracts.PartHealthChecks;
using Melnotro.Edp.SupplyChain.Contracts.PartProviders;

namespace Melnotro.Edp.SupplyChain.Contracts;

public partial interface ISupplyChain
{
    IComponentSupplyChainManager ComponentSupplyChainManager { get; }

    IPartChoiceSearchManager PartChoiceSearchManager { get; }

    IVaultHelper VaultHelper { get; }

    ICurrencyManager CurrencyManager { get; }

    INetworkActivityMonitor NetworkActivityMonitor { get; }

    PartProviderInfo MelreRenInfo { get; }

    IPartExtraDataManager PartExtraDataManager { get; }

    event EventHandler PartExtraDataManagerChanged;

    IModelInfoManager ModelInfoManager { get; }

    /// <summary>
    /// Looks up the provider by vault GUID, rather than exposing it as a single property like the
    /// managers above.
    /// </summary>
    IPartCatalogPartHealthCheckProvider GetPartHealthCheckProvider(string vaultGuid);

    void Initialize();

    void ReportStatistics();
}
