namespace Workflow.Model;

using System;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// Represents a specific implementation of Melnotro.PartSearch.Contract.PartSearchResult
/// </summary>
[JsonObject(MemberSerialization.OptOut)]
public class SupplierSearchResult
{

    /// <summary>
    /// OptOut serialization means every public property, obsolete ones included, is written to
    /// JSON.
    /// </summary>
    public string Description { get; set; }

    public string Category { get; set; }

    public string ProductPhotoURL { get; set; }

    public string ManufacturerName { get; set; }

    public string ManufacturerPartNumber { get; set; }

    public string Rohs { get; set; }

    /// <summary>
    /// Name of the part provider (exmaples: Farnell, Lean, Demo...)
    /// </summary>
    public string ProviderName { get; set; }

    [Obsolete]
    public int QuantityInStock { get; set; }

    [Obsolete]
    public string Currency { get; set; }

    [Obsolete]
    public string SupplierName { get; set; }

    [Obsolete]
    public string SupplierPartNumber { get; set; }

    /// <summary>
    /// Identifier of the provider
    /// </summary>
    [Obsolete]
    public string SupplierSource { get; set; }

    [Obsolete]
    public string SupplierPartNumberAlias { get; set; }

    /// <summary>
    /// Part's id. Concatenation of provider GUID and provider's part unique identifier.
    /// </summary>
    public string PartId { get; set; }

    public string ProviderGUID { get; set; }

    /// <summary>
    /// This property is set when user downloads and artifact from a provider. Value of this property
    /// corresponds to: DocumentType.Integration.VaultItem.Data0Modifiable
    /// This means in another words that a Vault part for a vendor part is created irrespective of 
    /// the part model cache.
    /// </summary>
    public string VaultItemGUID { get; set; }

    /// <summary>
    /// Lists start empty, so converters can add without a null check.
    /// </summary>
    public IList<string> SupportingDocumentsIds { get; set; } = new List<string>();

    public IList<ItemParameter> Parameters { get; set; } = new List<ItemParameter>();

    [Obsolete()]
    public IList<Availability> Availabilities { get; set; } = new List<Availability>();

    [Obsolete()]
    public IList<PriceInfo> UnitPrices { get; set; } = new List<PriceInfo>();
}
