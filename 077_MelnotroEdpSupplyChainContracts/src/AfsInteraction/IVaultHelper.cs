/*
 * Declares the vault operations the supply chain contracts expose: vault and server lookups by
 * GUID, component revision, item, existence and parameter queries in paired blocking and async
 * forms, managed BOM listing, and soft deletion whose behaviour is picked by SoftDeleteModeEnum.
 */
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction.Dto;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;

public interface IVaultHelper
{
  /// <summary>
  /// Vault-level queries take a vault GUID, while the URL and session lookups below take a server
  /// GUID, so callers must pass the matching identifier.
  /// </summary>
  bool IsVaultEnabled(string vaultGuid);
  string GetVaultName(string vaultGuid);
  Uri GetVaultUrl(string serverGuid);
  string GetSessionId(string serverGuid);
  bool HasPartCatalog(string vaultGuid);

  ComponentInfo GetComponentRevision(ComponentInfo component);
  Task<ComponentInfo> GetComponentRevisionAsync(ComponentInfo component);

  ComponentInfo GetComponentItem(ComponentInfo component);
  Task<ComponentInfo> GetComponentItemAsync(ComponentInfo component);

  bool ComponentExists(ComponentInfo component);
  Task<bool> ComponentExistsAsync(ComponentInfo component);

  IDictionary<string, string> GetComponentParameters(ComponentInfo component);
  Task<IDictionary<string, string>> GetComponentParametersAsync(ComponentInfo component);
  Task<List<ManagedBomItemInfoDto>> GetManagedBomInfosAsync(string projectGuid);

  Task SoftDeleteItemsAsync(List<string> guids, SoftDeleteModeEnum deleteMode);

  IBomServiceClient GetBomServiceClient();
  string GetActiveEnterpriseVaultSessionId();
  string GetGlobalSessionId();
  string GetBomItemUrlInEnterpriseVault(string bomItemGuid);
  (DateTime? date, string revisionGuid) GetItemLastRevisionInfo(string itemGuid);
  bool IsContentVaultFeatureSupported(string featureName);
}

public enum SoftDeleteModeEnum
{
  Forced,
  IfNotUsed,
  WithDeleteFromIndex,
  ForcedWithDeleteFromIndex,
  IfNotUsedWithDeleteFromIndex,
  /// <summary>
  /// The explicit values continue the implicit 0 to 4 above, so the numbering runs from 0 to 9 with
  /// no gaps, and an entry inserted above would collide with BomOrAll.
  /// </summary>
  BomOrAll = 5,
  ItemsOnly = 6,
  BomSafe = 7,
  DecoupleOnly = 8,
  BomDecouple = 9,
}
