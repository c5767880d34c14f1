using Melnotro.Edp.SupplyChain.Contracts.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto;
using Melnotro.Edp.SupplyChain.Contracts.PartSearch.Dto.Batch;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Edp.SupplyChain.Contracts.PartProviders;

/// <summary>
/// One part source. Get and GetAsync are overloaded for plain, batch and by-SPN requests.
/// </summary>
public interface IPartProvider
{
  PartProviderInfo ProviderInfo { get; }
  PartSourceType PartSourceType { get; }

  /// <summary> Disables specific part source. The part source is enabled with true value by default for all part sources </summary>
  bool Enabled { get; set; }

  /// <summary> Currently is used for the Part Catalog provider. </summary>
  bool IsAvailable();

  /// <summary> Read serialized for preferences data from a global repository and apply it </summary>
  void LoadPreferences();

  /// <summary> Serialize and save internal data to a preferences repository </summary>
  void SavePreferences();

  /// <summary>
  /// The plain-request async overload takes no CancellationToken.
  /// </summary>
  PartsResult Get(PartsRequest request);

  Task<PartsResult> GetAsync(PartsRequest request);

  BatchPartsResult Get(BatchPartsRequest request);

  /// <summary>
  /// Batch requests accept a CancellationToken only in their async form.
  /// </summary>
  Task<BatchPartsResult> GetAsync(BatchPartsRequest request, CancellationToken cancellationToken);

  BatchPartsBySpnResult Get(BatchGetBySpnRequest request);

  Task<BatchPartsBySpnResult> GetAsync(BatchGetBySpnRequest request, CancellationToken cancellationToken);

  /// <summary>
  /// The list is read-only to callers.
  /// </summary>
  IReadOnlyList<ManufacturerInfo> GetAllManufactures();
}

/// <summary> Part choice type </summary>
public enum PartChoiceType
{
  /// <summary> Melnotro ALNEVIO ID. Matching ignores letter case.</summary>
  Alnevio = 1,

  /// <summary> Internal Model Id string, opaque to SC Console, delegated to ODBC </summary>
  OdbcInternalId = 2,

  /// <summary> ODBC Manufacturer + comma + MPN. MPN Matching ignores letter case.</summary>
  OdbcMpn = 3,

  /// <summary>
  /// Values start at 1, so the default 0 matches no choice type.
  /// </summary>
  UnlinkedMpn = 4,

  /// <summary> A part choice added with its sourcing data (part id and part source), as the part search plug-in (068) adds one to a library component.</summary>
  SourcingData = 5,
}
