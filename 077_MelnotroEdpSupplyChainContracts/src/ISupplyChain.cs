namespace Melnotro.Edp.SupplyChain.Contracts;

using System;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;

/// <summary>
/// Class providing access to all supply chain APIs.
/// </summary>
/// <remarks>
/// Do not create or mock instances of this interface, in order to get an instance call <see cref="SupplyChainEntry.Initialize"/>.
/// In unit tests use a class that inherits both <see cref="ISupplyChain"/> and <see cref="IPartManager"/>, then call
/// <code>
/// SupplyChainEntry.Initialize(mock.Object);
/// </code>
/// </remarks>
public partial interface ISupplyChain : IAfsInteractor
{
    /// <summary>
    /// Manager for searching parts.
    /// </summary>
    /// <seealso cref="ISupplierPartManager"/>
    /// <seealso cref="IPartSearch"/>
    IPartManager PartManager { get; }
}

/// <summary>
/// This class is a success story, it is no longer needed to check if part manager is null.
/// </summary>
public static class SupplyChainExtensions
{
    /// <returns><see cref="ISupplierPartManager"/> instance.</returns>
    public static ISupplierPartManager? GetSupplierPartManager(this ISupplyChain supplyChain) =>
        supplyChain?.PartManager;

    /// <returns><see cref="IPartSearch"/> instance.</returns>
    public static IPartSearch? GetPartSearchManager(this ISupplyChain supplyChain) =>
        supplyChain?.PartManager;

    /// <returns><see cref="ISuggestionsSearch"/> instance.</returns>
    public static ISuggestionsSearch? GetSuggestionsSearchManager(this ISupplyChain supplyChain) =>
        supplyChain?.PartManager;

    /// <returns><see cref="IAlternativesSearch"/> instance.</returns>
    public static IAlternativesSearch? GetAlternativesSearchManager(this ISupplyChain supplyChain) =>
        supplyChain?.PartManager;

    /// <returns><see cref="IHasPartCategories"/> instance.</returns>
    public static IHasPartCategories? GetPartCategoriesManager(this ISupplyChain supplyChain) =>
        supplyChain?.PartManager;
}

/// <summary>
/// Static class to set a static instance of supply chain service.
/// </summary>
public static class SupplyChainEntry
{
    /// <summary>
    /// Handler type for VaultsUpdated; it takes no arguments.
    /// </summary>
    public delegate void VaultsUpdatedDelegate();

    /// <summary>
    /// Event triggering when off-line vaults are updated and a new full refresh is happening.
    /// This is used to refresh a full list of off-line manufacturers which is not part of the API:
    /// it is assumed to be static during the session and can be changes only by this event.
    /// </summary>
    public static event VaultsUpdatedDelegate VaultsUpdated;

    /// <summary>
    /// Set before the update runs, so EnsureVaultsInitialized triggers at most one implicit refresh
    /// even if that refresh fails.
    /// </summary>
    private static bool isVaultsInitialized = false;

    /// <summary>
    /// Gets an instance of supply chain service. Note that it is not initialized until <see cref="Initialize"/> is called.
    /// </summary>
    public static ISupplyChain Instance { get; private set; } = default!;

    /// <summary>
    /// Initializes static instance of supply chain.
    /// </summary>
    public static void Initialize(ISupplyChain instance)
    {
        // Instance is assigned before Initialize runs, so code reached during initialization can
        // already see it.
        Instance = instance;
        instance.Initialize();
    }

    /// <summary>
    /// async void: callers cannot await completion, and errors are swallowed below instead of
    /// reaching the caller.
    /// </summary>
    internal static async void OnVaultsUpdated(bool forceRefresh)
    {
        isVaultsInitialized = true;

        try
        {
            if (Instance is IVaultsUpdater vaultsUpdated)
            {
                // The instance refreshes its data before subscribers are told, so handlers see
                // updated vaults.
                await vaultsUpdated.OnVaultsUpdatedAsync(forceRefresh).ConfigureAwait(true);
            }

            // Subscribers are notified only when the update above did not throw.
            VaultsUpdated?.Invoke();
        }
        catch (Exception) // Ignore errors here - it is NOT ok for exceptions to crash the app.
        {
        }
    }

    /// <summary>
    /// Forwarded only when the instance observes the portal connection; otherwise ignored.
    /// </summary>
    internal static void OnPortalAddressUpdated(string? address)
    {
        (Instance as IPortalConnectionObserver)?.OnPortalAddressUpdated(address);
    }

    internal static void OnPortalConnectionUpdated(bool isConnected)
    {
        (Instance as IPortalConnectionObserver)?.OnPortalConnectionUpdated(isConnected);
    }

    /// <summary>
    /// Starts a non-forced refresh only if no vault update has run yet; it returns before that
    /// refresh completes.
    /// </summary>
    public static void EnsureVaultsInitialized()
    {
        if (!isVaultsInitialized)
        {
            OnVaultsUpdated(false);
        }
    }

    internal static void ReportStatistics()
    {
        // Requires Initialize to have run first, since Instance is not set until then.
        Instance.ReportStatistics();
    }
}
