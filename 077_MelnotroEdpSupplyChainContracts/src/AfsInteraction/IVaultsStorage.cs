using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

public interface IVaultsStorage
{
  VaultId ContentVaultId { get; }

  VaultId GetActiveEnterpriseVaultId();
  /// <summary>
  /// Several enterprise vault ids may be listed, while GetActiveEnterpriseVaultId returns a single
  /// one.
  /// </summary>
  IEnumerable<VaultId> EnterpriseVaultIds { get; }

  Task OnVaultsUpdatedAsync();
  void OnPortalConnectionUpdated(bool isConnected);
  event EventHandler<LiveSessionUpdatedEventArgs> LiveSessionUpdated;
}

/// <summary>
/// Internal counterpart of OnVaultsUpdatedAsync that adds a forceRefresh switch. It is visible only
/// to this assembly and the supply chain plug-in (075), which implements it.
/// </summary>
internal interface IVaultsUpdater
{
  Task OnVaultsUpdatedAsync(bool forceRefresh);
}
